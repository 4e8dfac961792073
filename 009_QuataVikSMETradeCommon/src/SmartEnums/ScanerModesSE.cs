/*
 * Defines three string-valued scanner read modes, "1" to "3", each captioned from Resources.
 * String constants repeat the same codes so they can appear where compile-time constants are
 * needed.
 */
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "ScannerReadModes")]
    public class ScanerModesSE : ASSmartEnum<ScanerModesSE, string>
    {
        /// <summary>
        /// These literals duplicate the values passed to the instances below rather than being
        /// referenced by them. Changing a code therefore means editing both places.
        /// </summary>
        public const string MergeWithFirstMatchedRowConst = "1";
        public const string MergeWithCurrentRowConst = "2";
        public const string AddNewRowConst = "3";

        #region constructors
        public ScanerModesSE(string name, string value, Func<string> caption)
            : base(name, value, caption) { }
        #endregion

        #region instances
        public static readonly ScanerModesSE MergeWithFirstMatchedRow = new ScanerModesSE("MergeWithFirstMatchedRow", "1", () => Resources.MergeWithFirstMatchedRow);
        public static readonly ScanerModesSE MergeWithCurrentRow = new ScanerModesSE("MergeWithCurrentRow", "2", () => Resources.MergeWithCurrentRow);
        public static readonly ScanerModesSE AddNewRow = new ScanerModesSE("AddNewRow", "3", () => Resources.AddNewRow);
        #endregion
    }
}
