/*
 * Cash-desk balances report. Passing true puts the shared cash/bank balances base into cash mode,
 * and this class attaches the cash balances provider and its help topic.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Data.Reports;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// Основа для отчетов - Остатки по кассе и банку.
    /// </summary>
    [DataView(DataProviderTypeSE.CashRemainsConst)]
    public class CashRemains : CashBankRemainsBase<CashBankRemainsDataProvider.DataRow, CashBankRemainsDataProvider.Param>
    {
        public CashRemains()
            : base(true)
        {
            base.DataProvider = new CashRemainsDataProvider(TradeSettings.CreateTradeClient());
            // Columns come from the provider, so this must follow the assignment above.
            FillColumnsFromDataProvider();
        }

        public override string HelpId => "Purchases_Reports_CashBankReports_CashBalances";
    }
}
