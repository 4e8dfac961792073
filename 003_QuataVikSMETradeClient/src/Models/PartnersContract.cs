/*
 * Row model for one contract of a partner, flattening partner fields and contract fields into a
 * single row. It can be built empty or copied from a partner cache row plus one of that row's
 * contract rows. Its key is the pair of partner code and contract, wrapped in the nested Key
 * class, and Matched compares both parts. GetCode and GetName give no identity of their own.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;

namespace QuataVik.SME.Trade.Client.Models
{
    public class PartnersContract : ExtendableRow, IRowWithKey, IMatchedUpdateKey
    {
        /// <summary>
        /// Key does not override Equals or GetHashCode, so two Key objects with the same values are
        /// equal only by reference. Comparisons have to go through Matched.
        /// </summary>
        public class Key
        {
            public String PartnerCode { get; set; }
            public String Contract { get; set; }
        }

        public int PartID { get; set; }
        public string PartCode { get; set; }
        public string PartCaption { get; set; }
        public string PartTaxCode { get; set; }
        public string PartPhone { get; set; }
        public string PartGroup { get; set; }
        public string PartGroupName { get; set; }
        public bool PartIsCustomer { get; set; }
        public bool PartIsSupplier { get; set; }
        public string Contract { get; set; }
        public string Caption { get; set; }
        public string CurrCode { get; set; }
        public string PriceType { get; set; }
        public decimal Limit { get; set; }
        public decimal Percent { get; set; }
        public string DiscountCard { get; set; }
        public bool IsBonusCard { get; set; }
        public decimal Bonus { get; set; }
        public decimal Point { get; set; }
        public bool ExportedToDiscountServer { get; set; }
        public DateOnly? BonusCardValidPeriodStart { get; set; }
        public DateOnly? BonusCardValidPeriodEnd { get; set; }
        public bool BonusCardCanceled { get; set; }
        public bool ControlReceivables { get; set; }
        public decimal ReceivablesLimit { get; set; }
        public bool IsDefault { get; set; }
        public DateOnly? ContractDate { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Leaves every property at its default: null strings and dates, zero numbers and false
        /// flags.
        /// </summary>
        public PartnersContract()
        {
        }

        /// <summary>
        /// Copies partner identity fields from the first argument and every contract field from the
        /// second. A null argument throws NullReferenceException on its first read.
        /// </summary>
        public PartnersContract(PartnerCacheRow partnerCacheRow, PartnerCacheRow.ContractRow contractRow)
        {
            PartID = partnerCacheRow.Id;
            PartCode = partnerCacheRow.PartCode;
            PartCaption = partnerCacheRow.Caption;
            PartTaxCode = partnerCacheRow.TaxCode;
            PartPhone = partnerCacheRow.Phone;
            // A missing group row yields empty strings for both group fields instead of null.
            PartGroup = partnerCacheRow.GroupRow?.Code ?? "";
            PartGroupName = partnerCacheRow.GroupRow?.Caption ?? "";
            PartIsCustomer = partnerCacheRow.Customer;
            PartIsSupplier = partnerCacheRow.Supplier;

            Contract = contractRow.Contract;
            Caption = contractRow.Caption;
            CurrCode = contractRow.CurrCode;
            PriceType = contractRow.PriceType;
            Limit = contractRow.Limit;
            Percent = contractRow.Percent;
            DiscountCard = contractRow.DiscountCard;
            IsBonusCard = contractRow.IsBonusCard;
            Bonus = contractRow.Bonus;
            Point = contractRow.Point;
            ControlReceivables = contractRow.ControlReceivables;
            ReceivablesLimit = contractRow.ReceivablesLimit;
            IsDefault = contractRow.IsDefault;
            ContractDate = contractRow.ContractDate;
            Description = contractRow.Description;
            BonusCardValidPeriodStart = contractRow.BonusCardValidPeriodStart;
            BonusCardValidPeriodEnd = contractRow.BonusCardValidPeriodEnd;
            BonusCardCanceled = contractRow.BonusCardCanceled;
            ExportedToDiscountServer = contractRow.ExportedToDiscountServer;
        }

        public object GetKey() => new Key { PartnerCode = PartCode, Contract = Contract };
        /// <summary>
        /// Code and name are both empty strings, so only the composite key identifies this row.
        /// </summary>
        public string GetCode() => "";
        public string GetName() => "";
        public bool Matched(object key)
        {
            // The cast throws InvalidCastException for any key that is not a Key. A null key
            // passes the cast and then throws NullReferenceException on the next line.
            Key m = (Key)key;
            // Both parts use ordinal string equality. Partner P1 with contract C1 matches key {P1,
            // C1} but not {P1, C2} or {p1, C1}.
            return m.PartnerCode == PartCode && m.Contract == Contract;
        }
    }
}
