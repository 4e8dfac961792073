/*
 * Declares the Cashes provider, returning Cashes model rows through the DataProvider base, with
 * parameter flags for checking user access and for showing only ECR cashes.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Client.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class CashesDataProvider(TradeClient client) : DataProvider<Cashes, CashesDataProvider.Param>(client)
    {
        public class Param
        {
            public bool CheckUserAccess { get; set; }
            public bool ShowOnlyECRCashes { get; set; }
        }

        public override string Name => "Cashes";
    }
}
