/*
 * Defines three distribution bases, Sum, Quantity and Coeff, as smart enums keyed by "1" to "3",
 * with public constants mirroring the values for case labels.
 */
#nullable disable
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "DistributionBases")]
    public class DistrSumByTypeSE : ASSmartEnum<DistrSumByTypeSE, string>
    {
        public const string SumConst = "1";
        public const string QuantityConst = "2";
        public const string CoeffConst = "3";

        public static readonly DistrSumByTypeSE Sum = new DistrSumByTypeSE("Sum", SumConst, () => { return SME.Common.Resources.Summarized; });
        public static readonly DistrSumByTypeSE Quantity = new DistrSumByTypeSE("Quantity", QuantityConst, () => { return SME.Common.Resources.Quantity; });
        /// <summary>
        /// The caption joins the Quantity and Coefficient resource strings with " x " between them,
        /// rebuilt on every invocation so it tracks the current resource text.
        /// </summary>
        public static readonly DistrSumByTypeSE Coeff = new DistrSumByTypeSE("Coeff", CoeffConst, () => { return SME.Common.Resources.Quantity + " x " + SME.Common.Resources.Coefficient; });

        public DistrSumByTypeSE(string name, string value, Func<string> caption) : base(name, value, caption)
        {
        }
    }
}
