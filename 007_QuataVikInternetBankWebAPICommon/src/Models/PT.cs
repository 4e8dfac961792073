/*
 * Extends BasePropertyTaxPayment with two vehicle strings; the constructor only chains to the base
 * constructor, so both start null.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PT : BasePropertyTaxPayment
    {
        public PT() : base()
        { }

        /// <summary>
        /// PropertyTaxDebt has a property of the same name, but nothing here copies a value between
        /// the two.
        /// </summary>
        private string _VehicleRegistrationCertificateNumber;

        public string VehicleRegistrationCertificateNumber
        {
            get
            {
                return _VehicleRegistrationCertificateNumber;
            }
            set
            {
                _VehicleRegistrationCertificateNumber = value;
            }
        }

        private string _VehicleLicensePlateNumber;

        public string VehicleLicensePlateNumber
        {
            get
            {
                return _VehicleLicensePlateNumber;
            }
            set
            {
                _VehicleLicensePlateNumber = value;
            }
        }
    }
}
