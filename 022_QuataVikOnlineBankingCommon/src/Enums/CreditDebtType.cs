namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Which part of a credit debt is meant: current, upcoming, or full, starting at 1.
/// </summary>
public enum CreditDebtType : byte
{
    Current = 1,
    Upcoming,
    Full
}
