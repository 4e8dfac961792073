/*
 * Converts a boxed value to T. Null gives default(T). For a TimeSpan or nullable TimeSpan target,
 * the value's text is parsed with TimeSpan.TryParse, and a failed parse throws ArgumentException.
 * Any other target goes through Convert.ChangeType to the underlying non-nullable type, and a
 * failure there becomes InvalidTemplateException carrying both types and the original message.
 */
using System;
using Quatavik.PrintTemplates2.Resources;

namespace Quatavik.PrintTemplates2.Helper
{
    static class ConverterHelper
    {
        public static T ToGeneric<T>(this object value)
        {
            if (value is null) { return default(T); }

            var type = typeof(T);
            var actualType = Nullable.GetUnderlyingType(type) ?? type;

            if (actualType == typeof(TimeSpan))
            {
                if (TimeSpan.TryParse(value.ToString(), out var timeSpan))
                {
                    return (T)(object)timeSpan;
                }

                throw new ArgumentException(Resource.UnableToCastTimeSpan);
            }
            try
            {
                var convertedValue = (T)Convert.ChangeType(value, actualType);

                return convertedValue;
            }
            catch (Exception ex)
            {
                throw new QuataVik.PrintTemplates.InvalidTemplateException(
                    string.Format(Resource.InvalidConvertValue, value.GetType(), actualType, ex.Message));
            }
        }
    }
}
