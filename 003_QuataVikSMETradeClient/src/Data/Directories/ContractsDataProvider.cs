/*
 * Declares the Contracts provider, whose rows join a partner's identity and customer or supplier
 * flags with one of its contracts and that contract's currency, price type, limits, discount or
 * bonus card data and receivables control. A row is identified by the pair of partner ID and
 * contract code: GetKey packs them into the nested Key, and Matched unpacks the same type to
 * compare both parts. The parameter carries a partner code, a currency, partner role flags and a
 * bonus-card-only flag.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    public class ContractsDataProvider(TradeClient client) : DataProvider<ContractsDataProvider.DataRow, ContractsDataProvider.Param>(client)
    {
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public int PartnerId { get; set; }
            public string PartnerCode { get; set; }
            public string PartnerName { get; set; }
            public string PartnerTaxCode { get; set; }
            public string PartnerPhone { get; set; }
            public string PartnerGroup { get; set; }
            public string PartnerGroupName { get; set; }
            public bool PartnerIsCustomer { get; set; }
            public bool PartnerIsSupplier { get; set; }
            public string Contract { get; set; }
            public string Name { get; set; }
            public string CurrCode { get; set; }
            public string PriceType { get; set; }
            public decimal Limit { get; set; }
            public decimal Percent { get; set; }
            public string DiscountCard { get; set; }
            public bool IsBonusCard { get; set; }
            public decimal Bonus { get; set; }
            public decimal Point { get; set; }
            public bool ControlReceivables { get; set; }
            public decimal ReceivablesLimit { get; set; }
            public bool IsDefault { get; set; }
            public DateOnly? ContractDate { get; set; }
            public string Description { get; set; }
            public DateOnly? BonusCardValidPeriodStart { get; set; }
            public DateOnly? BonusCardValidPeriodEnd { get; set; }
            public bool BonusCardCanceled { get; set; }
            public bool ExportedToDiscountServer { get; set; }

            public bool Matched(object key)
            {
                // Only a Key instance is accepted, and another type throws InvalidCastException.
                // The contract code alone is not enough to match: partner 12 with contract "A"
                // fails against a key of partner 13 with contract "A".
                var key2 = (Key)key;
                return key2.PartnerId == PartnerId && key2.Contract == Contract;
            }

            public object GetKey()
            {
                return new Key { PartnerId = PartnerId, Contract = Contract };
            }

            public string GetCode()
            {
                return "";
            }

            /// <summary>
            /// The display name is the contract's own Name, not PartnerName.
            /// </summary>
            public string GetName()
            {
                return this.Name;
            }

            /// <summary>
            /// Key overrides neither Equals nor GetHashCode, so two Keys holding the same values
            /// are not equal as objects. Rows have to be matched through Matched, which compares
            /// the fields.
            /// </summary>
            public class Key
            {
                public int PartnerId { get; set; }
                public string Contract { get; set; }
            }
        }

        public class Param
        {
            public string PartnerCode { get; set; }
            public string CurrCode { get; set; }
            public bool IsExceptCurrCodeNCC { get; set; }
            public bool IsFilterBySuppliers { get; set; }
            public bool IsFilterByCustomers { get; set; }
            public bool ShowOnlyBonusCards { get; set; }
        }

        public override string Name => "Contracts";
    }
}
