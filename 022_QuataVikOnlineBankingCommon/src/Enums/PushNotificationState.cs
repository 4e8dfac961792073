namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Delivery state of a push notification, with NotSet as zero.
/// </summary>
public enum PushNotificationState : byte
{
    NotSet = 0,
    Pending,
    Canceled,
    Sent,
    InProgress
}
