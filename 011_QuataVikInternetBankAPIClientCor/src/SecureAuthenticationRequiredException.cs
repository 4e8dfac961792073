/*
 * Bad-request exception with ErrorCode fixed to ErrorCode.SecureAuthenticationRequired. It stores
 * the data for a secure-authentication step: description, challenge, authentication mode, security
 * provider, token serial and whether a device with integrated OTP is present.
 */
namespace QuataVik.InternetBank.APIClient.Core
{
    public class SecureAuthenticationRequiredException : BadRequestException
    {
        public SecureAuthenticationRequiredException(string description, string challenge, string authenticationMode, string securityProvider, bool hasDeviceWithIntegratedOtp, string tokenSerial)
            : base(QuataVik.InternetBank.APIClient.Core.ErrorCode.SecureAuthenticationRequired)
        {
            Description = description;
            Challenge = challenge;
            AuthenticationMode = authenticationMode;
            SecurityProvider = securityProvider;
            HasDeviceWithIntegratedOtp = hasDeviceWithIntegratedOtp;
            TokenSerial = tokenSerial;
        }

        public string Description { get; private set; }

        public string Challenge { get; private set; }

        public string AuthenticationMode { get; private set; }

        public string SecurityProvider { get; private set; }

        public bool HasDeviceWithIntegratedOtp { get; private set; }

        public string TokenSerial { get; private set; }
    }
}
