/*
 * Holds document types keyed by a short code, each with a short caption, an optional fuller
 * caption and a data provider type. Only TaxDocument is declared here.
 */
using System.Text.Json.Serialization;
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary> Определения видов документов(таблица DOCU)  </summary>
[SmartEnumProviderSupport(3, "DocumentType")]
[SmartEnumPartial(SmartEnumType.Base)]
public class DocumentTypeSE : ASSmartEnum<DocumentTypeSE, short>
{
    /// <summary>
    /// Declared const so the code can appear in case labels and attribute arguments, which a static
    /// readonly instance cannot.
    /// </summary>
    public const short TaxDocumentConst = 231;

    /// <summary>
    /// Excluded from JSON output. FullCaption re-runs this delegate on every read instead of
    /// caching the text.
    /// </summary>
    [JsonIgnore] public readonly Func<string> FullCaptionDelegate;
    public string FullCaption => FullCaptionDelegate.Invoke();

    public readonly short DataProviderType; // ItemsSourcePrimaryKeyOption (ID документа, Код элемента)
    public DocumentTypeSE(string name, short value, Func<string> caption, Func<string> fullCaption = null, short dataProviderType = 0)
        : base(name, value, caption)
    {
        // When no full caption is given, FullCaption returns the same text as the short caption.
        // DataProviderType defaults to 0.
        FullCaptionDelegate = fullCaption ?? caption;
        DataProviderType = dataProviderType;
    }

    public static readonly DocumentTypeSE TaxDocument = new DocumentTypeSE(nameof(TaxDocument), value: TaxDocumentConst, 
        caption: static () => Resources.SettlementDocument, 
        fullCaption: static () => Resources.SettlementDocument,
        dataProviderType: 0);
}
