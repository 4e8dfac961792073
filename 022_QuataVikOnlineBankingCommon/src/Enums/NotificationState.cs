namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Processing state of a notification, from pending to done.
/// </summary>
public enum NotificationState : byte
{
    NotSet = 0,
    Pending,
    InProgress,
    Done
}
