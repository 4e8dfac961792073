/*
 * Holds one expense document as a plain data model. Header strings name the people and vehicle
 * involved and a demand value, alongside the selected-party list and the item rows in MTList. Row
 * properties and the header MaxRowID are bound to MTExpenseDbConstants.Fields columns through
 * SmeMasterDetailProperty. Unlike the complectation models, the numeric row fields here are
 * non-nullable, so an unset value reads as zero rather than null.
 */
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class MTExpense : TradeDocument
    {

        [JsonConstructor]
        public MTExpense() { }

        /// <summary>
        /// A non-nullable int flagged true, so it reads as 0 until assigned.
        /// </summary>
        [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.MAXROWID, true)]
        public int MaxRowID { get; set; }
        public string Trust { get; set; } = null!;
        public string Mediator { get; set; } = null!;
        public string Machine { get; set; } = null!;
        public string Chief { get; set; } = null!;
        public string Allower { get; set; } = null!;
        public string Demand { get; set; } = null!;
        /// <summary>
        /// Both lists start empty, so enumeration is safe right after construction.
        /// </summary>
        public List<PartyRow> MTExpDocSelectedPartiesList { get; set; } = [];
        public List<MTExpenseSpecificationRow> MTList { get; set; } = [];

        /// <summary>
        /// One item row. Its decimals, ints and bool default to 0 or false when a JSON property is
        /// absent.
        /// </summary>
        public class MTExpenseSpecificationRow
        {
            [JsonConstructor]
            public MTExpenseSpecificationRow() { }

            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.MTID, false)]
            public int MTID { get; set; }
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.MTCODE, false)]
            public string MTCode { get; set; } = null!;
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.MTNAME, false)]
            public string MTName { get; set; } = null!;
            /// <summary>
            /// A short, so the largest row number is 32767.
            /// </summary>
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.ROWNUM, false)]
            public short RowNum { get; set; }
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.QUANTITY, false)]
            public decimal Quantity { get; set; }
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.UNITCODE, false)]
            public string UnitCode { get; set; } = null!;
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.UNITBRIEF, false)]
            public string UnitBrief { get; set; } = null!;
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.SALEPRICE, false)]
            public decimal SalePrice { get; set; }
            /// <summary>
            /// Stored as its own column. This class does not recompute it from Quantity and
            /// SalePrice, so changing either leaves Summa as it was.
            /// </summary>
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.SUMMA, false)]
            public decimal Summa { get; set; }
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.ROWID, false)]
            public int RowID { get; set; }
            /// <summary>
            /// A plain bool, so a row without party data reads as false.
            /// </summary>
            [SmeMasterDetailProperty(MTExpenseDbConstants.Fields.ISPARTYSELECTED, false)]
            public bool IsPartySelected { get; set; }
        }
    }

}
