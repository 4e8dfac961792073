/*
 * Signs users in through MSAL public client applications, against an Azure AD B2C tenant or, when
 * ConfigHelper.PrilaLorLogin is set, a plain Azure AD authority, and keeps their tokens in a cache
 * file under the MSAL user root directory. The applications are built lazily by
 * InitApplicationAsync on the first public async call that needs them. Two generations of cache
 * file and policy names exist: the static constructor picks the new pair only if its file already
 * exists, and the first interactive sign-in switches to it. ADB2CToken holds the access token for
 * Account and renews it silently once fewer than 15 minutes remain.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Helpers;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Desktop;
using Microsoft.Identity.Client.Extensions.Msal;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.IdentityModel.JsonWebTokens;

namespace QuataVik.SME.Core.UI
{
    public static class ADHelper
    {
        private static string _tenant = "sampleb2c.onmicrosoft.example";
        private static string _azureADB2CHostname = "sampleb2c.b2clogin.example";
        private static string _clientId = "<client-id>";
        private static string _clientIdForPrilaLor = "<admin-client-id>";

        /// <summary>
        /// Policy names are empty in PrilaLor mode, whose authority is not a B2C policy URL; each
        /// "_new" policy pairs with the new cache file.
        /// </summary>
        private static readonly string _policySignUpSignIn = ConfigHelper.PrilaLorLogin ? "" : "b2c_1_susi";
        private static readonly string _policySignUpSignInNew = ConfigHelper.PrilaLorLogin ? "" : "b2c_1_susi_new";
        private static readonly string _policyResetPassword = "b2c_1_reset";
        private static readonly string _policyResetPasswordNew = "b2c_1_reset_new";
        private static readonly string[] _scopes = ConfigHelper.PrilaLorLogin ? new string[] { "https://sample.example/Cloud/.default" } : new string[] { "https://sampleb2c.onmicrosoft.example/user/read" };

        private static readonly string _authorityBase = $"https://{_azureADB2CHostname}/tfp/{_tenant}/";
        private static readonly string _authorityForPrilaLor = $"https://login.microsoftonline.com/sample.example";
        private static IPublicClientApplication _application;
        private static IPublicClientApplication _applicationResetPassword;
        private static string _adB2CToken = "";
        /// <summary>
        /// Null means the exp claim of _adB2CToken has not been read yet; it is reset after a
        /// silent refresh so the next read parses the new token.
        /// </summary>
        private static int? _adB2CExp = null;

        /// <summary>
        /// Decides both which cache file is opened and which policy pair is used, so the two always
        /// change together.
        /// </summary>
        private static bool _useNewCache = true;

        private static readonly string _cacheDir = MsalCacheHelper.UserRootDirectory;
        /// <summary>
        /// Prefixed with the lowercased system type, so each system type keeps its own cache file.
        /// </summary>
        private static readonly string _cacheFileName = Settings.SystemType.ToString().ToLower() + "quatavik.bc.cache";
        private static readonly string _cacheFileNameNew = Settings.SystemType.ToString().ToLower() + "newquatavik.bc.cache";

        public static string ADB2CToken
        {
            get
            {
                if (ConfigHelper.PrilaLorLogin)
                {
                    // Admin sign-in keeps its token in PrilaLorB2CToken, so this one is always
                    // empty in that mode.
                    _adB2CToken = "";
                    return _adB2CToken;
                }

                if (!_adB2CExp.HasValue)
                {
                    // Parses exp lazily, only once per stored token, rather than on every read.
                    _adB2CExp = GetTokenExpiration(_adB2CToken);
                }

                // Example: with exp at 10:00 UTC, a read at 9:40 sees now+15 min = 9:55 and
                // returns the cached token, while a read at 9:50 gives 10:05 and falls through to
                // a silent refresh.
                if (CheckExpiration(_adB2CExp.Value, TimeSpan.FromMinutes(15)))
                {
                    return _adB2CToken;
                }

                try
                {
                    // Blocks the caller until the silent acquire ends; a null result leaves the
                    // token null.
                    _adB2CToken = AsyncHelper.RunSync<AuthenticationResult>(async () => await AcquireTokenSilentAsync(Account))?.AccessToken;
                    _adB2CExp = null;

                    return _adB2CToken;
                }
                catch (MsalUiRequiredException excp)
                {
                    // Rewraps the error in the application's ASException, keeping the MSAL
                    // exception as the inner exception.
                    throw new ASException(excp.Message, excp);
                }
            }
            set
            {
                _adB2CToken = value;
            }
        }

        public static string PrilaLorB2CToken { get; set; }

        static ADHelper()
        {
            // Falls back to the old cache file and policies when the new file is absent, so
            // accounts stored in the old file stay readable.
            if (!File.Exists(System.IO.Path.Combine(_cacheDir, _cacheFileNameNew)))
            {
                _useNewCache = false;
            }
        }

        /// <summary>
        /// Builds _application and, in B2C mode only, _applicationResetPassword, and binds their
        /// user token caches to the file chosen here.
        /// </summary>
        private static async Task InitApplicationAsync()
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                string authority = _authorityForPrilaLor;

                // The true argument turns on authority validation for the fixed Azure AD
                // authority.
                _application = PublicClientApplicationBuilder.Create(_clientIdForPrilaLor)
                    .WithAuthority(authority, true)
                    .WithWindowsEmbeddedBrowserSupport()
                    .WithRedirectUri("http://localhost")
                    .Build();

                // PrilaLor mode always uses the new cache file name, whatever _useNewCache says.
                var storageProperties =
                            new StorageCreationPropertiesBuilder(_cacheFileNameNew, _cacheDir)
                            .Build();

                var cacheHelper = await MsalCacheHelper.CreateAsync(storageProperties);
                cacheHelper.RegisterCache(_application.UserTokenCache);
            }
            else
            {
                string authority = _authorityBase + (_useNewCache ? _policySignUpSignInNew : _policySignUpSignIn);
                var builder = PublicClientApplicationBuilder.Create(_clientId).WithB2CAuthority(authority).WithWindowsEmbeddedBrowserSupport();
                // A localhost redirect URI is set only when the system browser is used instead of
                // the embedded view.
                if (!Settings.B2CUsesEmbeddedWebView)
                {
                    builder = builder.WithRedirectUri("http://localhost");
                }
                _application = builder.Build();

                var storageProperties =
                            new StorageCreationPropertiesBuilder(_useNewCache ? _cacheFileNameNew : _cacheFileName, _cacheDir)
                            .Build();

                var cacheHelper = await MsalCacheHelper.CreateAsync(storageProperties);
                cacheHelper.RegisterCache(_application.UserTokenCache);

                // The reset-password application differs from the main one only by its policy.
                authority = _authorityBase + (_useNewCache ? _policyResetPasswordNew : _policyResetPassword);
                builder = PublicClientApplicationBuilder.Create(_clientId).WithB2CAuthority(authority).WithWindowsEmbeddedBrowserSupport();
                if (!Settings.B2CUsesEmbeddedWebView)
                {
                    builder = builder.WithRedirectUri("http://localhost");
                }
                _applicationResetPassword = builder.Build();
                // Registering both caches on the same helper makes them share one file, so tokens
                // from the reset flow are seen by the main application.
                cacheHelper.RegisterCache(_applicationResetPassword.UserTokenCache);
            }
        }

        public static async Task<IEnumerable<IAccount>> GetAccountsAsync()
        {
            if (_application == null)
                await InitApplicationAsync();

            return await _application.GetAccountsAsync();
        }

        public static async Task<IAccount> GetAccountAsync(string objectId)
        {
            // Null or blank IDs return null without touching the cache.
            if (string.IsNullOrWhiteSpace(objectId))
                return null;

            foreach (var account in await GetAccountsAsync())
            {
                // Example with the new cache: an ObjectId "1234-b2c_1_susi_new" ends with the
                // lowercased policy and starts with "1234", so it matches objectId "1234"; the
                // first account that matches is returned.
                var homeObjectId = account.HomeAccountId.ObjectId.Split('.')[0];

                if (homeObjectId.EndsWith((_useNewCache ? _policySignUpSignInNew : _policySignUpSignIn).ToLower()) && 
                    homeObjectId.StartsWith(objectId))
                {
                    return account;
                }
            }

            return null;
        }

        /// <summary>
        /// Strips the policy suffix and its one separator: for "1234-b2c_1_susi_new", 19 - 14 - 1 =
        /// 4 keeps "1234". Accounts of the other policy generation give an empty string.
        /// </summary>
        public static string GetObjectId(IAccount account)
        {
            var homeObjectId = account.HomeAccountId.ObjectId.Split('.')[0];

            if (homeObjectId.EndsWith((_useNewCache ? _policySignUpSignInNew : _policySignUpSignIn).ToLower()))
            {
                return homeObjectId.Substring(0, homeObjectId.Length - (_useNewCache ? _policySignUpSignInNew : _policySignUpSignIn).Length - 1);
            }

            return string.Empty;
        }

        /// <summary>
        /// MSAL throws MsalUiRequiredException here when the cache cannot supply a token without
        /// user interaction.
        /// </summary>
        public static async Task<AuthenticationResult> AcquireTokenSilentAsync(IAccount account)
        {
            if (_application == null)
                await InitApplicationAsync();

            return await _application.AcquireTokenSilent(_scopes, account).ExecuteAsync();
        }

        public static async Task<AuthenticationResult> AcquireTokenInteractiveAsync(IAccount account, string loginHint, IntPtr wndHandle)
        {
            // Switches to the new cache and policies for good; clearing _application makes the
            // next step rebuild both applications with them, and GetAccountAsync and GetObjectId
            // follow the new names from then on.
            if (!_useNewCache)
            {
                _application = null;
                _useNewCache = true;
            }

            if (_application == null)
                await InitApplicationAsync();

            if (ConfigHelper.PrilaLorLogin)
            {
                // ui_locales carries the first two letters of the UI culture, e.g. "de-DE" gives
                // "de", sent unencoded; Substring throws if the culture name has fewer than two
                // characters.
                var builder = _application.AcquireTokenInteractive(_scopes)
                .WithExtraQueryParameters(
                            new Dictionary<string, (string value, bool encode)>
                            {
                                { "ui_locales", (LanguageService.CurrentUICultureName.Substring(0, 2).ToLower(), false) }
                            });

                // A known account preselects that user; without one the login hint prefills the
                // name and ForceLogin always asks for credentials.
                if (account != null)
                {
                    builder.WithAccount(account);
                    SetWebViewOptions(builder);
                }
                else
                {
                    builder.WithLoginHint(loginHint);
                    SetWebViewOptions(builder);
                    builder.WithPrompt(Prompt.ForceLogin);
                }

                // Parents the sign-in window to the caller's window handle.
                builder.WithParentActivityOrWindow(wndHandle);

                try
                {
                    return await builder.ExecuteAsync();
                }
                catch (MsalServiceException excp)
                {
                    // Do nothing - the user simply clicked Cancel when reset password dialog opened using ForgotPassword link in login dialog
                    if (excp.Message.Contains("AADB2C90118"))
                        return null;

                    throw;
                }
            }
            else
            {
                var builder = _application.AcquireTokenInteractive(_scopes)
                .WithExtraQueryParameters(
                            new Dictionary<string, (string value, bool encode)>
                            {
                                { "ui_locales", (LanguageService.CurrentUICultureName.Substring(0, 2).ToLower(), false) }
                            });

                if (account != null)
                {
                    builder.WithAccount(account);
                    SetWebViewOptions(builder);
                }
                else
                {
                    builder.WithLoginHint(loginHint);
                    SetWebViewOptions(builder);
                    builder.WithPrompt(Prompt.ForceLogin);
                }

                builder.WithParentActivityOrWindow(wndHandle);

                try
                {
                    return await builder.ExecuteAsync();
                }
                catch (MsalServiceException excp)
                {
                    // Only a message containing AADB2C90118 falls through to the reset-password
                    // flow below; anything else propagates.
                    if (!excp.Message.Contains("AADB2C90118"))
                        throw;
                }

                // The reset flow runs with no account or login hint, and its result is returned as
                // the sign-in result.
                builder = _applicationResetPassword.AcquireTokenInteractive(_scopes)
                                .WithExtraQueryParameters(
                                        new Dictionary<string, (string value, bool encode)>
                                        {
                                            { "ui_locales", (LanguageService.CurrentUICultureName.Substring(0, 2).ToLower(), false) }
                                        });
                SetWebViewOptions(builder);
                builder.WithParentActivityOrWindow(wndHandle);
                return await builder.ExecuteAsync();
            }
        }

        /// <summary>
        /// Leaves the builder unchanged for the embedded view; for the system browser it sets the
        /// page shown after the redirect, built from localized title and message resources.
        /// </summary>
        private static void SetWebViewOptions(AcquireTokenInteractiveParameterBuilder builder)
        {
            if (!Settings.B2CUsesEmbeddedWebView)
            {
                var systemWebViewOptions = new SystemWebViewOptions()
                {
                    HtmlMessageSuccess = $"<!DOCTYPE html><html><head><title>{Resources.QuatavikB2CLoginTitleSuccess}</title " +
                        $"><meta charset=\"utf-16\"/></head><body><p>{Resources.QuatavikB2CLoginMessageSuccess}</p></body></html>"
                };
                builder.WithUseEmbeddedWebView(false);
                builder.WithSystemWebViewOptions(systemWebViewOptions);
            }
        }

        /// <summary>
        /// Only the B2C branch of InitApplicationAsync builds _applicationResetPassword, so this
        /// expects PrilaLor mode to be off. The token it gets is discarded.
        /// </summary>
        public static async Task ChangePasswordAsync(string loginHint, IntPtr wndHandle)
        {
            if (_application == null)
                await InitApplicationAsync();

            var builder = _applicationResetPassword.AcquireTokenInteractive(_scopes)
                .WithExtraQueryParameters(
                            new Dictionary<string, (string value, bool encode)>
                            {
                                { "ui_locales", (LanguageService.CurrentUICultureName.Substring(0, 2).ToLower(), false) }
                            });

            builder.WithLoginHint(loginHint);
            SetWebViewOptions(builder);

            builder.WithParentActivityOrWindow(wndHandle);

            try
            {
                await builder.ExecuteAsync();
            }
            catch (MsalClientException excp)
            {
                // A user cancel and an access-denied reply both end the call normally; other
                // errors propagate.
                if (excp.ErrorCode != MsalError.AuthenticationCanceledError)
                    throw;
            }
            catch (MsalServiceException excp)
            {
                if (excp.ErrorCode != MsalError.AccessDenied)
                    throw;
            }
        }

        /// <summary>
        /// Uses _application directly, so an earlier call must already have run
        /// InitApplicationAsync; blocks until the silent acquire finishes.
        /// </summary>
        public static AuthenticationResult RefreshToken()
        {
            AuthenticationResult result = AsyncHelper.RunSync(async () => 
                await _application.AcquireTokenSilent(_scopes, Account).ExecuteAsync());
            return result;
        }

        /// <summary>
        /// The signed-in account used by ADB2CToken and RefreshToken; ClearCacheAsync resets it to
        /// null.
        /// </summary>
        public static IAccount Account { get; set; }

        public static async Task ClearCacheAsync()
        {
            if (_application == null)
                await InitApplicationAsync();

            var accounts = (await _application.GetAccountsAsync()).ToList();
            // Reads the account list again after each removal and stops only when the cache
            // reports none left.
            while (accounts.Count != 0)
            {
                await _application.RemoveAsync(accounts.First());
                accounts = (await _application.GetAccountsAsync()).ToList();
            }

            Account = null;
        }

        /// <summary>
        /// Reads the exp claim, seconds since the Unix epoch, without validating the token.
        /// </summary>
        public static int GetTokenExpiration(string token)
        {
            var jwt_token = new JsonWebToken(token);
            return Convert.ToInt32(jwt_token.GetClaim("exp").Value);
        }

        /// <summary>
        /// True while exp is still later than now plus offset. Example: exp = 1000 s and offset 900
        /// s; at 50 s now becomes 950 and the result is true, at 200 s it becomes 1100 and the
        /// result is false.
        /// </summary>
        public static bool CheckExpiration(int exp, TimeSpan offset)
        {
            var start = new DateTime(1970, 1, 1);
            int now = (int)new TimeSpan((DateTime.UtcNow + offset).Ticks - start.Ticks).TotalSeconds;

            return exp > now;
        }
    }
}
