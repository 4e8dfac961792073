/*
 * Marks a property for printing with a caption resource id, an optional object type and a decimal
 * precision. At most one is allowed per property, and it is not inherited by overriding
 * properties.
 */
using QuataVik.SME.Common;

namespace QuataVik.SME.Common.Printing
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class PrintDataMemberAttribute : Attribute
    {
        public string CaptionResourceId { get; }
        public Type? ObjectType { get; }
        public DecimalPrecisionType DecimalPrecisionType { get; set; }

        public PrintDataMemberAttribute()
        {

        }

        public PrintDataMemberAttribute(string captionResourceId)
        {
            CaptionResourceId = captionResourceId;
        }

        /// <summary>
        /// A call with only a caption id binds to the one-argument constructor, not this one.
        /// DecimalPrecisionType then stays at the enum's default value rather than TwoDigits.
        /// </summary>
        public PrintDataMemberAttribute(string captionResourceId, DecimalPrecisionType decimalPrecisionType = DecimalPrecisionType.TwoDigits)
        {
            CaptionResourceId = captionResourceId;
            DecimalPrecisionType = decimalPrecisionType;
        }

        public PrintDataMemberAttribute(string captionResourceId, Type objectType)
        {
            CaptionResourceId = captionResourceId;
            ObjectType = objectType;
        }
    }
}
