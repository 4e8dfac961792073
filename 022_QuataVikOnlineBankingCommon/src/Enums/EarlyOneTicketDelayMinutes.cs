namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Allowed ticket delays, where each value equals its number of minutes.
/// </summary>
public enum EarlyOneTicketDelayMinutes : byte
{
    Five = 5,
    Ten = 10,
    Fifteen = 15,
}
