/*
 * Describes one credit contract for the API: identifiers and display texts, currency, dates,
 * amounts, relation type, debt details and links. Values are only stored, never computed or
 * checked here, so the caller fills every field. Newtonsoft.Json shapes the output through
 * per-property attributes: dates go through DateConverter, and several optional values are left
 * out when null.
 */
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class Credit
    {
        public Credit() { }

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _ContractNo;
        public string ContractNo
        {
            get { return _ContractNo; }
            set { _ContractNo = value; }
        }

        /// <summary>
        /// DisplayContract is a separate field and nothing derives it from ContractNo, so each must
        /// be set on its own.
        /// </summary>
        private string _DisplayContract;
        public string DisplayContract
        {
            get { return _DisplayContract; }
            set { _DisplayContract = value; }
        }

        private string _CreditCode;
        public string CreditCode
        {
            get { return _CreditCode; }
            set { _CreditCode = value; }
        }

        private string _Category;
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        private string _DisplayCategory;
        public string DisplayCategory
        {
            get { return _DisplayCategory; }
            set { _DisplayCategory = value; }
        }

        private string _Currency;
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private DateTime _OriginalDate;
        /// <summary>
        /// The DateTime is written through DateConverter instead of the default format. Since
        /// DateTime cannot be null, an unset value stays DateTime.MinValue and is still written.
        /// </summary>
        [JsonConverter(typeof(DateConverter))]
        public DateTime OriginalDate
        {
            get { return _OriginalDate; }
            set { _OriginalDate = value; }
        }

        private DateTime _MaturityDate;
        [JsonConverter(typeof(DateConverter))]
        public DateTime MaturityDate
        {
            get { return _MaturityDate; }
            set { _MaturityDate = value; }
        }

        private decimal _OriginalPrincipal;
        public decimal OriginalPrincipal
        {
            get { return _OriginalPrincipal; }
            set { _OriginalPrincipal = value; }
        }

        /// <summary>
        /// The rate is held as a string, so no numeric format or range is enforced here.
        /// </summary>
        private string _InterestRate;
        public string InterestRate
        {
            get { return _InterestRate; }
            set { _InterestRate = value; }
        }

        private string _Note;
        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }

        /// <summary>
        /// This is nullable so a missing figure can be left out of the JSON entirely. With Ignore,
        /// a null produces no key, while 0 is still written as 0.
        /// </summary>
        private decimal? _OutstandingPrincipal;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OutstandingPrincipal
        {
            get { return _OutstandingPrincipal; }
            set { _OutstandingPrincipal = value; }
        }

        private decimal? _CalculatedInterest;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CalculatedInterest
        {
            get { return _CalculatedInterest; }
            set { _CalculatedInterest = value; }
        }

        /// <summary>
        /// Total is not derived from OutstandingPrincipal or CalculatedInterest. For example, with
        /// 900 and 50 set and Total never assigned, it still serializes as 0.
        /// </summary>
        private decimal _Total;
        public decimal Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        private CreditRelationType _Relation;
        public CreditRelationType Relation
        {
            get { return _Relation; }
            set { _Relation = value; }
        }

        /// <summary>
        /// This is a string, not a DateTime, so DateConverter does not apply to it and its format
        /// is whatever the caller puts in.
        /// </summary>
        private string _CalculatedDebtDate;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CalculatedDebtDate
        {
            get { return _CalculatedDebtDate; }
            set { _CalculatedDebtDate = value; }
        }

        private string _DebtDetails;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DebtDetails
        {
            get { return _DebtDetails; }
            set { _DebtDetails = value; }
        }

        private CreditDebtInfo _DebtInfo;
        public CreditDebtInfo DebtInfo
        {
            get { return _DebtInfo; }
            set { _DebtInfo = value; }
        }

        /// <summary>
        /// There is no Ignore attribute here, so a null list follows the serializer's settings
        /// instead of being dropped like the nullable amounts.
        /// </summary>
        private List<Link> _Links;
        public List<Link> Links
        {
            get { return _Links; }
            set { _Links = value; }
        }
    }
}
