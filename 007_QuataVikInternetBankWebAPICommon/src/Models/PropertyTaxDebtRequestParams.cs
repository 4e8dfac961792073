/*
 * Carries the inputs for a property tax debt lookup. It has the owner identifiers, debt period,
 * tax code and search method of the other tax requests, plus the vehicle certificate and plate
 * numbers and a PropertyType string. Nothing enforces which fields must be filled, or in what
 * combination.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PropertyTaxDebtRequestParams
    {
        private string _PropertyTaxOwnerSocialCard;
        private string _PropertyTaxOwnerTaxCode;
        private string _PropertyTaxOwnerLegalStatus;
        private string _PropertyTaxDebtPeriod;
        /// <summary>
        /// The vehicle identifiers sit next to the owner fields, so one request type can carry
        /// either kind of lookup. Both are unchecked strings and null by default.
        /// </summary>
        private string _VehicleRegistrationCertificateNumber;
        private string _VehicleLicensePlateNumber;
        private string _PropertyTaxCode;
        /// <summary>
        /// The kind of property is free text, not an enum. Any value, including null or empty, is
        /// passed through as given.
        /// </summary>
        private string _PropertyType;
        private PropertySearchMethod _PropertySearchMethod;

        public PropertyTaxDebtRequestParams() { }

        public string PropertyTaxOwnerSocialCard { get => _PropertyTaxOwnerSocialCard; set => _PropertyTaxOwnerSocialCard = value; }
        public string PropertyTaxOwnerTaxCode { get => _PropertyTaxOwnerTaxCode; set => _PropertyTaxOwnerTaxCode = value; }
        public string PropertyTaxOwnerLegalStatus { get => _PropertyTaxOwnerLegalStatus; set => _PropertyTaxOwnerLegalStatus = value; }
        public string PropertyTaxDebtPeriod { get => _PropertyTaxDebtPeriod; set => _PropertyTaxDebtPeriod = value; }
        public string VehicleRegistrationCertificateNumber { get => _VehicleRegistrationCertificateNumber; set => _VehicleRegistrationCertificateNumber = value; }
        public string VehicleLicensePlateNumber { get => _VehicleLicensePlateNumber; set => _VehicleLicensePlateNumber = value; }
        public string PropertyTaxCode { get => _PropertyTaxCode; set => _PropertyTaxCode = value; }
        public string PropertyType { get => _PropertyType; set => _PropertyType = value; }
        public PropertySearchMethod PropertySearchMethod { get => _PropertySearchMethod; set => _PropertySearchMethod = value; }
    }
}
