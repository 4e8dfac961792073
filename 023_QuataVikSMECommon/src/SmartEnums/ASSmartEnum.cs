/*
 * Extends the Ardalis SmartEnum with a caption delegate. Caption calls that delegate on every
 * read, so the resource text is fetched when it is read, not when the static instance is built.
 */
using System.Text.Json.Serialization;

namespace QuataVik.SME.Common.SmartEnums {
    public abstract class ASSmartEnum<TEnum, TValue> : Ardalis.SmartEnum.SmartEnum<TEnum, TValue>
        where TEnum : ASSmartEnum<TEnum, TValue>
        where TValue : IEquatable<TValue>, IComparable<TValue> {

        [JsonIgnore]
        public readonly Func<string> CaptionDelegate;

        public string Caption => CaptionDelegate();

        protected ASSmartEnum(string name, TValue value, Func<string> captionDelegate) : base(name, value) {
            CaptionDelegate = captionDelegate;
        }
        protected ASSmartEnum(string name, TValue value) : base(name, value) {
            // Without a caption, Caption returns an empty string rather than failing on a null
            // delegate.
            CaptionDelegate = () => string.Empty;
        }
    }
}
