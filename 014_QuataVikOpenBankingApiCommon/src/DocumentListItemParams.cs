using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Optional parameter model for the method <see cref="ApiServices.GetDocumentListItems"/>.
/// </summary>
public class DocumentListItemParams
{
    /// <summary>
    /// Document number.
    /// </summary>
    [DefaultValue(null)]
    public string? Number { get; set; }

    /// <summary>
    /// Document type name.
    /// </summary>
    [DefaultValue(null)]
    public string? Type { get; set; }

    /// <summary>
    /// Start date of the filter.
    /// </summary>
    [DefaultValue(null)]
    public DateTime DateFrom { get; set; }

    /// <summary>
    /// End date of the filter.
    /// </summary>
    [DefaultValue(null)]
    public DateTime DateTo { get; set; }

    /// <summary>
    /// Number of documents to return. Default is 100.
    /// </summary>
    [DefaultValue(null)]
    public int? Count { get; set; }

    /// <summary>
    /// See <see cref="QuataVik.OnlineBanking.Common.Enums.DocumentState"/>.<br/>
    /// If default is passed then any state is suitable.<br/>
    /// If this param is null, then the type and category constraints are ignored. <br/>
    /// </summary>
    [DefaultValue(null)]
    public DocumentState? State { get; set; }

    /// <summary>
    /// Amount from.
    /// </summary>
    [DefaultValue(null)]
    public decimal? AmountFrom { get; set; }

    /// <summary>
    /// Amount to.
    /// </summary>
    [DefaultValue(null)]
    public decimal? AmountTo { get; set; }

    /// <summary>
    /// Document currency. If null, then the currency constraint is ignored.
    /// </summary>
    [DefaultValue(null)]
    public string? Currency { get; set; }

    /// <summary>
    /// Receiver.
    /// </summary>
    [DefaultValue(null)]
    public string? Receiver { get; set; }

    /// <summary>
    /// Payer account or card.
    /// </summary>
    [DefaultValue(null)]
    public string? PayerAccount { get; set; }

    /// <summary>
    /// Specifies whether creator names need to be retrieved
    /// </summary>
    public bool IncludeCreatorNames { get; set; }

    /// <summary>
    /// Document category name.
    /// </summary>
    [DefaultValue(null)]
    public string? Category { get; set; }
}
