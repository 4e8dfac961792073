/*
 * Defines the bank operations report view on the shared cash/bank operations base, passing false
 * to it and filling its columns from a bank operations data provider.
 */
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Client.Data.Reports;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(10065)]
    public class BankOperations : CashBankOperationsBase<CashBankOperationsDataProvider.DataRow, CashBankOperationsDataProvider.Param>
    {
        public BankOperations()
            : base(false)
        {
            DataProvider = new BankOperationsDataProvider(TradeSettings.CreateTradeClient());
            // Columns are filled after DataProvider is assigned because they are read from it.
            FillColumnsFromDataProvider();
        }

        public override string HelpId => "Purchases_Reports_CashBankReports_BankOperations";
    }
}
