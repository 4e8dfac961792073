/*
 * Customer return document with header totals for bonuses and for cash-register refunds by card,
 * cash and prepayment, plus a list of returned item rows. Header strings start empty, and MTList
 * and both PartnerContractGroup members are created with the object, so none of them is null on a
 * fresh instance. Two constants carry property names produced by nameof, giving code that refers
 * to these properties by name a string that follows any rename.
 */
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Trade.Common.CustomTypes;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTReturnFromCustomerBase : TradeDocument
{
    public decimal AccumulatedBonusSum { get; set; }
    public decimal UsedBonusSum { get; set; }
    public decimal ECRReturnByCardSum { get; set; }
    public decimal ECRReturnByCashSum { get; set; }
    public string ECRBaseCheckNum { get; set; } = "";
    public string ECRCheckNum { get; set; } = "";
    public string ECRReturnCheckNum { get; set; } = "";
    /// <summary>
    /// nameof is evaluated at compile time, so the constant equals "ECRReturnCheckNum" and changes
    /// with the property if it is renamed.
    /// </summary>
    public const string PropECRReturnCheckNum = nameof(ECRReturnCheckNum);
    public decimal ECRReturnByPrePaymentSum { get; set; }
    public string SalesConsultant { get; set; } = "";
    public string DealType { get; set; } = "";
    public int MaxRowID { get; set; }
    public decimal SummaPayByBonus { get; set; }
    public string PriceType { get; set; } = "";
    public PartnerContractGroup PrepaymentGroup { get; set; } = new();
    public decimal SummVAT { get; set; }
    /// <summary>
    /// The collection expression [] makes a new empty List for each instance, so each document owns
    /// its own rows.
    /// </summary>
    public List<MTRetFromCustSpecificationRow> MTList { get; set; } = [];
    public bool PaymentRefundAccepted { get; set; }
    /// <summary>
    /// Holds "PaymentRefundAccepted"; as a const it can be used in attributes and switch cases.
    /// </summary>
    public const string PropPaymentRefundAccepted = nameof(PaymentRefundAccepted);
    public CustomTypes.PartnerContractGroup BankAcquiring { get; set; } = new();
    public bool IsDeferred { get; set; }
    public decimal SumFromRound { get; set; }

    #region Inner class MTRetFromCustSpecificationRow

    /// <summary>
    /// One returned item row. Most value members are nullable yet start at a non-null default, so
    /// HasValue is true on a new row until a caller sets null; VAT, EnvFeePercent, EnvFeeSumma,
    /// RowID, IsPartySelected, PartyRow and UseLife start null, as do strings without an
    /// initializer.
    /// </summary>
    public class MTRetFromCustSpecificationRow
    {

        /// <summary>
        /// Starts at -1, not null, so a new row already reports a value; BaseRowID starts the same
        /// way.
        /// </summary>
        public int? ItemID { get; set; } = -1;
        public string ItemType { get; set; }
        public short? RowNum { get; set; } = 0;
        public string Storage { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string UnitCode { get; set; }
        public string BarCode { get; set; }
        public string UnitBrief { get; set; } = string.Empty;
        public decimal? Quantity { get; set; } = 0;
        public decimal? Price { get; set; } = 0;
        public decimal? Discount { get; set; } = 0;
        public decimal? DiscountPrice { get; set; } = 0;
        public decimal? UsedBonus { get; set; } = 0;
        public decimal? AccumulatedBonus { get; set; } = 0;
        public decimal? Summa { get; set; } = 0;
        public decimal? DiscountSumma { get; set; } = 0;
        public decimal? BeginSumma { get; set; } = 0;
        public decimal? BeginPrice { get; set; } = 0;
        public decimal? CostPrice { get; set; } = 0;
        public decimal? CostPriceVAT { get; set; } = 0;
        public decimal? CurrCostPrice { get; set; } = 0;
        public bool? VAT { get; set; }
        public string DealType { get; set; } = string.Empty;
        public int? BaseRowID { get; set; } = -1;
        public string RowDescription { get; set; } = string.Empty;
        public string ExternalCode { get; set; } = string.Empty;
        public string RowSpecField { get; set; } = string.Empty;
        public bool? IsDeleted { get; set; } = false;
        public bool? IsGift { get; set; } = false;
        public decimal? EnvFeePercent { get; set; }
        public decimal? EnvFeeSumma { get; set; }
        public string ShortName { get; set; } = string.Empty;
        public string FullName { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to true, unlike the other flags on this row, which start false or null.
        /// </summary>
        public bool? IsStorageRequired { get; set; } = true;
        public string Country { get; set; } = string.Empty;
        public string Producer { get; set; } = string.Empty;
        public string ProducerCaption { get; set; } = string.Empty;
        public string Property1 { get; set; } = string.Empty;
        public string Property1Caption { get; set; } = string.Empty;
        public string Property2 { get; set; } = string.Empty;
        public string Property2Caption { get; set; } = string.Empty;
        public int? RowID { get; set; }
        /// <summary>
        /// HashSet with the default string comparer, which is ordinal and case-sensitive: adding a
        /// code twice keeps one entry, while codes differing only in case are kept apart.
        /// </summary>
        public HashSet<string> MarkingList { get; set; } = new();
        public bool? IsPartySelected { get; set; }
        /// <summary>
        /// Non-nullable Guid, so an unset party reads as Guid.Empty, while the paired PartyRow is
        /// nullable and reads null.
        /// </summary>
        public Guid PartyBase { get; set; }
        public int? PartyRow { get; set; }
        public string MarkingStatus { get; set; }
        public string CPACode { get; set; } = "";
        public DateOnly? UseLife { get; set; }
        public bool IsRowMarkable { get; set; }

    }

    #endregion
}
