namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Progress of online document processing, from start through to success or failure.
/// </summary>
public enum DocumentOnlineProcessingStatus : byte
{
    NotSet = 0,
    NotApplicable,
    Started,
    CommissionChanged,
    DraftCreated,
    Succeeded,
    Failed
}
