/*
 * Directory types keyed by the short codes 231 to 236, each with a short caption and a full
 * caption; the full caption falls back to the short one when none is given.
 */
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.SmartEnums {
    [SmartEnumProviderSupport(2, nameof(Resources.DirectoryType))]
    [SmartEnumPartial(SmartEnumType.Base)]
    public class DirectoryTypeSE : ASSmartEnum<DirectoryTypeSE, short> {
        /// <summary>
        /// JsonIgnore keeps the delegate itself out of JSON even when fields are serialized; the
        /// FullCaption property carries its text.
        /// </summary>
        [JsonIgnore]
        public readonly Func<string> FullCaptionDelegate;
        public string FullCaption => FullCaptionDelegate();

        protected DirectoryTypeSE(string name, short value, Func<string> caption, Func<string> fullCaption = null) : base(name, value, caption) {
            // For example, Currency passes Curr and Currency, so Caption and FullCaption differ; a
            // call that omits fullCaption makes both read the same resource.
            FullCaptionDelegate = fullCaption == null ? caption : fullCaption;
        }
        /// <summary>
        /// These instances use constants declared further down. This works because const values are
        /// fixed at compile time, whereas a static readonly field read before its initialiser runs
        /// would still hold its default.
        /// </summary>
        public static readonly DirectoryTypeSE Bank = new DirectoryTypeSE(nameof(Bank), BankConst, () => Resources.Bank, () => Resources.Bank);
        public static readonly DirectoryTypeSE Currency = new DirectoryTypeSE(nameof(Currency), CurrencyConst, () => Resources.Curr, () => Resources.Currency);
        public static readonly DirectoryTypeSE RatesOfExchange = new DirectoryTypeSE(nameof(RatesOfExchange), RatesOfExchangeConst, () => Resources.ExchangeRate, () => Resources.ExchangeRate);
        public static readonly DirectoryTypeSE CPAClassifier = new DirectoryTypeSE(nameof(CPAClassifier), CPAClassifierConst, () => Resources.CPAClassification, () => Resources.CPAClassification);
        public static readonly DirectoryTypeSE Database = new DirectoryTypeSE(nameof(Database), DatabaseConst, () => Resources.Database, () => Resources.Database);
        public static readonly DirectoryTypeSE Users = new DirectoryTypeSE(nameof(Users), UsersConst, () => Resources.User, () => Resources.User);

        public const short BankConst = 231;
        public const short CurrencyConst = 232;
        public const short RatesOfExchangeConst = 233;
        public const short CPAClassifierConst = 234;
        public const short DatabaseConst = 235;
        public const short UsersConst = 236;
    }
}
