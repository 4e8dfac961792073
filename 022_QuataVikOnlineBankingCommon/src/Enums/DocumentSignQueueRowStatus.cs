namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// State of a single row in the document sign queue, with New as zero.
/// </summary>
public enum DocumentSignQueueRowStatus : byte
{
    New = 0,
    Started = 1,
    Signed = 2,
    SignFailed = 3,
    Ignored = 4,
}
