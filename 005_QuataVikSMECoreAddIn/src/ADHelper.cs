/*
 * Signs the add-in's user in through MSAL in one of two modes, chosen by Settings.PrilaLorLogin: a
 * B2C authority with a sign-up/sign-in policy, or the organisation's authority with no policy. The
 * client application is built on first use of Application and then kept, so the mode at that
 * moment fixes the authority, while PolicySignUpSignIn and Scopes are read again on each call.
 * GetAccountAsync and GetObjectId match cached accounts by object id and policy suffix. The two
 * token methods request tokens for the current mode's scopes.
 */
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuataVik.SME.Core.AddIn
{
    /// <summary>
    /// The add-in's sign-in against the directory through MSAL: the cached account, silent and
    /// interactive token requests. Admin mode (Settings.PrilaLorLogin) uses the organisation's
    /// directory and no policy suffix.
    /// </summary>
    public static class ADHelper
    {
        private static string _tenant = "sampleb2c.onmicrosoft.example";
        private static string _azureADB2CHostname = "sampleb2c.b2clogin.example";
        private static string _clientId = "<client-id>";
        private static string _clientIdForPrilaLor = "<admin-client-id>";
        private static readonly string _authorityForPrilaLor = "https://login.microsoftonline.com/sample.example";

        /// <summary>
        /// Empty in admin mode, so the EndsWith tests below match any account.
        /// </summary>
        private static string PolicySignUpSignIn => Settings.PrilaLorLogin ? "" : "b2c_1_susi_new";
        private static string[] Scopes => Settings.PrilaLorLogin ? new[] { "https://sample.example/Cloud/.default" } : new[] { "https://sampleb2c.onmicrosoft.example/user/read" };

        private static IPublicClientApplication _application;

        public static IAccount Account { get; set; }

        private static IPublicClientApplication Application
        {
            get
            {
                // Built once without locking; a later change to PrilaLorLogin does not rebuild it.
                if (_application == null)
                {
                    _application = Settings.PrilaLorLogin
                        ? PublicClientApplicationBuilder.Create(_clientIdForPrilaLor).WithAuthority(_authorityForPrilaLor, true).WithRedirectUri("http://localhost").Build()
                        : PublicClientApplicationBuilder.Create(_clientId).WithB2CAuthority($"https://{_azureADB2CHostname}/tfp/{_tenant}/{PolicySignUpSignIn}").WithRedirectUri("http://localhost").Build();
                }
                return _application;
            }
        }

        /// <summary>
        /// Returns null for an empty id or when no cached account matches the id and the policy.
        /// </summary>
        public static async Task<IAccount> GetAccountAsync(string objectId)
        {
            if (string.IsNullOrWhiteSpace(objectId))
                return null;

            foreach (var account in await Application.GetAccountsAsync())
            {
                // Takes the text before the first dot, e.g. "abc-b2c_1_susi_new.xyz" gives
                // "abc-b2c_1_susi_new", which ends with the policy and starts with "abc";
                // StartsWith is a prefix test, so the first cached account whose id begins with
                // objectId is returned.
                var homeObjectId = account.HomeAccountId.ObjectId.Split('.')[0];
                if (homeObjectId.EndsWith(PolicySignUpSignIn) && homeObjectId.StartsWith(objectId))
                    return account;
            }
            return null;
        }

        /// <summary>
        /// The home object id without the "-policy" suffix, e.g. "abc-b2c_1_susi_new" gives "abc".
        /// </summary>
        public static string GetObjectId(IAccount account)
        {
            var homeObjectId = account.HomeAccountId.ObjectId.Split('.')[0];
            if (PolicySignUpSignIn.Length == 0)
                return homeObjectId;
            if (homeObjectId.EndsWith(PolicySignUpSignIn))
                return homeObjectId.Substring(0, homeObjectId.Length - PolicySignUpSignIn.Length - 1);
            return string.Empty;
        }

        public static Task<AuthenticationResult> AcquireTokenSilentAsync(IAccount account)
        {
            return Application.AcquireTokenSilent(Scopes, account).ExecuteAsync();
        }

        public static Task<AuthenticationResult> AcquireTokenInteractiveAsync(IAccount account, string loginHint, IntPtr wndHandle)
        {
            // ui_locales is the first two letters of the culture name in lower case, e.g. "hy-AM"
            // gives "hy".
            var builder = Application.AcquireTokenInteractive(Scopes)
                .WithExtraQueryParameters(new Dictionary<string, string> { { "ui_locales", Settings.GetCurrentCultureName().Substring(0, 2).ToLower() } });
            // With a known account MSAL signs that account in; otherwise the hint fills the user
            // name and ForceLogin asks for credentials even if a session exists.
            if (account != null)
                builder.WithAccount(account);
            else
                builder.WithLoginHint(loginHint).WithPrompt(Prompt.ForceLogin);
            builder.WithParentActivityOrWindow(wndHandle);
            return builder.ExecuteAsync();
        }
    }
}
