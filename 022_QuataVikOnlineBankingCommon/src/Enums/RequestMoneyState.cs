namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// State of a money request, from new to canceled, rejected, or confirmed.
/// </summary>
public enum RequestMoneyState : byte
{
    NotSet = 0,
    New = 1,
    Canceled = 2,
    Rejected = 3,
    Confirmed = 4,
}
