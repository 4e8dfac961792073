/*
 * Groups three independent strings, a security provider name, a token serial and a signature mode,
 * with no defaults or checks, so each stays null until set and any value is accepted.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class ParamGetSignatureOptionsForNewSecurityProvider
    {
        private string _SecurityProviderName;
        public string SecurityProviderName
        {
            get { return this._SecurityProviderName; }
            set { this._SecurityProviderName = value; }
        }

        private string _TokenSerial;
        public string TokenSerial
        {
            get { return this._TokenSerial; }
            set { this._TokenSerial = value; }
        }

        private string _SignatureMode;
        public string SignatureMode
        {
            get { return this._SignatureMode; }
            set { this._SignatureMode = value; }
        }
    }
}
