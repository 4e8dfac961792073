/*
 * Carries the inputs for a vehicle tax debt lookup. These are the shared owner identifiers, debt
 * period, tax code and search method, plus the vehicle registration certificate and licence plate
 * numbers. It has the same members as PropertyTaxDebtRequestParams except for PropertyType.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class VehicleTaxDebtRequestParams
    {
        private string _PropertyTaxOwnerSocialCard;
        private string _PropertyTaxOwnerTaxCode;
        private string _PropertyTaxOwnerLegalStatus;
        private string _PropertyTaxDebtPeriod;
        /// <summary>
        /// Certificate and plate numbers are stored exactly as given. No normalization or format
        /// check happens here.
        /// </summary>
        private string _VehicleRegistrationCertificateNumber;
        private string _VehicleLicensePlateNumber;
        private string _PropertyTaxCode;
        /// <summary>
        /// This defaults to the enum's zero value when no search method is set.
        /// </summary>
        private PropertySearchMethod _PropertySearchMethod;

        public VehicleTaxDebtRequestParams() { }

        public string PropertyTaxOwnerSocialCard { get => _PropertyTaxOwnerSocialCard; set => _PropertyTaxOwnerSocialCard = value; }
        public string PropertyTaxOwnerTaxCode { get => _PropertyTaxOwnerTaxCode; set => _PropertyTaxOwnerTaxCode = value; }
        public string PropertyTaxOwnerLegalStatus { get => _PropertyTaxOwnerLegalStatus; set => _PropertyTaxOwnerLegalStatus = value; }
        public string PropertyTaxDebtPeriod { get => _PropertyTaxDebtPeriod; set => _PropertyTaxDebtPeriod = value; }
        public string VehicleRegistrationCertificateNumber { get => _VehicleRegistrationCertificateNumber; set => _VehicleRegistrationCertificateNumber = value; }
        public string VehicleLicensePlateNumber { get => _VehicleLicensePlateNumber; set => _VehicleLicensePlateNumber = value; }
        public string PropertyTaxCode { get => _PropertyTaxCode; set => _PropertyTaxCode = value; }
        public PropertySearchMethod PropertySearchMethod { get => _PropertySearchMethod; set => _PropertySearchMethod = value; }
    }
}
