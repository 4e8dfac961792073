/*
 * Customer record exchanged in synchronization requests, with camelCase JSON names. Integer fields
 * marked DefaultValueHandling.Ignore, such as dbInnerId and innerId, are left out of serialized
 * output when 0, and location is left out when null.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties
#pragma warning disable 1591

namespace QuataVik.Cloud.Client.SM
{
    public class Customer 
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("dbInnerId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore, DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        public int DBInnerId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("itId")]
        public int ITId { get; set; }

        [Newtonsoft.Json.JsonProperty("actorId")]
        public int ActorId { get; set; }

        [Newtonsoft.Json.JsonProperty("innerId", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
        public int InnerId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("code")]
        public string Code { get; set; }
    
        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }
    
        [Newtonsoft.Json.JsonProperty("taxCode")]
        public string TaxCode { get; set; }
    
        [Newtonsoft.Json.JsonProperty("businessAddress")]
        public string BusinessAddress { get; set; }
    
        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GeoLocation Location { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isClosed")]
        public bool IsClosed { get; set; }
    
        /// <summary>
        /// Unsigned 64-bit value read and written as the "ts" number;
        /// CustomersSynchronizationRequest.DBTS and CustomerSyncRow.TS use the same unsigned type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ts")]
        public ulong TS { get; set; }
    }
}
