/*
 * Defines three string-valued subtotal groupings: by storage "1", by group "2" and by goods "3".
 * The first two take captions from Res and the third from Resources.MaterialValue.
 */
using QuataVik.SME.Common.SmartEnums;
using System;
using static Ardalis.SmartEnum.SmartEnum<
    QuataVik.SME.Trade.Common.SmartEnums.SubTotalTypesSE, string>;
using Res = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "ShowSubTotals")]
    public class SubTotalTypesSE : ASSmartEnum<SubTotalTypesSE, string>
    {
        /// <summary>
        /// These constants lack the Const suffix used elsewhere, and their names differ from the
        /// instances they match: SubTotalByMT corresponds to ByGoods. Their values must equal the
        /// instance literals.
        /// </summary>
        public const string SubTotalByStorage = "1";
        public const string SubTotalByGroup = "2";
        public const string SubTotalByMT = "3";

        #region constructors
        public SubTotalTypesSE(string name, string value, Func<string> caption)
            : base(name, value, caption) { }
       #endregion

        #region instances
        public static readonly SubTotalTypesSE ByStorages = new SubTotalTypesSE("ByStorages", "1", () => Res.Storage);
        public static readonly SubTotalTypesSE ByGroups = new SubTotalTypesSE("ByGroups", "2", () => Res.Group);
        public static readonly SubTotalTypesSE ByGoods = new SubTotalTypesSE("ByGoods", "3", () => Resources.MaterialValue);
        #endregion
    }
}
