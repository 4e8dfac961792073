/*
 * Declares the AccountInBanks provider, which yields AccountInBanks model rows through the
 * DataProvider base over a TradeClient, with a parameter carrying a currency code and a banking
 * mode.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Client.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class AccountInBanksDataProvider(TradeClient client) : DataProvider<AccountInBanks, AccountInBanksDataProvider.Param>(client)
    {
        public class Param
        {
            public string CurrCode { get; set; }
            public string BankingMode { get; set; }
        }

        public override string Name => "AccountInBanks";
    }
}
