/*
 * Holds one document of the MTIncomeRem type as a plain data model. Header values give VAT and
 * currency totals, a creation type and a currency parameter string. MTList carries the item rows,
 * and each row also names its own storage. Row properties and MaxRowID map to
 * MTIncomeRemDbConstants.Fields through SmeMasterDetailProperty. Each row stores base-currency and
 * currency prices and sums, sale values and VAT values side by side with no computation linking
 * them.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTIncomeRem : TradeDocument
{
    /// <summary>
    /// Used by System.Text.Json for deserialization.
    /// </summary>
    [JsonConstructor]
    public MTIncomeRem() { }

    public decimal SummVAT { get; set; }
    /// <summary>
    /// A currency total kept apart from SummVAT and from the rows' CurrSumma values; this class
    /// does not aggregate rows into it.
    /// </summary>
    public decimal SummaCurr { get; set; }
    /// <summary>
    /// Both strings use null!, so they are null at run time until assigned.
    /// </summary>
    public string CreateType { get; set; } = null!;
    public string ParamMTCurr { get; set; } = null!;
    /// <summary>
    /// Flagged true, unlike each row property. Being a non-nullable int, it reads as 0 until set.
    /// </summary>
    [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.MAXROWID, true)]
    public int MaxRowID { get; set; }
    /// <summary>
    /// Starts empty, so it can be enumerated right after construction unless replaced with null.
    /// </summary>
    public List<MTIncomeRemSpecificationRow> MTList { get; set; } = [];

    /// <summary>
    /// One row mapped column by column to MTIncomeRemDbConstants.Fields. Every numeric field is
    /// non-nullable, so an absent value reads as 0.
    /// </summary>
    public class MTIncomeRemSpecificationRow {
        [JsonConstructor]
        public MTIncomeRemSpecificationRow() { }

        /// <summary>
        /// Each row names its own storage, so different rows of one document may point to different
        /// storages.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.STORAGE, false)]
        public string Storage { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.MTCODE, false)]
        public string MTCode { get; set; } = null!;
        /// <summary>
        /// A short, limited to 32767.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.ROWNUM, false)]
        public short RowNum { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.ROWID, false)]
        public int RowID { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.MTID, false)]
        public int MTID { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.UNITCODE, false)]
        public string UnitCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.QUANTITY, false)]
        public decimal Quantity { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.PRICE, false)]
        public decimal Price { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.SUMMA, false)]
        public decimal Summa { get; set; }
        /// <summary>
        /// CurrPrice and CurrSumma sit beside Price and Summa. Nothing here converts between them,
        /// so each pair must be kept consistent by whatever fills the row.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.CURRPRICE, false)]
        public decimal CurrPrice { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.CURRSUMMA, false)]
        public decimal CurrSumma { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.SALEPRICE, false)]
        public decimal SalePrice { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.SALESUMMA, false)]
        public decimal SaleSumma { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.VATCODEFORCONVERT, false)]
        public string VATCodeForConvert { get; set; } = null!;
        /// <summary>
        /// VAT is a plain bool here, while VATPrice and VATSumma are separate stored amounts.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.VAT, false)]
        public bool VAT { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.VATPRICE, false)]
        public decimal VATPrice { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.VATSUMMA, false)]
        public decimal VATSumma { get; set; }
        /// <summary>
        /// Nullable, so null means no date.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.USELIFE, false)]
        public DateOnly? UseLife { get; set; }
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.COUNTRY, false)]
        public string Country { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.PRODUCER, false)]
        public string Producer { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.PROPERTY1, false)]
        public string Property1 { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.PROPERTY2, false)]
        public string Property2 { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.MTNAME, false)]
        public string MTName { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.FULLNAME, false)]
        public string FullName { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.UNITBRIEF, false)]
        public string UnitBrief { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.PRODUCERCAPTION, false)]
        public string ProducerCaption { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.PROPERTY1CAPTION, false)]
        public string Property1Caption { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeRemDbConstants.Fields.PROPERTY2CAPTION, false)]
        public string Property2Caption { get; set; } = null!;

    }
}
