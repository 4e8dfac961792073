/*
 * Holds one import-income document as a plain data model. It has header customs amounts, a
 * partner-contract object, VAT total, price type and responsible-person strings, and a nullable
 * list of item rows. The contract is bound through SmeObject as an object-typed, non-detail field.
 * Row properties and MaxRowID use SmeMasterDetailProperty with MTIncomeImportDbConstants.Fields.
 * Unlike most sibling documents, the row list is not initialized, so a fresh instance has no list
 * at all.
 */
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTIncomeImport : TradeDocument
{
    /// <summary>
    /// Used by System.Text.Json when deserializing; all values then arrive through setters.
    /// </summary>
    [JsonConstructor]
    public MTIncomeImport() { }

    /// <summary>
    /// Flagged true, unlike the row properties. Being a non-nullable int, it reads as 0 until set.
    /// </summary>
    [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.MAXROWID, true)]
    public int MaxRowID { get; set; }
    /// <summary>
    /// Header customs duty and fee amounts are stored separately from the per-row CustomDuty. This
    /// class does not sum the rows into the header.
    /// </summary>
    public decimal CustomDuty { get; set; }
    public decimal CustomFee { get; set; }
    /// <summary>
    /// Declared as an Object-type SmeObject on the PARTNERCONTRACT column with IsDetail false. The
    /// initializer creates an instance, so it is non-null after construction unless it is replaced.
    /// </summary>
    [SmeObject(ObjectType: SmeObjectType.Object, IsDetail: false, FieldName: MTIncomeImportDbConstants.Fields.PARTNERCONTRACT)]
    public PartnerContractGroup CustomContractContainer { get; set; } = new PartnerContractGroup();
    public decimal SummVAT { get; set; }
    public string PriceType { get; set; } = null!;
    public string Trust { get; set; } = null!;
    public string Mediator { get; set; } = null!;
    public string Machine { get; set; } = null!;
    public string Chief { get; set; } = null!;
    public string Allower { get; set; } = null!;
    public string Response { get; set; } = null!;
    /// <summary>
    /// Nullable with no initializer, so it is null on a new instance and after deserializing JSON
    /// that omits it. Callers must null-check before enumerating or adding rows.
    /// </summary>
    public List<MTIncomeImportSpecificationRow>? MTList { get; set; }

    /// <summary>
    /// One imported item row mapped to MTIncomeImportDbConstants.Fields.
    /// </summary>
    public class MTIncomeImportSpecificationRow
    {
        [JsonConstructor]
        public MTIncomeImportSpecificationRow() { }

        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.MTCODE, false)]
        public string MTCode { get; set; } = null!;
        /// <summary>
        /// A short, so the largest row number is 32767.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.ROWNUM, false)]
        public short RowNum { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.ROWID, false)]
        public int RowID { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.MTID, false)]
        public int MTID { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.UNITCODE, false)]
        public string UnitCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.QUANTITY, false)]
        public decimal Quantity { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.PRICE, false)]
        public decimal Price { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.SUMMA, false)]
        public decimal Summa { get; set; }
        /// <summary>
        /// CustomSumma, CustomPercent and CustomDuty are separate stored values. None is computed
        /// from the others here.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.CUSTOMSUMMA, false)]
        public decimal CustomSumma { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.CUSTOMPERCENT, false)]
        public decimal CustomPercent { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.CUSTOMDUTY, false)]
        public decimal CustomDuty { get; set; }
        /// <summary>
        /// A plain bool here, unlike the nullable VAT flag in MTIncomeBase rows, so an absent value
        /// reads as false.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.VAT, false)]
        public bool VAT { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.VATCODEFORCONVERT, false)]
        public string VATCodeForConvert { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.VATSUMMA, false)]
        public decimal VATSumma { get; set; }
        /// <summary>
        /// Nullable date, so null means no date was set.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.USELIFE, false)]
        public DateOnly? UseLife { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.COUNTRY, false)]
        public string Country { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.PRODUCER, false)]
        public string Producer { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.PROPERTY1, false)]
        public string Property1 { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.PROPERTY2, false)]
        public string Property2 { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.MTNAME, false)]
        public string MTName { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.FULLNAME, false)]
        public string FullName { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.UNITBRIEF, false)]
        public string UnitBrief { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.PRODUCERCAPTION, false)]
        public string ProducerCaption { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.PROPERTY1CAPTION, false)]
        public string Property1Caption { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.PROPERTY2CAPTION, false)]
        public string Property2Caption { get; set; } = null!;
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.ROWDESCRIPTION, false)]
        public string RowDescription { get; set; } = null!;
        /// <summary>
        /// Non-nullable, so these two read 0 when absent.
        /// </summary>
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.LASTPURCHASEPRICE, false)]
        public decimal LastPurchasePrice { get; set; }
        [SmeMasterDetailProperty(MTIncomeImportDbConstants.Fields.VARIANCEPERCENT, false)]
        public decimal VariancePercent { get; set; }
    }

}
