namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Lifecycle of a file generation task, stored as int, with Pending as zero.
/// </summary>
public enum FileGenerationTaskStatus
{
    Pending = 0,
    Processing = 1,
    Completed = 2,
    Failed = 3,
    Cancelled = 4,
    Deleted = 5,
    CancellationRequested = 6,
}
