namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Overdue state of a credit, with NoOverdue as the zero default.
/// </summary>
public enum CreditOverdueStatus : byte
{
    NoOverdue = 0,
    RepaymentIsToday,
    Overdue
}
