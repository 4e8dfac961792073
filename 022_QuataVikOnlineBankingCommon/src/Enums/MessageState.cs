namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Message lifecycle states; Accepted uses 101, the same value as in DocumentState.
/// </summary>
public enum MessageState : byte
{
    NotSet = 0,
    Editable = 1,
    PartiallySigned = 2,
    ReadyToBeSent = 3,
    Sent = 4,
    Confirmed = 5,
    Refused = 6,
    Accepted = 101,
}
