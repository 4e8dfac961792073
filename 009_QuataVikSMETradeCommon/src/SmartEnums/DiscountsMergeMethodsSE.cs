/*
 * Defines four discount merge methods as smart enums keyed by the strings "1" to "4", each with a
 * resource-backed caption.
 */
#nullable disable
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "DiscountsMergeMethod")]
    public class DiscountsMergeMethodsSE : ASSmartEnum<DiscountsMergeMethodsSE, string>
    {
        /// <summary>
        /// The values are written inline rather than as public constants, so code that switches on
        /// a stored value must repeat these literal strings and keep them in step by hand.
        /// </summary>
        public static readonly DiscountsMergeMethodsSE Summation = new DiscountsMergeMethodsSE("Summation", "1", () => { return Resources.Summation; });
        public static readonly DiscountsMergeMethodsSE SequentialUsage = new DiscountsMergeMethodsSE("SequentialUsage", "2", () => { return Resources.SequentialUsage; });
        public static readonly DiscountsMergeMethodsSE MaxPercent = new DiscountsMergeMethodsSE("MaxPercent", "3", () => { return Resources.MaxPercent; });
        public static readonly DiscountsMergeMethodsSE Priority = new DiscountsMergeMethodsSE("Priority", "4", () => { return Resources.Priority; });

        public DiscountsMergeMethodsSE(string name, string value, Func<string> caption) : base(name, value, caption)
        {
        }
    }
}
