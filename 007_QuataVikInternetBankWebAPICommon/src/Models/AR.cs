/*
 * Extends AttachedCardPayment with three optional strings: a tax code, a social card and an
 * account. Each is stored as given and is left out of JSON when null, and the nullable annotations
 * mark null as an expected value.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AR : AttachedCardPayment
    {
        string? _TaxCode;
        string? _SocialCard;
        string? _Account;

        public AR() : base() { }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? TaxCode
        {
            get => _TaxCode;
            set => _TaxCode = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? SocialCard
        {
            get => _SocialCard;
            set => _SocialCard = value;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string? Account
        {
            get => _Account;
            set => _Account = value;
        }
    }
}
