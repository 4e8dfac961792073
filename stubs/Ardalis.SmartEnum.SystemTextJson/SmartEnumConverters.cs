// Stand-in for the Ardalis.SmartEnum.SystemTextJson package (not served by NuGet here): the two
// System.Text.Json converters QuataVik.SME.Common derives from or names, written from its calls.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Ardalis.SmartEnum.SystemTextJson
{
    /// <summary>Writes a smart enum as its value and reads it back by value.</summary>
    public class SmartEnumValueConverter<TEnum, TValue> : JsonConverter<TEnum>
        where TEnum : SmartEnum<TEnum, TValue>
        where TValue : IEquatable<TValue>, IComparable<TValue>
    {
        public override TEnum Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var value = JsonSerializer.Deserialize<TValue>(ref reader, options);
            if (!SmartEnum<TEnum, TValue>.TryFromValue(value, out var result))
                throw new JsonException($"Error converting value '{value}' to a smart enum '{typeof(TEnum).Name}'.");
            return result;
        }

        public override void Write(Utf8JsonWriter writer, TEnum value, JsonSerializerOptions options)
        {
            JsonSerializer.Serialize(writer, value.Value, options);
        }
    }

    /// <summary>Writes a smart enum as its name and reads it back by name.</summary>
    public class SmartEnumNameConverter<TEnum, TValue> : JsonConverter<TEnum>
        where TEnum : SmartEnum<TEnum, TValue>
        where TValue : IEquatable<TValue>, IComparable<TValue>
    {
        public override TEnum Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var name = reader.GetString();
            if (!SmartEnum<TEnum, TValue>.TryFromName(name, out var result))
                throw new JsonException($"Error converting value '{name}' to a smart enum '{typeof(TEnum).Name}'.");
            return result;
        }

        public override void Write(Utf8JsonWriter writer, TEnum value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.Name);
        }
    }
}
