namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Result model of the method ApiServices.GetBankRate.
/// </summary>
public class Rate
{
    /// <summary>
    /// First currency ISO code.<br/>
    /// </summary>
    public string Currency1 { get; set; } = string.Empty;

    /// <summary>
    /// Second currency ISO code.<br/>
    /// </summary>
    public string Currency2 { get; set; } = string.Empty;

    /// <summary>
    /// Rate date (fixed).<br/>
    /// If not fixed, then null. If it is null and equivalent amount should be calculated, then available may be used.<br/>
    /// </summary>
    public DateTime? RateDate { get; set; }

    /// <summary>
    /// Rate numerator.
    /// </summary>
    public decimal RateValue { get; set; }

    /// <summary>
    /// Rate denominator.
    /// </summary>
    public short RateFor { get; set; }

    /// <summary>
    /// Amount currency ISO code.
    /// </summary>
    public string AmountCurrency { get; set; } = string.Empty;

    /// <summary>
    /// Default is null, should be calculated in the business layer.
    /// </summary>
    public string RateLabel { get; set; } = string.Empty;
}
