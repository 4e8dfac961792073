using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Reflection;
using Ardalis.SmartEnum;
using Ardalis.SmartEnum.SystemTextJson;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common.Extensions;
using System;

namespace QuataVik.SME.Common
{
    /// <summary>
    /// A custom JSON converter for serializing and deserializing <see cref="DateOnly"/> values
    /// using the format "yyyy-MM-dd".
    /// </summary>
    public class OnlyDateConverter : JsonConverter<DateOnly>
    {
        /// <summary>
        /// Reads a string and converts it to a <see cref="DateOnly"/> instance.
        /// </summary>
        public override DateOnly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Input must be exactly four-digit year, two-digit month and day with hyphens; a JSON
            // null or any other shape makes ParseExact throw instead of yielding a default date.
            return DateOnly.ParseExact(reader.GetString(), "yyyy'-'MM'-'dd", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
        }

        /// <summary>
        /// Writes a <see cref="DateOnly"/> value as a JSON string in the format "yyyy-MM-dd".
        /// </summary>
        public override void Write(Utf8JsonWriter writer, DateOnly value, JsonSerializerOptions options)
        {
            // The quoted hyphens keep the separator literal, so output is always like 2024-03-05
            // whatever the current culture's date separator is.
            writer.WriteStringValue(value.ToString("yyyy'-'MM'-'dd"));
        }
    }

    /// <summary>
    /// A custom JSON converter for serializing and deserializing nullable <see cref="DateOnly"/> values
    /// using the format "yyyy-MM-dd". If the JSON string is null or empty, the value is treated as null.
    /// </summary>
    public class OnlyDateNullableConverter : JsonConverter<DateOnly?>
    {
        /// <summary>
        /// Reads a string and converts it to a <see cref="DateOnly"/> instance, or null if the string is empty.
        /// </summary>
        public override DateOnly? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            string dateValue = reader.GetString();
            // Both JSON null and an empty string become a null date, so "" round-trips as null
            // rather than failing to parse.
            if (string.IsNullOrEmpty(dateValue))
                return null;

            return DateOnly.ParseExact(dateValue, "yyyy'-'MM'-'dd", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None);
        }

