/*
 * Pairs a customer id with its unsigned "ts" value, the same type as Customer.TS.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class CustomerSyncRow 
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ts")]
        public ulong TS { get; set; }
    }
}
