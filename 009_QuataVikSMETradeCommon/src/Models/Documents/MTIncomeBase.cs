/*
 * Serves as the shared data model for the income documents that derive from it, holding header
 * totals, discount, VAT settings, responsible-person strings and the item rows in MTList. Each row
 * property and the header MaxRowID carry SmeMasterDetailProperty with a column name from
 * MTIncomeDbConstants.Fields, which declares how they map to stored columns. The class itself
 * computes nothing. Values such as Summa, DiscountPrice, SaleSumma and VariancePercent are stored
 * as given, and whatever code fills them must keep them consistent.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTIncomeBase : TradeDocument
{
    /// <summary>
    /// Used by System.Text.Json for deserialization, both for this type and as the base call from
    /// its subclasses.
    /// </summary>
    [JsonConstructor]
    public MTIncomeBase() { }

    /// <summary>
    /// The only header property flagged true. Being a non-nullable int, it reads as 0 until
    /// assigned.
    /// </summary>
    [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.MAXROWID, true)]
    public int MaxRowID { get; set; }

    /// <summary>
    /// A header-level discount that is separate from each row's Discount; nothing in this class
    /// links the two.
    /// </summary>
    public decimal Discount { get; set; }
    public decimal SummVAT { get; set; }
    public string PriceType { get; set; } = null!;
    public string Trust { get; set; } = null!;
    public string Mediator { get; set; } = null!;
    public string Machine { get; set; } = null!;
    public string Chief { get; set; } = null!;
    public string Allower { get; set; } = null!;
    public string Response { get; set; } = null!;    
    /// <summary>
    /// A plain bool, so it is false unless explicitly set.
    /// </summary>
    public bool IncludeVATInCost { get; set; }

    /// <summary>
    /// Starts empty, so it is non-null after construction unless replaced with null.
    /// </summary>
    public List<MTIncomeSpecificationRow> MTList { get; set; } = [];

    /// <summary>
    /// One income item row. This type is also reused as the element type of
    /// MTOverheadExp.MTIncomeMTList, so changing it affects that document as well.
    /// </summary>
    public class MTIncomeSpecificationRow
    {
        [JsonConstructor]
        public MTIncomeSpecificationRow() { }

        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.MTCODE, false)]
        public string MTCode { get; set; } = null!;
        /// <summary>
        /// A short, so row numbers are capped at 32767.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.ROWNUM, false)]
        public short RowNum { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.ROWID, false)]
        public int RowID { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.MTID, false)]
        public int MTID { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.UNITCODE, false)]
        public string UnitCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.QUANTITY, false)]
        public decimal Quantity { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.PRICE, false)]
        public decimal Price { get; set; }
        /// <summary>
        /// Discount, DiscountPrice and Summa are independent stored columns. Setting one does not
        /// update the others.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.DISCOUNT, false)]
        public decimal Discount { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.DISCOUNTPRICE, false)]
        public decimal DiscountPrice { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.SUMMA, false)]
        public decimal Summa { get; set; }
        /// <summary>
        /// ExtraPercent, SalePrice and SaleSumma are also plain stored values with no derivation in
        /// this class.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.EXTRAPERCENT, false)]
        public decimal ExtraPercent { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.SALEPRICE, false)]
        public decimal SalePrice { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.SALESUMMA, false)]
        public decimal SaleSumma { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.VATCODEFORCONVERT, false)]
        public string VATCodeForConvert { get; set; } = null!;
        /// <summary>
        /// Nullable, so a row can hold true, false or no answer. Code must handle null as well as
        /// the two flag values.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.VAT, false)]
        public bool? VAT { get; set; }
        /// <summary>
        /// Nullable date, so null means no date was set.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.USELIFE, false)]
        public DateOnly? UseLife { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.COUNTRY, false)]
        public string Country { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.PRODUCER, false)]
        public string Producer { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.PROPERTY1, false)]
        public string Property1 { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.PROPERTY1CAPTION, false)]
        public string Property1Caption { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.PROPERTY2, false)]
        public string Property2 { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.PROPERTY2CAPTION, false)]
        public string Property2Caption { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.MTNAME, false)]
        public string MTName { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.FULLNAME, false)]
        public string FullName { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.UNITBRIEF, false)]
        public string UnitBrief { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.PRODUCERCAPTION, false)]
        public string ProducerCaption { get; set; } = null!;
        /// <summary>
        /// LastPurchasePrice and VariancePercent are non-nullable decimals, so a row without them
        /// reads 0 for both.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.LASTPURCHASEPRICE, false)]
        public decimal LastPurchasePrice { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.VARIANCEPERCENT, false)]
        public decimal VariancePercent { get; set; }
        [SmeMasterDetailProperty(MTIncomeDbConstants.Fields.ROWDESCRIPTION, false)]
        public string RowDescription { get; set; } = null!;
    }

}
