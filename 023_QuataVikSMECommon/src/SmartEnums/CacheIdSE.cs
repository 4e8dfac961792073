namespace QuataVik.SME.Common.SmartEnums {
    /// <summary>
    /// Each instance takes a short cache identifier, and no two instances may share a number.
    /// </summary>
    [SmartEnumPartial(SmartEnumType.Base)]
    public class CacheIdSE : ASSmartEnum<CacheIdSE, short> {
        public CacheIdSE(string name, short value, Func<string> caption) : base(name, value, caption) { }
        /// <summary>
        /// Currencies takes its number from DataProviderTypeSE.CurrenciesConst (2), so the cache id
        /// follows the provider constant if that changes. Its value must stay apart from the
        /// literals below.
        /// </summary>
        public static readonly CacheIdSE Currencies = new CacheIdSE(nameof(Currencies), DataProviderTypeSE.CurrenciesConst, () => Resources.Currency);
        public static readonly CacheIdSE Parameters = new CacheIdSE(nameof(Parameters), 4, () => Resources.Parameter);
        public static readonly CacheIdSE UserParameters = new CacheIdSE(nameof(UserParameters), 5, () => Resources.UserParameter);
        public static readonly CacheIdSE Templates = new CacheIdSE(nameof(Templates), 7, () => Resources.PrintTemplate);
        public static readonly CacheIdSE Users = new CacheIdSE(nameof(Users), 8, () => Resources.User);
        public static readonly CacheIdSE UserAccess = new CacheIdSE(nameof(UserAccess), 9, () => Resources.UserAccess);
        public static readonly CacheIdSE Tree = new CacheIdSE(nameof(Tree), 10, () => Resources.TreeDef);
        /// <summary>
        /// Banks and the entries after it begin at 108, well above the low numbers used by the
        /// first entries.
        /// </summary>
        public static readonly CacheIdSE Banks = new CacheIdSE(nameof(Banks), 108, () => Resources.Bank);
        public static readonly CacheIdSE CPAClassifiers = new CacheIdSE(nameof(CPAClassifiers), 109, () => Resources.CPAClassification);
        /// <summary>
        /// cacheId to be used only in API cache for api controller.
        /// </summary>
        public static readonly CacheIdSE SystemConfig = new CacheIdSE(nameof(SystemConfig), 200, () => nameof(SystemConfig));

        /// <summary>
        /// cacheId for string resources. Isn't used in API, because we don't have resource controller for API.
        /// </summary>
        public static readonly CacheIdSE StringResources = new CacheIdSE(nameof(StringResources), 110, () => nameof(StringResources));

        /// <summary>
        /// cacheId for document extensions. Isn't used in API, because we don't have content controller for API.
        /// </summary>
        public static readonly CacheIdSE DocumentExtensions = new CacheIdSE(nameof(DocumentExtensions), 111, () => nameof(DocumentExtensions));
        /// <summary>
        /// Keep the numbers unique. SystemConfig uses 200, while this entry continues the 110 to
        /// 112 run.
        /// </summary>
        public static readonly CacheIdSE CurrentExchangeRates = new CacheIdSE(nameof(CurrentExchangeRates), 112, () => Resources.ExchangeRates);
    }
}
