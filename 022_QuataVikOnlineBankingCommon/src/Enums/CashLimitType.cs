namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Cash limit kinds numbered 4 and 5, so zero and values 1 to 3 are not named.
/// </summary>
public enum CashLimitType : byte
{
    CashSum = 4,
    CashTransactionsCount = 5,
}
