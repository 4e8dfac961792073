using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Document information model for editing cancel request.
/// </summary>
public class CancelRequestApplicationForEdit : DocumentForEdit<CancelRequestApplication>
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
