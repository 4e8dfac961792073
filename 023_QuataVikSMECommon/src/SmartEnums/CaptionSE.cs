namespace QuataVik.SME.Common.SmartEnums {
    /// <summary>
    /// ՄՀ-ի ստուգման անվանումների տեսակը
    /// </summary>
    [SmartEnumProviderSupport(1, nameof(Resources.ASECRCheckNamesHeader))]
    public class CaptionSE : ASSmartEnum<CaptionSE, string> {
        /// <summary>
        /// The constructor is private, so ItemCaption and ItemFullCaption are the only instances.
        /// </summary>
        private CaptionSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
        /// <summary>
        /// Անվանումների տեսակ: Անվանում
        /// </summary>
        public static readonly CaptionSE ItemCaption = new CaptionSE(nameof(ItemCaption), "1", () => Resources.Name);
        /// <summary>
        /// Անվանումների տեսակ: Ամբողջական անվանում
        /// </summary>
        public static readonly CaptionSE ItemFullCaption = new CaptionSE(nameof(ItemFullCaption), "2", () => Resources.FullCaption);
    }
}
