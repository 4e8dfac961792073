/*
 * Defines two string-valued terminal types, "1" and "2", with matching constants. Their captions
 * are fixed text equal to the names, so they do not change with the resource language.
 */
using QuataVik.SME.Common.SmartEnums;
using System;
using static Ardalis.SmartEnum.SmartEnum<
    QuataVik.SME.Trade.Common.SmartEnums.TerminalTypesSE, string>;

namespace QuataVik.SME.Trade.Common.SmartEnums
{
    [SmartEnumProviderSupport(1, "Type")]
    public class TerminalTypesSE : ASSmartEnum<TerminalTypesSE, string>
    {
        public const string HoneywellConst = "1";
        public const string CipherLabConst = "2";

        #region constructors
        public TerminalTypesSE(string name, string value, Func<string> caption)
            : base(name, value, caption) { }
        #endregion

        #region instances
        /// <summary>
        /// Captions are returned as literal strings, so nothing here needs a resource entry.
        /// </summary>
        public static readonly TerminalTypesSE Honeywell = new TerminalTypesSE("Honeywell", "1", () => "Honeywell");
        public static readonly TerminalTypesSE CipherLab = new TerminalTypesSE("CipherLab", "2", () => "CipherLab");
        #endregion
    }
}
