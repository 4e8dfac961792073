/*
 * Groups a list of Suggestion items under one customer inner id; a null list is left out when
 * serialized.
 */
#pragma warning disable 108 // Suppresses the warnings about hiding inherited properties

namespace QuataVik.Cloud.Client.SM
{
    public class CustomerSuggestion 
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("customerInnerId")]
        public int CustomerInnerId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("suggestions", NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<Suggestion> Suggestions { get; set; }
    }
}
