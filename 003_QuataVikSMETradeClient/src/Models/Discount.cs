/*
 * Plain data for one discount rule: its validity period, scope, percent and amount, gift settings,
 * priority, scale rows and condition, with no behaviour of its own. The static import lets nested
 * types of the common Discount directory type be named without a prefix.
 */
using static QuataVik.SME.Trade.Common.Models.Directories.Discount;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Trade.Client.Models
{
    public class Discount
    {
        public string Code { get; set; }
        public string Caption { get; set; }
        public string DiscountGroupCode { get; set; }
        public DateOnly DiscountStart { get; set; }
        /// <summary>
        /// Nullable, unlike DiscountStart, so a discount may have a start but no end date.
        /// </summary>
        public DateOnly? DiscountEnd { get; set; }
        public bool IsActive { get; set; }
        public string Storage { get; set; }
        public string DiscountDocType { get; set; }
        public string UseType { get; set; }
        public Decimal Percent { get; set; }
        public Decimal Amount { get; set; }
        public Decimal GiftQuantity { get; set; }
        public bool IsMultiple { get; set; }
        public bool SelectGift { get; set; }
        public decimal GiftPrice { get; set; }
        public string PriceType { get; set; }
        public string Message { get; set; }
        public string SegmentCode { get; set; }
        public bool SegmentNegation { get; set; }
        public int GiftGoodID { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Held as a byte, so values run from 0 to 255.
        /// </summary>
        public byte Priority { get; set; }
        /// <summary>
        /// No initializer, so it is null until assigned.
        /// </summary>
        public List<DiscountScaleRow> DiscountScale { get; set; }
        public bool UseDayHours { get; set; }
        public Condition DiscountCondition { get; set; }
    }
}
