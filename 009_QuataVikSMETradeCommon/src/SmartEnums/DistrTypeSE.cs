/*
 * Holds the two distribution modes, Automatically ("1") and Manually ("2"), as string-valued smart
 * enums with common-resource captions.
 */
#nullable disable
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "DistributionType")]
    public class DistrTypeSE : ASSmartEnum<DistrTypeSE, string>
    {
        /// <summary>
        /// The constants repeat the values so switch statements over a stored mode code can use
        /// them as case labels.
        /// </summary>
        public const string AutomaticallyConst = "1";
        public const string ManuallyConst = "2";

        public static readonly DistrTypeSE Automatically = new DistrTypeSE("Automatically", AutomaticallyConst, () => { return SME.Common.Resources.Automatically; });
        public static readonly DistrTypeSE Manually = new DistrTypeSE("Manually", ManuallyConst, () => { return SME.Common.Resources.Manually; });

        public DistrTypeSE(string name, string value, Func<string> caption) : base(name, value, caption)
        {
        }
    }
}
