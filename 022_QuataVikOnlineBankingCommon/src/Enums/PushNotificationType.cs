namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Kinds of event carried by push notifications, numbered implicitly after the explicit anchors 1
/// and 5.
/// </summary>
public enum PushNotificationType : byte
{
    NotSet = 0,
    DocumentStateChanged = 1,
    MessageStateChanged,
    NewMessage,
    NewNotification,
    DataMessage = 5,
    UserOperation,
    UserTaskStateChanged,
    RateSuggestionStateChanged,
    DocumentSignQueueCompleted,
    StatementGenerationResult,
}
