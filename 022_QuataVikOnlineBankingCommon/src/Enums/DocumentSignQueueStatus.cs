namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Overall state of a document sign queue, with NotSet as zero.
/// </summary>
public enum DocumentSignQueueStatus : byte
{
    NotSet = 0,
    Created,
    Started,
    Succeeded,
    Failed
}
