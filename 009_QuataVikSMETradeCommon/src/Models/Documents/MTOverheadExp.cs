/*
 * Holds one overhead-expense document as a plain data model. It has a date, sums without and with
 * VAT, distribution settings, an edit-permission flag, an optional grid column type and two row
 * lists. MTList holds rows mapped to MTOverheadExpDbConstants.Fields, each with its distributed
 * sum, VAT sum, currency sum, include flag and coefficient. MTIncomeMTList reuses the income row
 * type from MTIncomeBase. The class has no MaxRowID property and no distribution logic, so the
 * distributed values are stored exactly as supplied.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class MTOverheadExp : TradeDocument
    {
        [JsonConstructor]
        public MTOverheadExp() { }

        /// <summary>
        /// Nullable, so null means no date.
        /// </summary>
        public DateOnly? OverheadExpDate { get; set; }
        public decimal SummWithoutVAT { get; set; }
        public decimal SummVAT { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, unlike DistrType, which uses null! and is
        /// null until assigned.
        /// </summary>
        public string DistrSumBy { get; set; } = "";
        public List<MTOverheadExpSpecificationRow> MTList { get; set; } = [];
        public bool AllowMTListEdit { get; set; }
        public string DistrType { get; set; } = null!;
        /// <summary>
        /// Nullable and explicitly null at start, so null is a valid state that callers must
        /// handle.
        /// </summary>
        public string? GridViewColsType { get; set; } = null;
        /// <summary>
        /// Nullable with no initializer, so it is null until assigned. Its element type is the
        /// nested row class of MTIncomeBase, so changes there apply here too.
        /// </summary>
        public List<MTIncomeBase.MTIncomeSpecificationRow>? MTIncomeMTList { get; set; }

        /// <summary>
        /// One overhead-expense row.
        /// </summary>
        public class MTOverheadExpSpecificationRow
        {
            [JsonConstructor]
            public MTOverheadExpSpecificationRow() { }

            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.MTCODE, false)]
            public string MTCode { get; set; } = null!;
            /// <summary>
            /// Starts at -1 rather than 0, so a new row can be told apart from one holding a real
            /// MTID of 0.
            /// </summary>
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.MTID, false)]
            public int MTID { get; set; } = -1;
            /// <summary>
            /// A short, limited to 32767.
            /// </summary>
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.ROWNUM, false)]
            public short RowNum { get; set; }
            /// <summary>
            /// MTName, FullName and UnitBrief start as empty strings, while UnitCode and MTCode use
            /// null! and are null until set.
            /// </summary>
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.MTNAME, false)]
            public string MTName { get; set; } = "";
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.FULLNAME, false)]
            public string FullName { get; set; } = "";
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.UNITBRIEF, false)]
            public string UnitBrief { get; set; } = "";
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.UNITCODE, false)]
            public string UnitCode { get; set; } = null!;
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.QUANTITY, false)]
            public decimal Quantity { get; set; }
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.SUMMA, false)]
            public decimal Summa { get; set; }
            /// <summary>
            /// The distributed sums are stored values. Nothing here divides the header sums across
            /// rows or checks that they add up.
            /// </summary>
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.DISTRIBUTEDSUMMA, false)]
            public decimal DistributedSumma { get; set; }
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.DISTRIBUTEDVATSUMMA, false)]
            public decimal DistributedVATSumma { get; set; }
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.DISTRIBUTEDCURRSUMMA, false)]
            public decimal DistributedCurrSumma { get; set; }
            /// <summary>
            /// Include and VAT are plain bools that default to false, so a new row is excluded
            /// unless set.
            /// </summary>
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.INCLUDE, false)]
            public bool Include { get; set; }
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.VAT, false)]
            public bool VAT { get; set; }
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.ROWID, false)]
            public int RowID { get; set; }
            /// <summary>
            /// A plain decimal that reads 0 until assigned.
            /// </summary>
            [SmeMasterDetailProperty(MTOverheadExpDbConstants.Fields.COEFF, false)]
            public decimal Coeff { get; set; }
        }
    }
}
