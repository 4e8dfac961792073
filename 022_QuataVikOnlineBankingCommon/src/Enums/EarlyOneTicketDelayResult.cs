namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Outcome of a ticket delay request, starting at Allowed = 1.
/// </summary>
public enum EarlyOneTicketDelayResult : byte
{
    Allowed = 1,
    NotWorking,
    NotAllowed,
    ButtonBreak,
}
