/*
 * Request carrying a list of Customer entities with an optional unsigned "dbts" value; a null
 * entities list is left out when serialized.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class CustomersSynchronizationRequest 
    {
        [Newtonsoft.Json.JsonProperty("dbts")]
        public ulong? DBTS { get; set; }
    
        [Newtonsoft.Json.JsonProperty("entities", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<Customer> Entities { get; set; }
    }
}
