/*
 * Tracks whether a cancel request is still being processed or has been refused.
 */
namespace QuataVik.OnlineBanking.Common.Enums;

public enum CancelRequestState: byte
{
    NotSet = 0,
    InProcess = 1,
    IsRefused = 2,
}
