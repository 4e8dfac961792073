using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Parameter model for the method ApiServices.GetBankRate.<br/>
/// At least one of the optional params has to be provided, others are optional.
/// </summary>
public class BankRateParams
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
    /// Rate date. Optional.
    /// </summary>
    [DefaultValue(null)]
    public DateTime? Date { get; set; }

    /// <summary>
    /// Rate type. Optional.
    /// </summary>
    [DefaultValue(DealingRateType.Conversion)]
    public DealingRateType RateType { get; set; }
}
