using QuataVik.OnlineBanking.Common.Enums;
namespace QuataVik.OpenBanking.Api.Common;
/// <summary>
/// Represents a document with detailed information.
/// </summary>
public class Document : SignableObject
{
    /// <summary>
    /// Document number.
    /// </summary>
    public string Number { get; set; } = string.Empty;

    /// <summary>
    /// Document category name.
    /// </summary>
    public string Category { get; set; } = string.Empty;

    /// <summary>
    /// Document type name.
    /// </summary>
    public string Type { get; set; } = string.Empty;

    /// <summary>
    /// Payment details text.
    /// </summary>
    public string Details { get; set; } = string.Empty;

    /// <summary>
    /// Template name - reference to associated template (parameter template).
    /// </summary>
    public string? TemplateName { get; set; }

    /// <summary>
    /// Transfer commission amount (valid with mode of payment before rectifying learned rate).
    /// </summary>
    public decimal CommissionAmount { get; set; }

    /// <summary>
    /// Deprecated.
    /// </summary>
    public decimal CommissionAmount2 { get; set; }

    /// <summary>
    /// Commission currency code.
    /// </summary>
    public string CommissionCurrency { get; set; } = string.Empty;

    /// <summary>
    /// Deprecated.
    /// </summary>
    public string CommissionCurrency2 { get; set; } = string.Empty;

    /// <summary>
    /// Transaction is made manually or not.
    /// </summary>
    public bool IsManuallyEntered { get; set; } = false;

    /// <summary>
    /// Account ID from which commission has to be collected.
    /// </summary>
    public string ChargeAccount { get; set; } = string.Empty;

    /// <summary>
    /// ISO currency code of account to charge commission.
    /// </summary>
    public string ChargeAccountCurrency { get; set; } = string.Empty;
}
