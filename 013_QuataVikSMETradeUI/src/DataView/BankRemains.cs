/*
 * Defines the bank remains report view on the shared cash/bank remains base, passing false to it
 * and taking its columns from a bank remains data provider.
 */
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(10064)]
    public class BankRemains : CashBankRemainsBase<CashBankRemainsDataProvider.DataRow, CashBankRemainsDataProvider.Param>
    {
        public BankRemains() : base(false)
        {
            DataProvider = new BankRemainsDataProvider(TradeSettings.CreateTradeClient());
            // Must follow the DataProvider assignment, since the columns come from that provider.
            FillColumnsFromDataProvider();
        }

        public override string HelpId => "Purchases_Reports_CashBankReports_BankRemains";
    }
}
