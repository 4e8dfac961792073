using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Open credit application detailed model.
/// </summary>
public class OpenCreditApplicationDetails : DocumentDetails<OpenCreditApplication>
{
    /// <summary>
    /// Credit information.
    /// </summary>
    public OpenCreditApplicationInformation Information { get; set; } = null!;

    /// <summary>
    /// Service fee.
    /// </summary>
    public decimal ServiceFee { get; set; }

    /// <summary>
    /// Service fee rate, that should be multiplied by credit amount to get service fee.
    /// </summary>
    public decimal? ServiceFeeRate { get; set; }

    /// <summary>
    /// Divisor category for <see cref="ServiceFeeRate"/>.
    /// </summary>
    public ServiceFeeRateDivisorCategory ServiceFeeRateDivisorCategory { get; set; }

    /// <summary>
    /// Divisor category description.
    /// </summary>
    public string ServiceFeeRateDivisorCategoryDescription { get; set; } = string.Empty;

    /// <summary>
    /// Credit interest rate.
    /// </summary>
    public decimal InterestRate { get; set; }

    /// <summary>
    /// Actual percentage.
    /// </summary>
    public decimal ActualPercent { get; set; }
}
