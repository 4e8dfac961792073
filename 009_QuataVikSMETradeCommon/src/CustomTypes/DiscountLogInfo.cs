/*
 * Holds one discount's priority, code, percent, price and discounted sum.
 */
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.CustomTypes
{
    public class DiscountLogInfo
    {
        public byte Priority { get; set; }
        public string DiscountCode { get; set; } = string.Empty;
        /// <summary>
        /// Percent and DiscountPrice start at -1, so one that was never assigned reads -1 rather
        /// than 0.
        /// </summary>
        public decimal Percent { get; set; } = -1;
        public decimal DiscountPrice { get; set; } = -1;
        public decimal DiscountedSum { get; set; }
    }
}
