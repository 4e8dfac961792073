/*
 * Serves as the shared model for invoice documents, holding deal type, totals, discount, buyer
 * name, tax-invoice series and number, deferral and limit-check flags, selected parties and the
 * item rows in MTList. Row properties and MaxRowID map to MTInvoiceBaseDbConstants.Fields through
 * SmeMasterDetailProperty. Extra data travels through SmeObject-declared members: ROWISNDict on
 * the header, and the markings set and CPA code on each row. Each declares its own column and
 * named converter. The class contains no calculation, and every sum or price on a row is stored as
 * given.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTInvoiceBase : TradeDocument
{

    /// <summary>
    /// Used by System.Text.Json and, through the base-constructor call, by both invoice subclasses.
    /// </summary>
    [JsonConstructor]
    public MTInvoiceBase() { }

    /// <summary>
    /// The only header property flagged true. Being a non-nullable int, it reads as 0 until set.
    /// </summary>
    [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.MAXROWID, true)]
    public int MaxRowID { get; set; }
    public string DealType { get; set; } = null!;
    public decimal SummVAT { get; set; }
    /// <summary>
    /// A header-level discount kept apart from each row's Discount, DiscountPrice and
    /// DiscountSumma.
    /// </summary>
    public decimal Discount { get; set; }
    public string SalesConsultant { get; set; } = null!;
    public string BuyerName { get; set; } = null!;
    /// <summary>
    /// Starts empty, so it can be enumerated right after construction unless replaced.
    /// </summary>
    public List<MTInvoiceSpecificationRow> MTList { get; set; } = [];
    public bool IsCheckLimitAnswerYes { get; set; }
    /// <summary>
    /// A plain decimal that reads 0 unless assigned.
    /// </summary>
    public decimal SumFromRound { get; set; }
    public string TaxInvoiceSeries { get; set; } = null!;
    public string TaxInvoiceNumber { get; set; } = null!;
    public bool IsDeferred { get; set; }
    public List<PartyRow> MTExpDocSelectedPartiesList { get; set; } = [];

    /// <summary>
    /// A Dictionary-type SmeObject on the ROWISN column of MTProductsDbConstants, naming ROWID as
    /// the detail key field and RowIsnConverter as its converter. Its int keys line up with the int
    /// RowID on each row. A key can appear only once, so two rows sharing a RowID would share one
    /// entry.
    /// </summary>
    [SmeObject(ObjectType: SmeObjectType.Dictionary, IsDetail: false, FieldName: MTProductsDbConstants.Fields.ROWISN, DetailKeyField: MTProductsDbConstants.Fields.ROWID, Converters: ["RowIsnConverter"])]
    public Dictionary<int, Guid> ROWISNDict { get; set; } = new();
    /// <summary>
    /// A plain bool, false until set.
    /// </summary>
    public bool MarkingsExported { get; set; }

    /// <summary>
    /// One invoice line. It implements ISaleRow and IMarkableRow, so renaming or removing members
    /// can break code that reaches rows through those interfaces.
    /// </summary>
    public class MTInvoiceSpecificationRow : ISaleRow, IMarkableRow
    {
        [JsonConstructor]
        public MTInvoiceSpecificationRow() { }

        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ITEMTYPE, false)]
        public string ItemType { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.STORAGE, false)]
        public string Storage { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ITEMCODE, false)]
        public string ItemCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ITEMID, false)]
        public int ItemID { get; set; }
        /// <summary>
        /// A short, so row numbers stop at 32767.
        /// </summary>
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ROWNUM, false)]
        public short RowNum { get; set; }
        /// <summary>
        /// Carries no storage attribute, unlike its neighbours, so it is not part of the declared
        /// column mapping.
        /// </summary>
        public string ItemName { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.UNITCODE, false)]
        public string UnitCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.UNITBRIEF, false)]
        public string UnitBrief { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.QUANTITY, false)]
        public decimal Quantity { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.PRICE, false)]
        public decimal Price { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.DISCOUNT, false)]
        public decimal Discount { get; set; }
        /// <summary>
        /// Price, Discount, DiscountPrice, the bonus fields, Summa, DiscountSumma and BeginSumma
        /// are independent stored columns. None is derived from another in this class.
        /// </summary>
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.DISCOUNTPRICE, false)]
        public decimal DiscountPrice { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.USEDBONUS, false)]
        public decimal UsedBonus { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ACCUMULATEDBONUS, false)]
        public decimal AccumulatedBonus { get; set; }
        /// <summary>
        /// The explicit 0.0M equals the decimal default, so a fresh row reads 0 either way.
        /// </summary>
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.SUMMA, false)]
        public decimal Summa { get; set; } = 0.0M;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.DISCOUNTSUMMA, false)]
        public decimal DiscountSumma { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.BEGINSUMMA, false)]
        public decimal BeginSumma { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.BARCODE, false)]
        public string BarCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ENVFEEPERCENT, false)]
        public decimal EnvFeePercent { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ENVFEESUMMA, false)]
        public decimal EnvFeeSumma { get; set; }
        /// <summary>
        /// Nullable, so code must handle null as well as true or false.
        /// </summary>
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.VAT, false)]
        public bool? VAT { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.DEALTYPE, false)]
        public string DealType { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ROWID, false)]
        public int RowID { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ROWISN, false)]
        public Guid RowISN { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ISPARTYSELECTED, false)]
        public bool? IsPartySelected { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ROWDESCRIPTION, false)]
        public string RowDescription { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.EXTERNALCODE, false)]
        public string ExternalCode { get; set; } = null!;
        /// <summary>
        /// The property name differs from its column, which is BINDINGFIELD, so searches by column
        /// name will not find RowSpecField by its own name.
        /// </summary>
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.BINDINGFIELD, false)]
        public string RowSpecField { get; set; } = null!;
        /// <summary>
        /// IsDeleted and IsGift are plain bools that default to false.
        /// </summary>
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ISDELETED, false)]
        public bool IsDeleted { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ISGIFT, false)]
        public bool IsGift { get; set; }
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.SHORTNAME, false)]
        public string ShortName { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.FULLNAME, false)]
        public string FullName { get; set; } = null!;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.ISROWMARKABLE, false)]
        public bool IsRowMarkable { get; set; }
        /// <summary>
        /// Has no storage attribute and starts true, so a new or deserialized row without this
        /// property counts as requiring a storage.
        /// </summary>
        public bool IsStorageRequired { get; set; } = true;
        [SmeMasterDetailProperty(MTInvoiceBaseDbConstants.Fields.MARKINGSTATUS, false)]
        public string MarkingStatus { get; set; } = null!;
        /// <summary>
        /// A HashSet, so adding a duplicate marking string leaves the set unchanged. It is declared
        /// as an Array-type SmeObject on MARKINGS, with StringConverter and the
        /// Trade/TradeStringSerializer JSON converter named.
        /// </summary>
        [SmeObject(ObjectType: SmeObjectType.Array, IsDetail: false, FieldName: MTInvoiceBaseDbConstants.Fields.MARKINGS, Converters: ["StringConverter"], JSONConverters: ["Trade/TradeStringSerializer"])]
        public HashSet<string> MarkingList { get; set; } = [];
        /// <summary>
        /// A String-type SmeObject on the CPACODE column using RowCPACodeConverter. It starts as an
        /// empty string, so it is never null on a new row.
        /// </summary>
        [SmeObject(ObjectType: SmeObjectType.String, IsDetail: false, FieldName: MTInvoiceBaseDbConstants.Fields.CPACODE, Converters: ["RowCPACodeConverter"])]
        public string CPACode { get; set; } = "";
    }

}
