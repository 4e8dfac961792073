/*
 * Adds trade operation names to the set that DPROther declares, and each constant's value is its
 * own identifier, taken through nameof.
 */
using QuataVik.SME.Common.Constants;

namespace QuataVik.SME.Trade.Common.Constants
{
    public class TradeDPROther : DPROther
    {
        /// <summary>
        /// Because nameof ties each value to its name, renaming a constant here also changes the
        /// string it holds, and a string saved earlier would then no longer equal it.
        /// </summary>
        public const string DocumentsReProcess = nameof(DocumentsReProcess);
        public const string TradeChangeDocumentsState = nameof(TradeChangeDocumentsState);
        public const string GoodsBySegmentsSelectedChange = nameof(GoodsBySegmentsSelectedChange);
        public const string TradeChangeDocumentOrderNumbers = nameof(TradeChangeDocumentOrderNumbers);
        public const string PartnerStatisticsUpdateDPR = nameof(PartnerStatisticsUpdateDPR);
        public const string TradeDBIntegrityCheck = nameof(TradeDBIntegrityCheck);
        public const string PriceFormation = nameof(PriceFormation);
        public const string ChangeTaxInvoiceFields = nameof(ChangeTaxInvoiceFields);
        public const string TradeArchivation = nameof(TradeArchivation);
    }
}
