/*
 * Json.NET converter that writes dates as year-month-day and reads them leniently from several
 * input shapes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
    public  class DateConverter : IsoDateTimeConverter
    {
        public DateConverter()
        {
            DateTimeFormat = "yyyy-MM-dd";
        }
        /// <summary>
        /// Tries each case in order: a value already read as a DateTime, an empty value (returns
        /// null), an invariant-culture parse, and finally the base converter.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.Value is DateTime) return (DateTime)reader.Value;
            var value = reader.Value?.ToString();

            if (string.IsNullOrEmpty(value))
                return null;

            string formattedValue = value;
            // For strings with an AM/PM marker, every T becomes a space, so a date joined by T to
            // a 12-hour time can still parse.
            if (value.Contains("AM") || value.Contains("PM"))
            {
                formattedValue = value.Replace("T", " ");
            }

            // NoCurrentDateDefault gives a time-only string the minimum date (year 1, January 1)
            // instead of today's date.
            if (DateTime.TryParse(formattedValue, System.Globalization.CultureInfo.InvariantCulture,
            System.Globalization.DateTimeStyles.AllowLeadingWhite |
            System.Globalization.DateTimeStyles.AllowTrailingWhite |
            System.Globalization.DateTimeStyles.AllowInnerWhite |
            System.Globalization.DateTimeStyles.NoCurrentDateDefault,
            out DateTime parsedDate))
            {
                return parsedDate;
            }
     
            // Reached only when TryParse fails. The base converter then parses the token against
            // its configured yyyy-MM-dd format.
            return base.ReadJson(reader, objectType, existingValue, serializer);
        }
    }
}
