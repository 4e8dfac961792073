/*
 * Cash-desk operations report. Passing true puts the shared cash/bank operations base into cash
 * mode, and this class supplies the cash operations provider and its help topic.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Data.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Основа для отчетов - Операции по кассе и банку.
    /// </summary>
    [DataView(DataProviderTypeSE.CashOperationsConst)]
    public class CashOperations : CashBankOperationsBase<CashBankOperationsDataProvider.DataRow, CashBankOperationsDataProvider.Param>
    {
        public CashOperations()
            : base(true)
        {
            base.DataProvider = new CashOperationsDataProvider(TradeSettings.CreateTradeClient());
            // Columns are read from the provider, so the provider must be assigned on the line
            // above first.
            FillColumnsFromDataProvider();
        }

        public override string HelpId => "Purchases_Reports_CashBankReports_CashOperations";
    }
}
