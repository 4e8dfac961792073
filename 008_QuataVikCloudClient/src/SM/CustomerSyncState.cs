/*
 * Both fields are nullable; when null they are left out of output written with RESTClient's shared
 * settings.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class CustomerSyncState 
    {
        [Newtonsoft.Json.JsonProperty("timeSpan")]
        public System.TimeSpan? TimeSpan { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ts")]
        public ulong? TS { get; set; }
    }
}
