/*
 * JSON converters for the tax service models. TimeZoneConverter writes dates as ISO 8601 text with
 * the local zone offset and reads them back as local time. TimeZoneNullableConverter adds the null
 * and empty cases and passes every other value to a shared TimeZoneConverter. StringConverter
 * accepts numbers and booleans where the model has a string. DiscountConverter accepts a number or
 * numeric text and always writes a number.
 */
using System.Buffers;
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace QuataVik.TaxService.Models
{
    /// <summary>
    /// Dates travel as ISO 8601 text with the zone offset; a read date is turned into local time.
    /// </summary>
    public class TimeZoneConverter : JsonConverter<DateTime>
    {
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // RoundtripKind keeps the zone the text gives. A trailing Z yields Utc, which is
            // shifted to local time. Text with an offset yields Local, for which ToLocalTime
            // changes nothing. Text without a zone stays Unspecified and is returned unchanged.
            var date = DateTime.Parse(reader.GetString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return date.Kind == DateTimeKind.Unspecified ? date : date.ToLocalTime();
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            var local = value.Kind == DateTimeKind.Utc ? value.ToLocalTime() : value;
            // Utc values are shifted first. Local and Unspecified values are written as they are,
            // with "zzz" adding the machine's offset. For example, 14:30:05.12 on a machine at
            // +04:00 is written with the time part 14:30:05.120+04:00.
            writer.WriteStringValue(local.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture) + local.ToString("zzz", CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// As TimeZoneConverter, with null and empty text read as no date.
    /// </summary>
    public class TimeZoneNullableConverter : JsonConverter<DateTime?>
    {
        /// <summary>
        /// One stateless instance is shared by every read and write.
        /// </summary>
        private static readonly TimeZoneConverter date = new TimeZoneConverter();

        public override DateTime? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // A JSON null or an empty string gives null before any parsing.
            if (reader.TokenType == JsonTokenType.Null || string.IsNullOrEmpty(reader.GetString()))
            {
                return null;
            }
            return date.Read(ref reader, typeof(DateTime), options);
        }

        public override void Write(Utf8JsonWriter writer, DateTime? value, JsonSerializerOptions options)
        {
            if (value.HasValue)
            {
                date.Write(writer, value.Value, options);
            }
            else
            {
                writer.WriteNullValue();
            }
        }
    }

    /// <summary>
    /// Reads a number or a boolean where the model has a string, as its JSON text.
    /// </summary>
    public class StringConverter : JsonConverter<string>
    {
        public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // A number is returned as its raw JSON text, so 12.50 becomes "12.50", not a
            // normalised form. The value sequence is used when the token spans several buffer
            // segments.
            return reader.TokenType switch
            {
                JsonTokenType.String => reader.GetString(),
                JsonTokenType.Number => Encoding.UTF8.GetString(reader.HasValueSequence ? reader.ValueSequence.ToArray() : reader.ValueSpan.ToArray()),
                JsonTokenType.True => "true",
                JsonTokenType.False => "false",
                _ => null
            };
        }

        public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value);
        }
    }

    /// <summary>
    /// A discount is read from a number or from numeric text, and written as a number.
    /// </summary>
    public class DiscountConverter : JsonConverter<decimal?>
    {
        public override decimal? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Both 12.5 and "12.5" read as 12.5. NumberStyles.Number with the invariant culture
            // also accepts a thousands comma, so "1,250.5" reads as 1250.5. Null and blank text
            // give null.
            if (reader.TokenType == JsonTokenType.Number)
            {
                return reader.GetDecimal();
            }
            if (reader.TokenType == JsonTokenType.String && !string.IsNullOrWhiteSpace(reader.GetString()))
            {
                return decimal.Parse(reader.GetString(), NumberStyles.Number, CultureInfo.InvariantCulture);
            }
            return null;
        }

        public override void Write(Utf8JsonWriter writer, decimal? value, JsonSerializerOptions options)
        {
            if (value.HasValue)
            {
                // A discount read from text is written back as a JSON number.
                writer.WriteNumberValue(value.Value);
            }
            else
            {
                writer.WriteNullValue();
            }
        }
    }
}
