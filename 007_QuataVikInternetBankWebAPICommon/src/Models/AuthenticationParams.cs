/*
 * Carries the inputs of a login attempt: a username, a password, a security provider response and
 * an authenticator key. They are plain settable properties with no validation.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class AuthenticationParams
    {
        private string _Username;
        private string _Password;
        private string _SecurityProviderResponse;
        /// <summary>
        /// Stays Guid.Empty until a caller assigns it, because Guid is a value type and never null.
        /// </summary>
        private Guid _AuthenticatorKey;

        public AuthenticationParams() { }

        public string Username { get => _Username; set => _Username = value; }
        public string Password { get => _Password; set => _Password = value; }
        public string SecurityProviderResponse { get => _SecurityProviderResponse; set => _SecurityProviderResponse = value; }
        public Guid AuthenticatorKey { get => _AuthenticatorKey; set => _AuthenticatorKey = value; }
    }
}
