using System.IO;
using System.Net;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;

namespace QuataVik.InternetBank.APIClient.Core
{
    /// <summary>
    /// Plugs one Newtonsoft JsonSerializer into RestSharp for both request bodies and responses.
    /// All settings come from the injected serializer.
    /// </summary>
    public class NewtonsoftJsonSerializer : ISerializer, IDeserializer
    {
        private readonly JsonSerializer serializer;

        /// <summary>
        /// Default below builds a new instance on every read and leaves null properties out of the
        /// output.
        /// </summary>
        public NewtonsoftJsonSerializer(JsonSerializer serializer)
        {
            this.serializer = serializer;
        }

        /**
        * Default serializer
        */
        public static NewtonsoftJsonSerializer Default =>
            new NewtonsoftJsonSerializer(new JsonSerializer()
            {
                NullValueHandling = NullValueHandling.Ignore
            });

        /**
        * Serialize the object as JSON
        * @param obj Object to serialize
        * @return JSON string
        */
        public string Serialize(object obj)
        {
            using (var stringWriter = new StringWriter())
            using (var jsonTextWriter = new JsonTextWriter(stringWriter))
            {
                serializer.Serialize(jsonTextWriter, obj);
                return stringWriter.ToString();
            }
        }

        /**
        * Deserialize the JSON string into a proper object
        * @param response HTTP response
        * @param <T> Object type
        * @return Object representation of the JSON string
        */
        public T Deserialize<T>(IRestResponse response)
        {
            // Only 200 OK is parsed. Any other status, including other 2xx codes, returns
            // default(T): null for reference types, 0 or false for value types.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                using (var stringReader = new System.IO.StringReader(response.Content))
                using (var jsonTextReader = new JsonTextReader(stringReader))
                {
                    return serializer.Deserialize<T>(jsonTextReader);
                }
            }

            return default(T);
        }

        /**
        * Unused for JSON Serialization
        */
        public string DateFormat { get; set; }

        /**
        * Unused for JSON Serialization
        */
        public string RootElement { get; set; }

        /**
        * Unused for JSON Serialization
        */
        public string Namespace { get; set; }

        /**
        * Content type for serialized content
        */
        public string ContentType
        {
            get { return "application/json"; }
            // Assigned values are ignored, so this always reads application/json.
            set { }
        }
    }
}
