namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Currency amount summary model.
/// </summary>
public class CurrencyAmountSummary
{
    /// <summary>
    /// Summary amount.
    /// </summary>
    public decimal Amount { get; set; }
    /// <summary>
    /// Summary amount currency.
    /// </summary>
    public string Currency { get; set; } = string.Empty;
}
