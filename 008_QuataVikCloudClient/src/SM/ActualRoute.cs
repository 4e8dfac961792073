/*
 * JSON shape of a dated entry tying a customer to a geographic location, with camelCase names
 * fixed by attributes; the location is left out of serialized output when null.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties
#pragma warning disable 1591

namespace QuataVik.Cloud.Client.SM
{
    public class ActualRoute 
    {
        [Newtonsoft.Json.JsonProperty("date")]
        public System.DateTime Date { get; set; }
    
        [Newtonsoft.Json.JsonProperty("customerId")]
        public int CustomerId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GeoLocation Location { get; set; }
    
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }
    
        /// <summary>
        /// Serialized as "dbInnerId", not under the C# name DBId.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("dbInnerId")]
        public int DBId { get; set; }
    }
}
