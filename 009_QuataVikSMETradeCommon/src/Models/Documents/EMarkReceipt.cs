/*
 * Receipt document for marked goods. It holds a required receipt number, MaxRowId and the
 * specification rows, each with its own set of marks.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class EMarkReceipt : TradeDocument
    {
        public int MaxRowId { get; set; }
        /// <summary>
        /// DataAnnotations validation rejects null, empty or whitespace-only values here. The
        /// nullable type still lets null through wherever no validator runs.
        /// </summary>
        [Required]
        public string? EMarkReceiptNumber { get; set; }
        public List<EMarkReceiptSpecificationRow>? MTList { get; set; }

        public class EMarkReceiptSpecificationRow
        {
            public int Id { get; set; }
            public string? Code { get; set; }
            public string? Name { get; set; }
            public string? UnitCode { get; set; }
            public string? UnitBrief { get; set; }
            public decimal Quantity { get; set; }
            public short RowNum { get; set; }
            public int RowId { get; set; }
            public string? Barcode { get; set; }
            public string? CPACode { get; set; }
            public bool IsRowMarkable { get; set; }
            public string? MarkingStatus { get; set; }
            /// <summary>
            /// As a HashSet, repeated marks collapse: Quantity 3 with one mark scanned twice gives
            /// Count 2.
            /// </summary>
            public HashSet<string>? MarkingList { get; set; } // list of DMs. Count should be equel Quantity
        }
    }
}
