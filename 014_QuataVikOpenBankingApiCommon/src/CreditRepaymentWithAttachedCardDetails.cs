namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Credit Repayment Details with attached card payment
/// </summary>
public class CreditRepaymentWithAttachedCardDetails : DocumentDetails<CreditRepaymentWithAttachedCard>
{
    /// <summary>
    /// Overpayment type display value.
    /// </summary>
    public string CreditOverpaymentTypeDisplayValue { get; set; } = string.Empty;
    /// <summary>
    /// Overpayment type description.
    /// </summary>
    public string CreditOverpaymentTypeDescription { get; set; } = string.Empty;
}
