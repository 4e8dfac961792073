/*
 * Registers a journal of all documents under the AllDocumentsJournal provider type. It reuses the
 * generic documents journal and only puts in its own data provider.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Data.Reports;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(DataProviderTypeSE.AllDocumentsJournalConst)]
    public class AllDocumentsJournalDataView : DocumentsJournal<DocumentsJournalDataProvider.DataRow, DocumentsJournalDataProvider.Param>
    {
        public AllDocumentsJournalDataView()
            : base(ReportTypesSE.AllDocument, null)
        {
            // Each view instance builds its provider on a new trade client.
            base.DataProvider = new AllDocumentsJournalDataProvider(TradeSettings.CreateTradeClient());
        }
    }
}
