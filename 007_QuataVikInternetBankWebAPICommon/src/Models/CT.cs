/*
 * Extends AccountPayment with one receiver contact string, which Json.NET leaves out of the output
 * when it is null.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CT : AccountPayment
    {
        private string _ReceiverContactData;

        public CT()
        {
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiverContactData { get => _ReceiverContactData; set => _ReceiverContactData = value; }
    }
}
