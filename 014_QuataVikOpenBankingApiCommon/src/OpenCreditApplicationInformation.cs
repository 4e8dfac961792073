namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Information for open credit application
/// </summary>
public class OpenCreditApplicationInformation
{
    /// <summary>
    /// Credit amount.
    /// </summary>
    public decimal CreditAmount { get; set; }
    /// <summary>
    /// Credit approval currency.
    /// </summary>
    public string Currency { get; set; } = string.Empty;
    /// <summary>
    /// Credit type.
    /// </summary>
    public string CreditType { get; set; } = string.Empty;
    /// <summary>
    /// Loan purpose.
    /// </summary>
    public string Purpose { get; set; } = string.Empty;
    /// <summary>
    /// Credit issuance period in months.
    /// </summary>
    public int CreditPeriodMonths { get; set; }
}
