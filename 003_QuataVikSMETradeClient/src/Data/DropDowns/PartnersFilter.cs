/*
 * Declares the PartnersFilter provider, returning Partner model rows for a partner type, which
 * defaults to empty, and for supplier and customer filter flags.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Client.Models;

namespace QuataVik.SME.Trade.Client.Data.DropDowns
{
    public class PartnersFilter(TradeClient client) : DataProvider<Partner, PartnersFilter.Param>(client)
    {
        public class Param
        {
            public string PartType { get; set; } = string.Empty;
            public bool IsFilterBySuppliers { get; set; }
            public bool IsFilterByCustomers { get; set; }
        }

        public override string Name => "PartnersFilter";
    }
}
