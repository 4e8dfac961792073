/*
 * Two CPA classification code types, each with a short caption and a separate full caption, both
 * read from Resources on every access.
 */
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.SmartEnums {
    [SmartEnumProviderSupport(2, nameof(Resources.CPAClassification))]
    public class CPACodesTypeSE : ASSmartEnum<CPACodesTypeSE, string> {
        [JsonIgnore]
        private readonly Func<string> fullCaptionDelegate;
        public string FullCaption => fullCaptionDelegate();
        /// <summary>
        /// No fallback is applied here, so a null full-caption delegate makes FullCaption throw
        /// when it is read.
        /// </summary>
        public CPACodesTypeSE(string name, string value, Func<string> caption, Func<string> fullCaptionDelegate) : base(name, value, caption) {
            this.fullCaptionDelegate = fullCaptionDelegate;
        }
        /// <summary>
        /// 1.ToString() yields "1", so CNFEA has the value "1" and CPA has "2".
        /// </summary>
        public static readonly CPACodesTypeSE CNFEA = new CPACodesTypeSE(nameof(CNFEA), 1.ToString(), () => Resources.CNFEA, () => Resources.ADGTClassification);
        public static readonly CPACodesTypeSE CPA = new CPACodesTypeSE(nameof(CPA), 2.ToString(), () => Resources.CPA, () => Resources.ADGGAAClassification);
    }
}
