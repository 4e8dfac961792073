/*
 * Describes partner business addresses served through the DataProvider base under the name
 * "PartnerBusinessAddresses"; the rows implement no key interfaces, and unlike the other providers
 * here its Param derives from ExtendableParameter.
 */
using QuataVik.SME.Client.Data;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class PartnerBusinessAddressesDataProvider(TradeClient client) : DataProvider<PartnerBusinessAddressesDataProvider.DataRow, PartnerBusinessAddressesDataProvider.Param>(client)
    {
        public override string Name => "PartnerBusinessAddresses";
        
        public class DataRow : ExtendableRow
        {
            public int PartnerId { get; set; }
            public string PartenrCode { get; set; }
            public string PartnerName { get; set; }
            public string BusinessAddress { get; set; }            
            public bool IsDefault { get; set; }            
        }

        public class Param : ExtendableParameter
        {
            public string PartnerCode { get; set; }
        }
    }
}
