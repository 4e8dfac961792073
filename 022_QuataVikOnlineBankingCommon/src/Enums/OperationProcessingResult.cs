namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Why processing an operation did not go ahead: already handled, failed, or expired.
/// </summary>
public enum OperationProcessingResult : byte
{
    NotSet = 0,
    OperationAlreadyRejected,
    OperationAlreadyCompleted,
    OperationProcessingFailed,
    OperationTimeExpired,
}
