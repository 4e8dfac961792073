namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Source of a periodic agreement's amount: fixed, account balance, or obligation.
/// </summary>
public enum PeriodicAgreementAmountType : byte
{
    NotSet = 1,
    Fixed = 1,
    AccountBalance = 2,
    ObligationAmount = 3
}
