namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Cancel request application detailed model.
/// </summary>
public class CancelRequestApplicationDetails : DocumentDetails<CancelRequestApplication>
{
    /// <summary>
    /// Target document type code.
    /// </summary>
    public string TargetType { get; set; } = string.Empty;

    /// <summary>
    /// Target document type display name.
    /// </summary>
    public string DisplayTargetType { get; set; } = string.Empty;

    /// <summary>
    /// Target document number.
    /// </summary>
    public string TargetNumber { get; set; } = string.Empty;

    /// <summary>
    /// Target document currency (ISO code).
    /// </summary>
    public string TargetCurrency { get; set; } = string.Empty;

    /// <summary>
    /// Target document value date.
    /// </summary>
    public DateTime TargetDate { get; set; }

    /// <summary>
    /// Target document amount, if document is of <see cref="Payment"/> type.
    /// </summary>
    public decimal? TargetAmount { get; set; }
}
