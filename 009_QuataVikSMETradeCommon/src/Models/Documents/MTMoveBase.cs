/*
 * Serves as the shared model for stock-move documents: expense and income storages, an internal
 * caption for the income storage, and the item rows in MTList. Row properties and MaxRowID map to
 * MTMoveBaseDbConstants.Fields through SmeMasterDetailProperty. The CPA code is mapped through an
 * SmeObject with its own converter.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTMoveBase : TradeDocument
{
    [JsonConstructor]
    public MTMoveBase() { }

    /// <summary>
    /// Flagged true, unlike the row properties. Being a non-nullable int, it reads as 0 until set.
    /// </summary>
    [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.MAXROWID, true)]
    public int MaxRowID { get; set; }

    public string StorageExpense { get; set; } = null!;
    public string StorageIncome { get; set; } = null!;
    /// <summary>
    /// Internal, so only this assembly can read or set it. It has no JsonInclude, so default
    /// System.Text.Json settings neither write nor read it.
    /// </summary>
    internal string StorageIncomeCaption { get; set; } = null!;
    /// <summary>
    /// Starts empty, so it is non-null after construction unless replaced.
    /// </summary>
    public List<MTMoveSpecificationRow> MTList { get; set; } = [];

    public class MTMoveSpecificationRow
    {
        [JsonConstructor]
        public MTMoveSpecificationRow() { }

        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.MTCODE, false)]
        public string MTCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.MTID, false)]
        public int MTID { get; set; }
        /// <summary>
        /// A short, capped at 32767.
        /// </summary>
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.ROWNUM, false)]
        public short RowNum { get; set; }
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.QUANTITY, false)]
        public decimal Quantity { get; set; }
        /// <summary>
        /// Stored beside Quantity as its own value; nothing here ties the two together.
        /// </summary>
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.ACTUALQUANTITY, false)]
        public decimal ActualQuantity { get; set; }
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.UNITCODE, false)]
        public string UnitCode { get; set; } = null!;
        /// <summary>
        /// Price and Summa are nullable, so null means no value rather than zero, and lifted
        /// arithmetic on them returns null.
        /// </summary>
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.PRICE, false)]
        public decimal? Price { get; set; }
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.SUMMA, false)]
        public decimal? Summa { get; set; }
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.ISPARTYSELECTED, false)]
        public bool IsPartySelected { get; set; }
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.ROWID, false)]
        public int RowID { get; set; }
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.ROWDESCRIPTION, false)]
        public string RowDescription { get; set; } = null!;
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.MTNAME, false)]
        public string MTName { get; set; } = null!;
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.FULLNAME, false)]
        public string FullName { get; set; } = null!;
        [SmeMasterDetailProperty(MTMoveBaseDbConstants.Fields.UNITBRIEF, false)]
        public string UnitBrief { get; set; } = null!;        
        /// <summary>
        /// A String-type SmeObject on CPACODE using RowCPACodeConverter. It starts as an empty
        /// string.
        /// </summary>
        [SmeObject(ObjectType: SmeObjectType.String, IsDetail: false, FieldName: MTMoveBaseDbConstants.Fields.CPACODE, Converters: ["RowCPACodeConverter"])]
        public string CPACode { get; set; } = "";
    }
}
