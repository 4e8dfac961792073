/*
 * Defines three string-valued options, NCOnly "1", FCOnly "2" and NCAndFC "3", registered through
 * SmartEnumProviderSupport under "ReportCurr", each with a caption read from Resources when its
 * delegate runs.
 */
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "ReportCurr")]
    public class ReportCurrTypesSE : ASSmartEnum<ReportCurrTypesSE, string>
    {
        #region constructors
        public ReportCurrTypesSE(string name, string value, Func<string> caption)
            : base(name, value, caption) { }
        #endregion

        #region instances
        /// <summary>
        /// The values are digit text, so callers compare against "1", "2" or "3" rather than
        /// numbers.
        /// </summary>
        public static readonly ReportCurrTypesSE NCOnly = new ReportCurrTypesSE("NCOnly", "1", () => Resources.ParTAccRepCurNC);
        public static readonly ReportCurrTypesSE FCOnly = new ReportCurrTypesSE("FCOnly", "2", () => Resources.ParTAccRepCurFC);
        public static readonly ReportCurrTypesSE NCAndFC = new ReportCurrTypesSE("NCAndFC", "3", () => Resources.ParTAccRepCurNFC);
        #endregion
    }
}
