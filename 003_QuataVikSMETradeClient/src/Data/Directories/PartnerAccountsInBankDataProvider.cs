/*
 * Describes partners' bank settlement accounts, served through the DataProvider base under the
 * name "PartnerAccountsInBank". Each row is keyed by PartID plus SettlAccount, so one partner can
 * have several account rows, each with its own IsDefault flag.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class PartnerAccountsInBankDataProvider(TradeClient client) : DataProvider<PartnerAccountsInBankDataProvider.DataRow, PartnerAccountsInBankDataProvider.Param>(client)
    {
        public override string Name => "PartnerAccountsInBank";
        
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public int PartID { get; set; }
            public string PartCode { get; set; }
            public string PartCaption { get; set; }
            public string SettlAccount { get; set; }
            public string Caption { get; set; }
            public bool IsDefault { get; set; }

            public object GetKey()
                => new PartnerAccountsInBankRowKey 
                {
                    PartID = PartID, 
                    SettlAccount = SettlAccount
                };
            
            public string GetCode() => "";
           
            public string GetName() => "";

            /// <summary>
            /// Needs a PartnerAccountsInBankRowKey; account strings are compared exactly, without
            /// trimming.
            /// </summary>
            public bool Matched(object key)
            {
                PartnerAccountsInBankRowKey m = (PartnerAccountsInBankRowKey) key;
                return m.PartID == PartID && m.SettlAccount == SettlAccount;
            }
            
            public class PartnerAccountsInBankRowKey
            {
                public int PartID { get; set; }
                public string SettlAccount { get; set; }
            }
        }

        /// <summary>
        /// Takes the partner code, not the numeric PartID used in the key.
        /// </summary>
        public class Param
        {
            public string PartnerCode { get; set; }
        }
    }
}
