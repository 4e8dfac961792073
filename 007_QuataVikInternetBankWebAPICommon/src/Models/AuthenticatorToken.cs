/*
 * Holds an authenticator token's serial, manual entry key and two Guid keys, all freely settable
 * with no checks between them.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AuthenticatorToken
    {
        private string _Serial;
        private string _ManualEntryKey;
        /// <summary>
        /// Both keys start as Guid.Empty until assigned, and nothing requires them to differ.
        /// </summary>
        private System.Guid _AuthenticatorKey1;
        private System.Guid _AuthenticatorKey2;

        public AuthenticatorToken() { }

        public string Serial { get => _Serial; set => _Serial = value; }
        public string ManualEntryKey { get => _ManualEntryKey; set => _ManualEntryKey = value; }
        public System.Guid AuthenticatorKey1 { get => _AuthenticatorKey1; set => _AuthenticatorKey1 = value; }
        public System.Guid AuthenticatorKey2 { get => _AuthenticatorKey2; set => _AuthenticatorKey2 = value; }
    }
}
