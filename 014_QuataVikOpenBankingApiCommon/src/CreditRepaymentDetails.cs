namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Credit details for credit overpayment
/// </summary>
public class CreditRepaymentDetails : DocumentDetails<CreditRepayment>
{
    /// <summary>
    /// Overpayment type display value
    /// </summary>
    public string CreditOverpaymentTypeDisplayValue { get; set; } = string.Empty;

    /// <summary>
    /// Overpayment type description.
    /// </summary>
    public string CreditOverpaymentTypeDescription { get; set; } = string.Empty;
}
