namespace QuataVik.SME.Common.SmartEnums {
    /// <summary>
    /// The codes "1" to "3" are compared as strings, so they must be stored exactly as written.
    /// </summary>
    [SmartEnumProviderSupport(1, nameof(Resources.CashLimits))]
    public class CashLimitsSE : ASSmartEnum<CashLimitsSE, string> {
        public CashLimitsSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
        /// <summary>
        /// Ծախսային գործառնությունների ենթակա միջոցներ: Ամբողջ գումարը՝ անկանխիկ
        /// </summary>
        public static readonly CashLimitsSE OnlyNonCash = new CashLimitsSE(nameof(OnlyNonCash), "1", () => Resources.WholeSummNonCash);
        /// <summary>
        /// Ծախսային գործառնությունների ենթակա միջոցներ: Կանխիկի սահմանափակմամբ
        /// </summary>
        public static readonly CashLimitsSE WithLimit = new CashLimitsSE(nameof(WithLimit), "2", () => Resources.CashLimitSumm);
        /// <summary>
        /// Ծախսային գործառնությունների ենթակա միջոցներ: Առանց սահմանափակման
        /// </summary>
        public static readonly CashLimitsSE WithoutLimit = new CashLimitsSE(nameof(WithoutLimit), "3", () => Resources.NoLimit);
    }
}
