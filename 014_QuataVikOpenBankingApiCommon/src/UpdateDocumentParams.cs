using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Parameter model for the methods that change updates a payment and optionally signs it.
/// </summary>
public class UpdateDocumentParams<TModel> : UpdateSignableObjectParams<TModel> where TModel : Document
{
    /// <summary>
    /// Whether to save the payment as a template.
    /// </summary>
    public bool SaveTemplate { get; set; }

    /// <summary>
    /// Payment changes will be saved only if this parameter is true, for unsigned payments only.
    /// If false, then the payment is not updated, but the attached file changes, if any.
    /// </summary>
    [DefaultValue(true)]
    public bool SaveDocument { get; set; } = true;

    /// <summary>
    /// Specifies various actions on attachment.
    /// </summary>
    public AttachmentAction? AttachmentAction { get; set; }

    /// <summary>
    /// The file
    /// </summary>
    public byte[]? Attachment { get; set; }
}
