/*
 * Flattens one discount log entry into a single row: the document's id, date, number and row
 * position, the good, the discount group with its merge method, and the discount with its
 * priority, sum and percent. Strings start empty, ISN starts as Guid.Empty and GoodId as -1, so a
 * row whose ids were never set can be told apart from one that has real ids.
 */
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.CustomTypes
{
    public class DiscountLogRow
    {
        public Guid ISN { get; set; } = Guid.Empty;
        public DateOnly DocDate { get; set; }
        public string DocNum { get; set; } = string.Empty;
        public short RowNumber { get; set; }
        public int GoodId { get; set; } = -1;
        public string GoodCode { get; set; } = string.Empty;
        public string GoodCaption { get; set; } = string.Empty;
        public string DiscountGroupCode { get; set; } = string.Empty;
        public byte DiscountGroupPriority { get; set; }
        public string GroupMergeMethod { get; set; } = string.Empty;
        public string GroupMergeMethodCaption { get; set; } = string.Empty;
        public string DiscountCode { get; set; } = string.Empty;
        public string DiscountCaption { get; set; } = string.Empty;
        public byte DiscountPriority { get; set; }
        public decimal DiscountedSum { get; set; }
        public decimal Percent { get; set; }
    }
}
