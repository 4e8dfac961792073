/*
 * Carries a discount group's code and priority, a discount's code and priority within that group,
 * and the sum it discounted, with both codes starting empty.
 */
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.CustomTypes
{
    public class DiscountGroupResult
    {
        public string GroupCode { get; set; } = string.Empty;
        public byte GroupPriority { get; set; }
        public string DiscountCode { get; set; } = string.Empty;
        public byte DiscountPriority { get; set; }
        public decimal DiscountedSum { get; set; }
    }
}
