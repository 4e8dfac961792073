using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Parameter model for the methods that create a payment and optionally sign it.
/// </summary>
public class CreateDocumentParams<TModel> : CreateSignableObjectParams<TModel> where TModel : Document
{
    /// <summary>
    /// Whether to save new payment as template.
    /// </summary>
    public bool SaveTemplate { get; set; }

    /// <summary>
    /// New payment will be saved only if this parameter is true, otherwise additional button <see cref="UpdateDocument{TModel}(Guid, byte[], Action{UpdateDocumentParams{TModel}})"/> should be pressed to save this payment.
    /// If false, then new pay is not created, but the attached file changes, if any.
    /// </summary>
    [DefaultValue(true)]
    public bool SaveDocument { get; set; } = true;

    /// <summary>
    /// Specifies various actions on attachment.
    /// </summary>
    public AttachmentAction AttachmentAction { get; set; }

    /// <summary>
    /// The file
    /// </summary>
    public byte[]? Attachment { get; set; }
}
