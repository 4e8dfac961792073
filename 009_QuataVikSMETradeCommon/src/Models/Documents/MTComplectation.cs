/*
 * Holds one complectation document as a plain data model with no logic of its own. It combines the
 * TradeDocument header with expense and income storages, the complect code, quantity, unit and
 * descriptive attributes, plus two row lists: selected parties and component rows. Each
 * component-row property and the header MaxRowID carry SmeMasterDetailProperty with a column name
 * from MTComplectDbConstants.Fields. This makes the mapping between these properties and stored
 * columns declarative.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTComplectation : TradeDocument
{
    /// <summary>
    /// System.Text.Json calls this parameterless constructor when deserializing and then fills each
    /// property through its public setter.
    /// </summary>
    [JsonConstructor]
    public MTComplectation() { }

    /// <summary>
    /// This is the only attribute in the class passed true, while every row property passes false.
    /// Being nullable, it stays null until something assigns it.
    /// </summary>
    [SmeMasterDetailProperty(MTComplectDbConstants.Fields.MAXROWID, true)]
    public int? MaxRowID { get; set; }

    /// <summary>
    /// The null! initializers only silence nullable warnings. These strings are null at run time
    /// until assigned, so readers must check them before use.
    /// </summary>
    public string StorageExpense { get; set; } = null!;
    public string StorageIncome { get; set; } = null!;
    public string MTComplectCode { get; set; } = null!;
    public decimal? Quantity { get; set; }
    public string QuantityUnit { get; set; } = null!;
    public DateOnly? UseLife { get; set; }
    public string Country { get; set; } = null!;
    public string Producer { get; set; } = null!;
    public string Property1 { get; set; } = null!;
    public string Property2 { get; set; } = null!;
    /// <summary>
    /// Starts as an empty list, so it is non-null after construction unless a caller or the JSON
    /// input sets it to null.
    /// </summary>
    public List<PartyRow> MTExpDocSelectedPartiesList { get; set; } = [];
    public List<MTComplectationSpecificationRow> ComplectPartsList { get; set; } = [];
    /// <summary>
    /// One component row, whose columns all come from MTComplectDbConstants.Fields with the flag
    /// set to false.
    /// </summary>
    public class MTComplectationSpecificationRow
    {
        [JsonConstructor]
        public MTComplectationSpecificationRow() { }

        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.ITEMTYPE, false)]
        public string ItemType { get; set; } = null!;
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.ITEMCODE, false)]
        public string ItemCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.ITEMID, false)]
        public int? ItemID { get; set; }
        /// <summary>
        /// Declared as short, so row numbers above 32767 cannot be stored.
        /// </summary>
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.ROWNUM, false)]
        public short RowNum { get; set; }
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.QUANTITY, false)]
        public decimal? Quantity { get; set; }
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.UNITCODE, false)]
        public string UnitCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.SUMMA, false)]
        public decimal? Summa { get; set; }
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.ISPARTYSELECTED, false)]
        public bool? IsPartySelected { get; set; }
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.ROWID, false)]
        public int? RowID { get; set; }
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.ITEMNAME, false)]
        public string ItemName { get; set; } = null!;
        [SmeMasterDetailProperty(MTComplectDbConstants.Fields.UNITBRIEF, false)]
        public string UnitBrief { get; set; } = null!;
    }
}
