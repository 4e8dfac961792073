/*
 * Flattens a partner and one of its contracts into one object. Part* fields come from a
 * PartnerCacheRow and the rest from its ContractRow. An instance is either built empty and filled
 * through setters, or made by the two-argument constructor, which copies each value once. Later
 * changes to the cache rows do not reach it, since strings are immutable and the other fields are
 * value types.
 */
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.Other
{
    public class PartnerContractInfo
    {
        public int PartID { get; set; }
        public string? PartCode { get; set; }
        public string? PartCaption { get; set; }
        public string? PartTaxCode { get; set; }
        public string? PartPhone { get; set; }
        public string? PartGroup { get; set; }
        public string? PartGroupName { get; set; }
        public bool PartIsCustomer { get; set; }
        public bool PartIsSupplier { get; set; }
        public string? Contract { get; set; }
        public string? Caption { get; set; }
        public string? CurrCode { get; set; }
        public string? PriceType { get; set; }
        public decimal Limit { get; set; }
        public decimal Percent { get; set; }
        public string? DiscountCard { get; set; }
        public bool IsBonusCard { get; set; }
        public decimal Bonus { get; set; }
        public decimal Point { get; set; }
        public bool ControlReceivables { get; set; }
        public decimal ReceivablesLimit { get; set; }
        public bool IsDefault { get; set; }
        public DateOnly? ContractDate { get; set; }
        public string? Description { get; set; }
        public DateOnly? BonusCardValidPeriodStart { get; set; }
        public DateOnly? BonusCardValidPeriodEnd { get; set; }
        public bool BonusCardCanceled { get; set; }
        public bool ExportedToDiscountServer { get; set; }
        /// <summary>
        /// Declaring the copying constructor removes the implicit parameterless one, so this one
        /// keeps empty construction available.
        /// </summary>
        public PartnerContractInfo() { }

        /// <summary>
        /// Both arguments are dereferenced without checks, so passing null for either throws
        /// NullReferenceException.
        /// </summary>
        public PartnerContractInfo(PartnerCacheRow partnerCacheRow, PartnerCacheRow.ContractRow contractRow)
        {
            PartID = partnerCacheRow.Id;
            PartCode = partnerCacheRow.PartCode;
            PartCaption = partnerCacheRow.Caption;
            PartTaxCode = partnerCacheRow.TaxCode;
            PartPhone = partnerCacheRow.Phone;
            // GroupRow may be null: ?. yields null and ?? turns it into "". A partner with no
            // group therefore gets empty PartGroup and PartGroupName, while the other strings are
            // copied as they are, null included.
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
    }
}
