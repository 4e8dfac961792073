/*
 * Carries the query inputs for a garbage-collection tax debt lookup: the owner's social card, tax
 * code and legal status, the debt period, the property tax code and a search method. Every
 * identifier is a free-form string with no validation. The same fields, under the same names,
 * appear in the real-estate request.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class GarbageCollectionTaxDebtRequestParams
    {
        private string _PropertyTaxOwnerSocialCard;
        private string _PropertyTaxOwnerTaxCode;
        private string _PropertyTaxOwnerLegalStatus;
        private string _PropertyTaxDebtPeriod;
        private string _PropertyTaxCode;
        /// <summary>
        /// If it is not set, this holds the enum's zero value. So a caller that omits it still
        /// sends a search method.
        /// </summary>
        private PropertySearchMethod _PropertySearchMethod;

        public GarbageCollectionTaxDebtRequestParams() { }

        public string PropertyTaxOwnerSocialCard { get => _PropertyTaxOwnerSocialCard; set => _PropertyTaxOwnerSocialCard = value; }
        public string PropertyTaxOwnerTaxCode { get => _PropertyTaxOwnerTaxCode; set => _PropertyTaxOwnerTaxCode = value; }
        public string PropertyTaxOwnerLegalStatus { get => _PropertyTaxOwnerLegalStatus; set => _PropertyTaxOwnerLegalStatus = value; }
        public string PropertyTaxDebtPeriod { get => _PropertyTaxDebtPeriod; set => _PropertyTaxDebtPeriod = value; }
        public string PropertyTaxCode { get => _PropertyTaxCode; set => _PropertyTaxCode = value; }
        public PropertySearchMethod PropertySearchMethod { get => _PropertySearchMethod; set => _PropertySearchMethod = value; }
    }
}
