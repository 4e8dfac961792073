/*
 * Json.NET converter that reads and writes date-times as year-month-day plus a 24-hour time with
 * no leading hour zero, for example 9:05 or 14:05.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class DateTimeConverter : IsoDateTimeConverter
    {
        public DateTimeConverter()
        {
            DateTimeFormat = "yyyy-MM-dd H:mm";
        }

    }
}
