/*
 * Defines the bank turnover report view on the cash/bank turnover base, with false passed to that
 * base and columns taken from a turnover data provider.
 */
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(10063)]
    public class BankTurn : CashBankTurnBase
    {
        public BankTurn()
            : base(false)
        {
            DataProvider = new BankTurnOverDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
        }

        public override string HelpId => "Purchases_Reports_CashBankReports_BankTurnOver";
    }
}
