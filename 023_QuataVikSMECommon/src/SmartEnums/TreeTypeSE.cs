/*
 * Base part of a partial, string-valued smart enum for tree types that adds a full caption. When
 * no full caption delegate is given it falls back to the caption delegate, and FullCaption calls
 * it on every read.
 */
using Ardalis.SmartEnum;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.SmartEnums
{
    [SmartEnumProviderSupport(8, "TreeDefs")]
    [SmartEnumPartial(SmartEnumType.Base)]
    public partial class TreeTypeSE
        : ASSmartEnum<TreeTypeSE, string>
    {
        [JsonIgnore]
        public readonly Func<string> fullCaptionDelegate;

        public string FullCaption => fullCaptionDelegate();

        protected TreeTypeSE(string name, string value, Func<string> caption, Func<string>? fullCaption = null) : base(name, value, caption)
        {
            this.fullCaptionDelegate = fullCaption ?? caption;
        }
    }
}
