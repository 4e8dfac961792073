/*
 * Holds one purchase order as a plain data model: partner name, state, supplier email, buyer
 * passport and item rows in MTList. Row properties and the header row counter map to
 * MTPurchaseOrderDbConstants.Fields through SmeMasterDetailProperty.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTPurchaseOrder : TradeDocument
{
    /// <summary>
    /// Used by System.Text.Json when deserializing.
    /// </summary>
    [JsonConstructor]
    public MTPurchaseOrder() { }

    /// <summary>
    /// Spelled MaxRowId here, unlike MaxRowID in the other document models, so any lookup by
    /// property name must use this casing. It is flagged true and reads as 0 until set.
    /// </summary>
    [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.MAXROWID, true)]
    public int MaxRowId { get; set; }
    public string PartnerName { get; set; } = null!;
    /// <summary>
    /// A string here, while invoices use a short InvoiceStates value.
    /// </summary>
    public string POStates { get; set; } = null!;
    public string SupplierEMail { get; set; } = null!;
    public string BuyerPassport { get; set; } = null!;
    /// <summary>
    /// Starts empty, so it can be enumerated right after construction.
    /// </summary>
    public List<MTPurchaseOrderSpecificationRow> MTList { get; set; } = [];

    public class MTPurchaseOrderSpecificationRow
    {
        [JsonConstructor]
        public MTPurchaseOrderSpecificationRow() { }

        [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.MTCODE, false)]
        public string MTCode { get; set; } = null!;
        /// <summary>
        /// A short, capped at 32767.
        /// </summary>
        [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.ROWNUM, false)]
        public short RowNum { get; set; }
        [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.MTID, false)]
        public int MTID { get; set; }
        [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.UNITCODE, false)]
        public string UnitCode { get; set; } = null!;
        [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.QUANTITY, false)]
        public decimal Quantity { get; set; }
        [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.ROWID, false)]
        public int RowID { get; set; }
        [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.MTNAME, false)]
        public string MTName { get; set; } = null!;
        [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.FULLNAME, false)]
        public string FullName { get; set; } = null!;
        [SmeMasterDetailProperty(MTPurchaseOrderDbConstants.Fields.UNITBRIEF, false)]
        public string UnitBrief { get; set; } = null!;
    }

}
