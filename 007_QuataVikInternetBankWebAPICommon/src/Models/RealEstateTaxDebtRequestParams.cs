/*
 * Carries the inputs for a real-estate tax debt lookup. The field set and names match the
 * garbage-collection request exactly: three owner identifiers, the debt period, a tax code and a
 * search method. All of them are unvalidated and settable.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class RealEstateTaxDebtRequestParams
    {
        private string _PropertyTaxOwnerSocialCard;
        private string _PropertyTaxOwnerTaxCode;
        private string _PropertyTaxOwnerLegalStatus;
        private string _PropertyTaxDebtPeriod;
        private string _PropertyTaxCode;
        /// <summary>
        /// If no search method is assigned, it keeps the enum's zero value.
        /// </summary>
        private PropertySearchMethod _PropertySearchMethod;

        public RealEstateTaxDebtRequestParams() { }

        public string PropertyTaxOwnerSocialCard { get => _PropertyTaxOwnerSocialCard; set => _PropertyTaxOwnerSocialCard = value; }
        public string PropertyTaxOwnerTaxCode { get => _PropertyTaxOwnerTaxCode; set => _PropertyTaxOwnerTaxCode = value; }
        public string PropertyTaxOwnerLegalStatus { get => _PropertyTaxOwnerLegalStatus; set => _PropertyTaxOwnerLegalStatus = value; }
        public string PropertyTaxDebtPeriod { get => _PropertyTaxDebtPeriod; set => _PropertyTaxDebtPeriod = value; }
        public string PropertyTaxCode { get => _PropertyTaxCode; set => _PropertyTaxCode = value; }
        public PropertySearchMethod PropertySearchMethod { get => _PropertySearchMethod; set => _PropertySearchMethod = value; }
    }
}
