using QuataVik.SME.Common.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

/// <summary>
/// Описание документа.
/// </summary>
public class TradeDocDefinition : DocDefinition
{
    /// <summary>
    /// Признак того, что документ изменяет актуальность данных.
    /// </summary>
    public bool ChangingActualnessDate { get; set; } = true;
    /// <summary>
    /// The type value, the caption and the full caption all come from the document type smart enum,
    /// so the captions follow that enum.
    /// </summary>
    public TradeDocDefinition(DocumentTypeSE docType)
    {
        POType = docType.Value;
        CaptionDelegate = docType.CaptionDelegate;
        FullCaptionDelegate = docType.FullCaptionDelegate;
    }
}
