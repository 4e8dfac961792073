/*
 * Holds the data of a property tax payment as plain get/set properties on top of BP, with no logic
 * of its own: the owner's identifiers, the property code and type, the debt period, how the
 * property was searched for, and a list of debt rows. Values are only stored and returned, so any
 * checking is left to the code that fills or reads them.
 */
using QuataVik.OnlineBanking.Common;
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class BasePropertyTaxPayment : BP
    {
        private List<PropertyTaxDebt> _Rows;
        /// <summary>
        /// Because of NullValueHandling.Ignore, Newtonsoft leaves the Rows key out of the JSON when
        /// the list is null, while an empty list is still written as [].
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public List<PropertyTaxDebt> Rows
		{
            get { return _Rows; }
            set { _Rows = value; }
        }
        private string _PropertyTaxDebtPeriod;
        public string PropertyTaxDebtPeriod
        {
		get { return _PropertyTaxDebtPeriod; }
		set { _PropertyTaxDebtPeriod = value; }
		}
        private string _PropertyTaxOwnerLegalStatus;
        public string PropertyTaxOwnerLegalStatus
        {
		get { return _PropertyTaxOwnerLegalStatus; }
		set { _PropertyTaxOwnerLegalStatus = value; }
		}
        private string _PropertyTaxOwnerTaxCode;
        public string PropertyTaxOwnerTaxCode
        {
		get { return _PropertyTaxOwnerTaxCode; }
		set { _PropertyTaxOwnerTaxCode = value; }
		}
        private string _PropertyTaxOwnerSocialCard;
        public string PropertyTaxOwnerSocialCard
        {
		get { return _PropertyTaxOwnerSocialCard; }
		set { _PropertyTaxOwnerSocialCard = value; }
		}
        private string _PropertyTaxCode;
        public string PropertyTaxCode
        {
		get { return _PropertyTaxCode; }
		set { _PropertyTaxCode = value; }
		}
        /// <summary>
        /// Left unset, this holds the enum's zero value, since an enum field defaults to 0.
        /// </summary>
        private QuataVik.OnlineBanking.Common.Enums.PropertySearchMethod _PropertySearchMethod;
        public QuataVik.OnlineBanking.Common.Enums.PropertySearchMethod PropertySearchMethod
        {
		get { return _PropertySearchMethod; }
		set { _PropertySearchMethod = value; }
		}
        private string _PropertyType;
        public string PropertyType
        {
		get { return _PropertyType; }
		set { _PropertyType = value; }
		}
    }
}
