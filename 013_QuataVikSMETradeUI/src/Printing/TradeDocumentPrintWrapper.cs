/*
 * Common base for the trade print models; both constructors pass straight to DocumentPrintWrapper
 * and add no state.
 */
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.Printing;

namespace QuataVik.SME.Trade.UI.Printing
{
    public abstract class TradeDocumentPrintWrapper : DocumentPrintWrapper
    {
        public TradeDocumentPrintWrapper()
        { }

        public TradeDocumentPrintWrapper(TemplatesCacheRow template)
            : base(template)
        { }
    }
}
