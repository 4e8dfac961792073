/*
 * Search input for a vehicle by license plate number and registration certificate number. Both are
 * plain strings that stay null until set, and neither is required or checked here.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class VehicleSearchParams
    {
        private string _LicensePlateNumber;
        private string _RegistrationCertificateNumber;

        public VehicleSearchParams()
        {
        }

        public string LicensePlateNumber
        {
            get { return this._LicensePlateNumber; }
            set { this._LicensePlateNumber = value; }
        }

        public string RegistrationCertificateNumber
        {
            get { return this._RegistrationCertificateNumber; }
            set { this._RegistrationCertificateNumber = value; }
        }
    }
}
