/*
 * Holds one process-wide access token in static fields and returns it through Token. A new one is
 * obtained by authenticating with the service when the cached token is empty or close to expiry.
 * GetToken chooses the ACS or B2C authentication call based on ConfigHelper.PrilaLorLogin, then
 * either stores the returned token and logs the user in, or logs out on failure.
 * GetTokenForOtherDb runs the same kind of authentication for another database id but only returns
 * the token, leaving the cached token and login state unchanged.
 */
using System.Net.Http;
using System.Runtime.InteropServices;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Authentication;
using QuataVik.SME.Core.UI.Helpers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Identity.Client;

namespace QuataVik.SME.Core.UI.Services;

public class ApplicationServiceConfig
{
    /// <summary>
    /// Cached token; an empty or whitespace value makes the next Token read authenticate again.
    /// </summary>
    static string _token;
    /// <summary>
    /// Expiration parsed from _token; it stays null until first needed and is cleared whenever the
    /// token is replaced.
    /// </summary>
    static int? _exp;

    public static string Token
    {
        get
        {
            if (string.IsNullOrWhiteSpace(_token))
            {
                // After a fresh authentication the expiration is not parsed yet, and the returned
                // value is empty if authentication produced no response.
                GetToken();
                return _token;
            }

            // Parsing the expiration once and keeping it avoids decoding the token on every read.
            if (!_exp.HasValue)
                _exp = ADHelper.GetTokenExpiration(_token);

            // We try to renew token 15 minutes before it expires for following reasons:
            //  - B2C identity provider is checking tokens for expiration on a remote server, i.e. clock skew does not matter here; 
            //  - We need time to update token in current program and return it to all auth flows running in parallel 
            //    to avoid sending requests with expired tokens.
            if (ADHelper.CheckExpiration(_exp.Value, new TimeSpan(0, 15, 0)))
                return _token;

            try
            {
                // Renews the token and clears _exp, so the next read parses the new token's
                // expiration.
                GetToken();
                _exp = null;
                return _token;
            }
            catch (MsalUiRequiredException ex)
            {
                // MSAL reports that user interaction is needed; this is rethrown as ASException
                // with the original as the inner exception.
                throw new ASException(ex.Message, ex);
            }
        }

        set 
        { 
            // Any assigned token invalidates the cached expiration.
            _token = value;
            _exp = null;
        }
    }

    public static string GetTokenForOtherDb(int databaseId)
    {
        // Uses its own ApiClient over a new HttpClient instead of Settings.CreateApiClient.
        var httpClient = new HttpClient();
        var apiClient = new ApiClient(Settings.LoginService.ServiceAddress, null, httpClient);

        AuthenticateResponse data;
        if (ConfigHelper.PrilaLorLogin)
            data = apiClient.Authentication.AuthenticateACS(ADHelper.PrilaLorB2CToken, 
                                                                databaseId, 
                                                                System.Environment.MachineName,
                                                                AppType.DesktopApplication);
        else
        {
            // The OS text is the trimmed OSVersion string followed by ", (64-bit)" or ",
            // (32-bit)".
            var operationSystem = $@"{System.Environment.OSVersion.VersionString.Trim()}, ({(System.Environment.Is64BitOperatingSystem ? 64 : 32)}-bit)";
            data = apiClient.Authentication.AuthenticateB2C(ADHelper.ADB2CToken, databaseId, AppType.DesktopApplication,
                                                            Settings.AppVersionString, Environment.MachineName, Settings.ProcessId(), Settings.GetMachineGuid(),
                                                            AppDomain.CurrentDomain.BaseDirectory,
                                                            operationSystem,
                                                            RuntimeInformation.FrameworkDescription, Settings.LoginService.DemoMode);
        }

        // A null response gives an empty string, not null.
        if (data != null)
            return data.AccessToken;
        else
            return "";
    }

    static void GetToken()
    {
        ApiClient client;
        AuthenticateResponse data;
        try
        {
            client = new ApiClient(Settings.LoginService.ServiceAddress, null, new HttpClient());
            if (ConfigHelper.PrilaLorLogin)
                data = client.Authentication.AuthenticateACS(ADHelper.PrilaLorB2CToken,
                                                                    Settings.LoginService.DatabaseId,
                                                                    System.Environment.MachineName,
                                                                    AppType.DesktopApplication);
            else
            {
                var operatingSystemVersionString = $@"{System.Environment.OSVersion.VersionString.Trim()}, ({(System.Environment.Is64BitOperatingSystem ? 64 : 32)}-bit)";
                // Unlike GetTokenForOtherDb, this B2C call also sends the display resolution and
                // scale.
                data = client.Authentication.AuthenticateB2C(ADHelper.ADB2CToken,
                                                                    Settings.LoginService.DatabaseId,
                                                                    AppType.DesktopApplication,
                                                                    Settings.AppVersionString,
                                                                    Environment.MachineName,
                                                                    Settings.ProcessId(),
                                                                    Settings.GetMachineGuid(),
                                                                    AppDomain.CurrentDomain.BaseDirectory,
                                                                    operatingSystemVersionString,
                                                                    RuntimeInformation.FrameworkDescription,
                                                                    Settings.LoginService.DemoMode,
                                                                    Settings.GetDisplayResolution(),
                                                                    Settings.GetDisplayeScale());
            }
            if (data != null)
            {
                // at least for now both response objects are the same,
                // but we check if it is PrilaLor or not, just to avoid future problems
                // or a mistake while changing one of them i.e. not to break adminTool
                if (ConfigHelper.PrilaLorLogin) 
                    Settings.LoginService.SetUserInfoForPrilaLor(data);
                
                _token = data.AccessToken;
                Settings.LoginService.Login(data);
            }
            else
            {
                // No response means no session: the token is emptied and the user is logged out.
                _token = "";
                Settings.LoginService.Logout();
            }
        }
        catch (ApiException ex) when (ex.Code == 20006)
        {
            // An ApiException with Code 20006 goes to TryUpdateAppFiles with updateRequired set;
            // _token is not changed on this path.
            var updateService = Settings.ServiceProvider.GetRequiredService<IAppUpdateService>();
            updateService.TryUpdateAppFiles(updateRequired: true);
        }
        catch 
        {
            // Any other failure logs the user out before rethrowing.
            Settings.LoginService.Logout();
            throw;
        }
    }

    // It servers to request new token deleting old one
    public static void ClearToken()
    {
        // Goes through the setter, which already clears _exp; the next Token read then takes the
        // empty-token branch.
        Token = "";
        _exp = null;
    }
}
