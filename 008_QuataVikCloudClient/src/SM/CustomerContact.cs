/*
 * Holds one customer's contact details; each property is bound by Newtonsoft.Json to the camelCase
 * key named in its attribute.
 */
using Newtonsoft.Json;

namespace QuataVik.Cloud.Client.SM
{
    public class CustomerContact
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("phoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("mailAddress")]
        public string MailAddress { get; set; }

        [JsonProperty("isAvailableOnline")]
        public bool IsAvailableOnline { get; set; }

        /// <summary>
        /// Nullable, so a missing or null JSON value leaves it null rather than zero.
        /// </summary>
        [JsonProperty("notificationTypes")]
        public int? NotificationTypes { get; set; }
    }
}
