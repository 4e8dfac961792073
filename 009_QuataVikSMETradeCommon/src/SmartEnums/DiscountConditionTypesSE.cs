/*
 * Lists the four discount condition kinds as smart enums keyed by the strings "1" to "4", each
 * caption resolved from resources when its lambda runs. Unlike its siblings, this file has no
 * #nullable disable, so the project's own nullable setting governs the caption parameter.
 */
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "DiscountConditionTypes")]
    public class DiscountConditionTypesSE : ASSmartEnum<DiscountConditionTypesSE, string>
    {
        /// <summary>
        /// String constants duplicate each value so case labels can match a stored condition code
        /// directly; for example, case OneTimeSaleRowQuantityConst matches "3".
        /// </summary>
        public const string OneTimeSaleSummaConst = "1";
        public const string AccumulativeSaleSummaConst = "2";
        public const string OneTimeSaleRowQuantityConst = "3";
        public const string OneTimeSaleTotalQuantityConst = "4";

        public static readonly DiscountConditionTypesSE OneTimeSaleSumma = new DiscountConditionTypesSE("OneTimeSaleSumma", OneTimeSaleSummaConst, () => { return Resources.BonusAccumulationBaseOneTimeSaleSum; });
        public static readonly DiscountConditionTypesSE AccumulativeSaleSumma = new DiscountConditionTypesSE("AccumulativeSaleSumma", AccumulativeSaleSummaConst, () => { return Resources.BonusAccumulationBaseAccumulatedSalesAmount; });
        public static readonly DiscountConditionTypesSE OneTimeSaleRowQuantity = new DiscountConditionTypesSE("OneTimeSaleRowQuantity", OneTimeSaleRowQuantityConst, () => { return Resources.OneTimeSaleRowQuantity; });
        public static readonly DiscountConditionTypesSE OneTimeSaleTotalQuantity = new DiscountConditionTypesSE("OneTimeSaleTotalQuantity", OneTimeSaleTotalQuantityConst, () => { return Resources.OneTimeSaleTotalQuantity; });

        /// <summary>
        /// Public, so code outside this class can also create instances with the same string
        /// values.
        /// </summary>
        public DiscountConditionTypesSE(string name, string value, Func<string> caption) : base(name, value, caption)
        {
        }
    }
}
