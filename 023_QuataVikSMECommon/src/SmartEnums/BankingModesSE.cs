/*
 * Names the two banking modes, internet bank and client bank, as string-valued instances with
 * localised captions.
 */
namespace QuataVik.SME.Common.SmartEnums {
    [SmartEnumProviderSupport(2, nameof(Resources.ElSupportSystems))]
    public class BankingModesSE : ASSmartEnum<BankingModesSE, string> {
        /// <summary>
        /// These are const so that raw string values can be matched in switch labels or attribute
        /// arguments, where static readonly instances cannot appear.
        /// </summary>
        public const string InternetBankConst = "1";
        public const string ClientBankConst = "2";
        public BankingModesSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
        /// <summary>
        /// Ինտերնետային բանկինգ
        /// </summary>
        public static readonly BankingModesSE InternetBank = new BankingModesSE(nameof(InternetBank), InternetBankConst, () => Resources.InternetBank);
        /// <summary>
        /// Հաճախորդ բանկ
        /// </summary>
        public static readonly BankingModesSE ClientBank = new BankingModesSE(nameof(ClientBank), ClientBankConst, () => Resources.ClientBank);
    }
}
