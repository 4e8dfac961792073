/*
 * Extends AccountPayment with Abonent data (location, code, id, name, address, debt, type),
 * details, a special value and a list of extra search fields, held in unvalidated get/set
 * properties. Most properties are marked to be left out of Json.NET output when null, so a partly
 * filled instance yields a compact payload.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CP : AccountPayment
    {
        private string _LocationCode;
        private string _AbonentCode;
        private string _AbonentID;
        private string _AbonentName;
        private string _AbonentAddress;
        private decimal _Debt;
        private bool _AbonentType;
        private string _ComDetails;
        private string _Special;
        private List<UtilitySpecialSearchFieldValue> _UtilitySpecialSearchFields;

        public CP()
        {
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LocationCode { get => _LocationCode; set => _LocationCode = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AbonentCode { get => _AbonentCode; set => _AbonentCode = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AbonentID { get => _AbonentID; set => _AbonentID = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AbonentName { get => _AbonentName; set => _AbonentName = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AbonentAddress { get => _AbonentAddress; set => _AbonentAddress = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal Debt { get => _Debt; set => _Debt = value; }
        /// <summary>
        /// AbonentType has no JsonProperty attribute and, being a bool, is always written: false
        /// when never set.
        /// </summary>
        public bool AbonentType { get => _AbonentType; set => _AbonentType = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ComDetails { get => _ComDetails; set => _ComDetails = value; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Special { get => _Special; set => _Special = value; }
        /// <summary>
        /// Only a null list is omitted; an empty list is still serialized as an empty JSON array,
        /// and the setter keeps the caller's list reference rather than copying it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<UtilitySpecialSearchFieldValue> UtilitySpecialSearchFields { get => _UtilitySpecialSearchFields; set => _UtilitySpecialSearchFields = value; }
    }
}
