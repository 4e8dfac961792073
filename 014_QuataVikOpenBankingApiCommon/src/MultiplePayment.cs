namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Payment to multiple receivers.
/// </summary>
public class MultiplePayment : AccountPayment
{
    /// <summary>
    /// Payment transfer rows.
    /// </summary>
    public List<MultiplePaymentRow> Rows { get; set; } = [];

    /// <summary>
    /// Taxpayer code. Required, used in tax payment if payer is natural person.
    /// </summary>
    public string TaxCode { get; set; } = string.Empty;

    /// <summary>
    /// Social card. Used when "arvest behind voroshum" mode is on. Required, payer is natural person and at least one of voroshum codes was provided (e.g. tax code).
    /// </summary>
    public string SocialCard { get; set; } = string.Empty;
}
