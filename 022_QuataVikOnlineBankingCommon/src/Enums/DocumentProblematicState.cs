namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether syncing a problematic document should be retried or never attempted.
/// </summary>
public enum DocumentProblematicState : byte
{
    NotSet = 0,
    RetrySync = 1,
    NeverSync = 2,
}
