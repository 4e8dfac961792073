/*
 * Builds one shared System.Text.Json options instance with relaxed escaping, null properties
 * omitted on write and case-insensitive property names on read.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Core.AddIn
{
    public static class JsonSerializerFactory
    {
        static JsonSerializerFactory()
        {
            JsonOptions = new JsonSerializerOptions();
            FillJsonOptions(JsonOptions);
        }

        public static JsonSerializerOptions JsonOptions { get; private set; }

        /// <summary>
        /// Gives callers a separate instance they can change without affecting JsonOptions, which
        /// cannot be modified once it has been used to serialize.
        /// </summary>
        public static JsonSerializerOptions CloneJsonOptions()
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            FillJsonOptions(options);
            return options;
        }

        public static void FillJsonOptions(JsonSerializerOptions options)
        {
            // Leaves characters such as non-ASCII letters and HTML-sensitive symbols unescaped in
            // the output.
            options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
            options.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
            options.PropertyNameCaseInsensitive = true;
        }
    }
}
