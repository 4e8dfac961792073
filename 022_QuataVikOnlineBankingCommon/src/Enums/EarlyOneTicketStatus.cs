namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Ticket states; values 1 to 3 have no name, and Finished is 4.
/// </summary>
public enum EarlyOneTicketStatus : byte
{
    Active = 0,
    Finished = 4,
    Missed = 5,
}
