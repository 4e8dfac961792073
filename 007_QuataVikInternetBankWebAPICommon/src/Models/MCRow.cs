/*
 * Holds one row of an MC payment: utility code, type and name, a location code, the Abonent
 * fields, debt, amount and commission, plus a search result and special search values. It has no
 * logic. Serialization is steered only by the JsonProperty marks, which most members carry and
 * AbonentType, SearchResult and CommissionAmount do not.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class MCRow
    {
        // Fields
        private string _UtilityCode;
        private UtilityType _UtilityType;
        private string _UtilityName;
        private string _LocationCode;
        private string _AbonentCode;
        private string _AbonentID;
        private string _AbonentName;
        private string _AbonentAddress;
        private bool _AbonentType;
        private decimal _Debt;
        private decimal _Amount;
        private string _ComDetails;
        private string _Special;
        /// <summary>
        /// DebtDate is kept as text, so no date format is parsed or checked here.
        /// </summary>
        private string _DebtDate;
        private AbonentSearchResult _SearchResult;
        /// <summary>
        /// This list is null until assigned, and when null it is left out of JSON, while an empty
        /// list is still written.
        /// </summary>
        private List<UtilitySpecialSearchFieldValue> _UtilitySpecialSearchFields;
        private decimal _CommissionAmount;

        // Methods
        public MCRow()
            : base()
        {
        }

        /// <summary>
        /// The attribute applies to UtilityCode below despite the comment between them, so a null
        /// code is left out of JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        // Properties
        public string UtilityCode
        {
            get { return _UtilityCode; }
            set { _UtilityCode = value; }
        }

        /// <summary>
        /// UtilityType is an enum, a value type that cannot be null, so the null-ignore setting
        /// never drops it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public UtilityType UtilityType
        {
            get { return _UtilityType; }
            set { _UtilityType = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UtilityName
        {
            get { return _UtilityName; }
            set { _UtilityName = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LocationCode
        {
            get { return _LocationCode; }
            set { _LocationCode = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AbonentCode
        {
            get { return _AbonentCode; }
            set { _AbonentCode = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AbonentID
        {
            get { return _AbonentID; }
            set { _AbonentID = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AbonentName
        {
            get { return _AbonentName; }
            set { _AbonentName = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AbonentAddress
        {
            get { return _AbonentAddress; }
            set { _AbonentAddress = value; }
        }

        /// <summary>
        /// Carries no JsonProperty mark, and as a bool it reads false until a caller sets it.
        /// </summary>
        public bool AbonentType
        {
            get { return _AbonentType; }
            set { _AbonentType = value; }
        }

        /// <summary>
        /// Debt and Amount are decimals and can never be null, so the null rule never omits them,
        /// and a zero debt is not dropped by it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal Debt
        {
            get { return _Debt; }
            set { _Debt = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ComDetails
        {
            get { return _ComDetails; }
            set { _ComDetails = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Special
        {
            get { return _Special; }
            set { _Special = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DebtDate
        {
            get { return _DebtDate; }
            set { _DebtDate = value; }
        }

        /// <summary>
        /// Has no JsonProperty mark, so a null SearchResult follows the serializer's own null
        /// handling rather than being dropped by this property.
        /// </summary>
        public AbonentSearchResult SearchResult
        {
            get { return _SearchResult; }
            set { _SearchResult = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<UtilitySpecialSearchFieldValue> UtilitySpecialSearchFields
        {
            get { return _UtilitySpecialSearchFields; }
            set { _UtilitySpecialSearchFields = value; }
        }

        /// <summary>
        /// Also unmarked; it is a value type that reads 0 until set.
        /// </summary>
        public decimal CommissionAmount
        {
            get { return _CommissionAmount; }
            set { _CommissionAmount = value; }
        }
    }

}
