/*
 * Defines eleven rounding steps as a string-valued smart enum, from "0.01" to "1000". Each
 * instance's value is the step written as text with a period. Its caption is produced on demand by
 * putting that same text into the Resources.RoundTo format string. Matching string constants
 * follow the instances so the same values can be used where a compile-time constant is needed.
 */
using QuataVik.SME.Common.SmartEnums;
using System;
using static Ardalis.SmartEnum.SmartEnum<
    QuataVik.SME.Trade.Common.SmartEnums.RoundDegreesSE, string>;


namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(4, "DegreeOfRound")]
    public class RoundDegreesSE : ASSmartEnum<RoundDegreesSE, string>
    {
        #region constructors
        public RoundDegreesSE(string name, string value, Func<string> caption)
            : base(name, value, caption) { }
        #endregion

        #region instances
        /// <summary>
        /// The caption fills the {0} placeholder of Resources.RoundTo with the value text, so
        /// Round005 shows RoundTo with "0.05". The value stays a string and is never turned into a
        /// number here.
        /// </summary>
        public static readonly RoundDegreesSE Round001 = new RoundDegreesSE("Round001", "0.01", () => string.Format(Resources.RoundTo, "0.01"));
        public static readonly RoundDegreesSE Round005 = new RoundDegreesSE("Round005", "0.05", () => string.Format(Resources.RoundTo, "0.05"));
        public static readonly RoundDegreesSE Round01 = new RoundDegreesSE("Round01", "0.1", () => string.Format(Resources.RoundTo, "0.1"));
        public static readonly RoundDegreesSE Round05 = new RoundDegreesSE("Round05", "0.5", () => string.Format(Resources.RoundTo, "0.5"));
        public static readonly RoundDegreesSE Round1 = new RoundDegreesSE("Round1", "1", () => string.Format(Resources.RoundTo, "1"));
        public static readonly RoundDegreesSE Round5 = new RoundDegreesSE("Round5", "5", () => string.Format(Resources.RoundTo, "5"));
        public static readonly RoundDegreesSE Round10 = new RoundDegreesSE("Round10", "10", () => string.Format(Resources.RoundTo, "10"));
        public static readonly RoundDegreesSE Round50 = new RoundDegreesSE("Round50", "50", () => string.Format(Resources.RoundTo, "50"));
        public static readonly RoundDegreesSE Round100 = new RoundDegreesSE("Round100", "100", () => string.Format(Resources.RoundTo, "100"));
        public static readonly RoundDegreesSE Round500 = new RoundDegreesSE("Round500", "500", () => string.Format(Resources.RoundTo, "500"));
        public static readonly RoundDegreesSE Round1000 = new RoundDegreesSE("Round1000", "1000", () => string.Format(Resources.RoundTo, "1000"));

        /// <summary>
        /// Constants repeating the instance values for places such as switch case labels, where a
        /// static readonly field cannot be used. Being declared after the instances causes no
        /// problem because constants need no runtime initialization. Each literal appears twice,
        /// here and in the matching instance, and both must be changed together.
        /// </summary>
        public const string Round001Const = "0.01";
        public const string Round005Const = "0.05";
        public const string Round01Const = "0.1";
        public const string Round05Const = "0.5";
        public const string Round1Const = "1";
        public const string Round5Const = "5";
        public const string Round10Const = "10";
        public const string Round50Const = "50";
        public const string Round100Const = "100";
        public const string Round500Const = "500";
        public const string Round1000Const = "1000";
        #endregion
    }
}
