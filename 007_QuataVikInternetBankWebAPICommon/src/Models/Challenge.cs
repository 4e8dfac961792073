/*
 * Carries a challenge string with its description, security provider, token serial, signature mode
 * and expected code length, both serialized by Json.NET and exposed to COM.
 */
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    /// <summary>
    /// AutoDual builds the COM interface from the public members in order, so adding or reordering
    /// members changes it for clients already bound to this Guid.
    /// </summary>
    [ComVisible(true)]
    [Guid("F5830566-7578-4017-B026-89C9C1C8F40A")]
    [ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
    public class Challenge
    {
        private string _Description;
        private string _Challenge;
        private string _SecurityProvider;
        private string _TokenSerial;
        private string _SignatureMode;
        private int _SecurityProviderCodeLength;

        public Challenge()
        {
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get => _Description; set => _Description = value; }
        /// <summary>
        /// Serialized under the JSON key "a", so readers must use that key; the property cannot be
        /// named Challenge because a member may not share its class's name.
        /// </summary>
        [JsonProperty(PropertyName = "a", NullValueHandling = NullValueHandling.Ignore)]
        public string ChallengeValue { get => _Challenge; set => _Challenge = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SecurityProvider { get => _SecurityProvider; set => _SecurityProvider = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TokenSerial { get => _TokenSerial; set => _TokenSerial = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SignatureMode { get => _SignatureMode; set => _SignatureMode = value; }
        public int SecurityProviderCodeLength { get => _SecurityProviderCodeLength; set => _SecurityProviderCodeLength = value; }
    }
}
