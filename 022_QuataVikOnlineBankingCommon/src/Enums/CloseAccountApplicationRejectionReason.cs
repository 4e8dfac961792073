namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Reasons a close-account application is rejected, implicitly numbered 1 to 6 after NotSet.
/// </summary>
public enum CloseAccountApplicationRejectionReason : byte
{
    NotSet = 0,
    AccountBalanceNonZero,
    CurrencyAccountBalanceNotZero,
    UpcomingOperationsExist,
    OperationsExist,
    ClosingDateBeforeOpening,
    AccountIsUsed
}