        /// <summary>
        /// Writes a nullable <see cref="DateOnly"/> value as a JSON string in the format "yyyy-MM-dd", or as JSON null if the value is null.
        /// </summary>
        public override void Write(Utf8JsonWriter writer, DateOnly? value, JsonSerializerOptions options)
        {
            if (value.HasValue)
            {
                writer.WriteStringValue(value.Value.ToString("yyyy'-'MM'-'dd"));
            }
            else
            {
                writer.WriteNullValue();
            }
        }
    }

    /// <summary>
    /// Provides a centralized factory for creating and configuring <see cref="JsonSerializerOptions"/>
    /// tailored for QuataVik applications. Supports custom converters for dates and smart enums.
    /// </summary>
    public static class JsonSerializerFactory
    {
        /// <summary>
        /// Static constructor. Initializes <see cref="JsonOptions"/> with default settings.
        /// </summary>
        static JsonSerializerFactory()
        {
            JsonOptions = new JsonSerializerOptions();
            FillJsonOptions(JsonOptions);
        }

        /// <summary>
        /// Gets the default <see cref="JsonSerializerOptions"/> used across the application.
        /// </summary>
        public static JsonSerializerOptions JsonOptions { get; private set; }

        /// <summary>
        /// Creates a new instance of <see cref="JsonSerializerOptions"/> with the same configuration
        /// as <see cref="JsonOptions"/>. Useful when you need a separate instance to avoid unintended reuse.
        /// </summary>
        /// <returns>A new <see cref="JsonSerializerOptions"/> instance with default settings.</returns>
        public static JsonSerializerOptions CloneJsonOptions()
        {
            // Each call builds a fresh instance so callers can add converters without changing the
            // shared JsonOptions.
            var options = new JsonSerializerOptions();
            FillJsonOptions(options);
            return options;
        }

        /// <summary>
        /// Configures a <see cref="JsonSerializerOptions"/> instance with QuataVik default settings:
        /// <list type="bullet">
        /// <item><description>Uses relaxed JSON escaping to avoid unnecessary character escapes.</description></item>
        /// <item><description>Ignores null values when writing.</description></item>
        /// <item><description>Enables case-insensitive property name matching.</description></item>
        /// <item><description>Registers a custom converter factory for smart enums.</description></item>
        /// </list>
        /// </summary>
        /// <param name="options">The <see cref="JsonSerializerOptions"/> instance to configure.</param>
        public static void FillJsonOptions(JsonSerializerOptions options)
        {
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            // Null properties are omitted on write, so readers must treat a missing property and a
            // null one the same.
            options.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
            options.PropertyNameCaseInsensitive = true;

            // Custom converters
            options.Converters.Add(new SmartEnumConverterFactory());
        }
    }

    /// <summary>
    /// A flexible JSON converter for dynamic object properties, typically used in dictionaries
    /// like <see cref="System.Collections.Generic.Dictionary{string, object}"/>.
    /// Handles common JSON types including strings, numbers, booleans, null, and fallbacks for complex types.
    /// </summary>
    public class ObjectConverter : JsonConverter<object?>
    {
        /// <summary>
        /// Reads a JSON token and converts it into a .NET object (string, DateOnly, decimal, bool, null, or JsonElement).
        /// </summary>
        public override object? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return reader.TokenType switch
            {
                JsonTokenType.String => ParseString(reader.GetString()),
                JsonTokenType.Number => reader.TryGetInt32(out int n) ? n : reader.GetDecimal(),
                JsonTokenType.True => true,
                JsonTokenType.False => false,
                JsonTokenType.Null => null,
                _ => JsonDocument.ParseValue(ref reader).RootElement.Clone() // Preserve arrays/objects
            };
        }

        /// <summary>
        /// Returns a <see cref="DateOnly"/> if the string is a "yyyy-MM-dd" date; otherwise the string itself.
        /// </summary>
        private static object? ParseString(string? value)
        {
            // Any string that happens to match yyyy-MM-dd turns into a DateOnly, so text such as
            // "2024-01-31" is never kept as a string. This overload uses the current culture,
            // unlike the invariant parse in the date converters.
            if (DateOnly.TryParseExact(value, "yyyy-MM-dd", out DateOnly date))
                return date;
            return value;
        }

        /// <summary>
        /// Writes a .NET object back to JSON.
        /// </summary>
        /// <param name="writer">The JSON writer.</param>
        /// <param name="value">The object to serialize.</param>
        /// <param name="options">Options controlling serialization behavior.</param>
        public override void Write(Utf8JsonWriter writer, object? value, JsonSerializerOptions options)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            switch (value)
            {
                case int i:
                    writer.WriteNumberValue(i);
                    break;
                case decimal d:
                    writer.WriteNumberValue(d);
                    break;
                case bool b:
                    writer.WriteBooleanValue(b);
                    break;
                case string s:
                    writer.WriteStringValue(s);
                    break;
                case DateOnly date:
                    // Written in the same shape ParseString recognises, so a DateOnly survives a
                    // write and read cycle.
                    writer.WriteStringValue(date.ToString("yyyy-MM-dd"));
                    break;
                default:
                    // Other types go through the serializer with their runtime type; calling it
                    // for object would come straight back to this converter.
                    JsonSerializer.Serialize(writer, value, value.GetType(), options);
                    break;
            }
        }
    }

    /// <summary>
    /// A custom value converter for SmartEnum types that ensures proper binding
    /// when converting between JSON and strongly-typed enums.
    /// </summary>
    /// <typeparam name="TEnum">The SmartEnum type.</typeparam>
    /// <typeparam name="TValue">The underlying value type.</typeparam>
    public class ASSmartEnumValueConverter<TEnum, TValue> : SmartEnumValueConverter<TEnum, TValue>
        where TEnum : SmartEnum<TEnum, TValue>
        where TValue : notnull, IEquatable<TValue>, IComparable<TValue>, IConvertible
    {
        /// <summary>
        /// Writes the enum value to the JSON output.
        /// </summary>
        /// <param name="writer">The Utf8JsonWriter used for writing JSON data.</param>
        /// <param name="value">The enum value to write.</param>
        /// <param name="options">Options controlling serialization behavior.</param>
        public override void Write(Utf8JsonWriter writer, TEnum value, JsonSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // byte, sbyte and ushort values are written directly as JSON numbers here; every other
            // value type goes to the base converter.
            if (typeof(TValue) == typeof(byte))
            {
                // Boxing through object is needed because a generic TValue cannot be cast straight
                // to byte.
                writer.WriteNumberValue((byte)(object)value.Value);
                return;
            }
            if (typeof(TValue) == typeof(sbyte))
            {
                writer.WriteNumberValue((sbyte)(object)value.Value);
                return;
            }
            if (typeof(TValue) == typeof(ushort))
            {
                writer.WriteNumberValue((ushort)(object)value.Value);
                return;
            }

            base.Write(writer, value, options);
        }
    }

    /// <summary>
    /// Factory for creating JSON converters for SmartEnum types.
    /// Supports both name-based and value-based serialization modes.
    /// </summary>
    public class SmartEnumConverterFactory : JsonConverterFactory
    {
        /// <summary>
        /// Determines whether the factory can create a converter for the specified type.
        /// </summary>
        /// <param name="typeToConvert">The type to check.</param>
        /// <returns>True if the type is a descendant of SmartEnum and can be converted; otherwise false.</returns>
        public override bool CanConvert(Type typeToConvert)
        {
            // Any type inheriting from a closed SmartEnum<,> at any depth is claimed by this
            // factory.
            return typeToConvert.IsDescendantOfGenericType(typeof(SmartEnum<,>));
        }

        /// <summary>
        /// Creates a JsonConverter for the specified SmartEnum type based on the SmartEnumConverter attribute.
        /// </summary>
        /// <param name="typeToConvert">The type to convert.</param>
        /// <param name="options">JSON serializer options.</param>
        /// <returns>A JsonConverter instance configured for the SmartEnum type.</returns>
        public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
        {
            // Without the attribute the enum is written by value; only an explicit non-Value mode
            // switches to name-based conversion.
            var converterAttribute = (SmartEnumConverterAttribute)Attribute.GetCustomAttribute(typeToConvert, typeof(SmartEnumConverterAttribute)) ; // attribute usage SmartEnumConverter(SmartEnumConverterMode)
            // Determine the underlying value type (TValue) of the SmartEnum
            Type? valueType = null;
            Type? baseType = typeToConvert.BaseType;

            // The walk goes up the base chain because the enum may derive from SmartEnum<,>
            // through intermediate classes; TValue is taken from the first match.
            while (baseType != null)
            {
                if (baseType.IsGenericType && baseType.GetGenericTypeDefinition() == typeof(SmartEnum<,>))
                {
                    var genericArgs = baseType.GetGenericArguments();
                    valueType = genericArgs[1]; // Second type param is TValue (e.g., string, int)
                    break;
                }
                baseType = baseType.BaseType;
            }

            Type converterType;
            if (converterAttribute == null || converterAttribute.Mode.Equals(SmartEnumConverterMode.Value))
                converterType = typeof(ASSmartEnumValueConverter<,>).MakeGenericType(typeToConvert, valueType);
            else
                converterType = typeof(SmartEnumNameConverter<,>).MakeGenericType(typeToConvert, valueType);
            // The converter type is closed over the concrete enum and its value type, so each enum
            // type gets its own converter instance.
            return (JsonConverter)Activator.CreateInstance(converterType)!;
        }
    }
}
