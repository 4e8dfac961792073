namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether recalculation uses the currency sell side or the purchase side.
/// </summary>
public enum RecalculatingCurrency : byte
{
    NotSet = 0,
    CurrencySell = 1,
    CurrencyPurchase = 2,
}
