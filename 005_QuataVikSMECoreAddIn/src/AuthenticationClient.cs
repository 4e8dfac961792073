/*
 * Signs in against the API's login endpoints, exchanging an identity token and database id for an
 * AuthenticateResponse with an access token, user details and roles. AuthenticationClient builds
 * each URL with the shared ApiClientBase and posts a request object through its ExecuteAsync. Each
 * synchronous method blocks on its async counterpart through AsyncHelper.RunSync. The request
 * classes are the posted bodies and AuthenticateResponse is the reply type.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace QuataVik.SME.Core.AddIn
{
    public class AuthenticationClient
    {
        private readonly ApiClientBase _apiClient;
        
        public AuthenticationClient(ApiClientBase apiClient)
        {
            _apiClient = apiClient;
        }

        public Task<AuthenticateResponse> AuthenticateB2CAsync(string adb2cToken, int dbId, string appVersion, bool demoMode, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = _apiClient.CreateURLBuilder("/api/Login");
            // Only IdToken, DBId, AppType, AppVersion, CompName and DemoMode are filled in, so
            // ProcessId stays 0, DotNetVersion, BaseDirectory and OSVersion stay null, and CompId
            // stays Guid.Empty. AppType is always 4 here, and CompName is this machine's name.
            return _apiClient.ExecuteAsync<AuthenticateResponse>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, new AuthenticateRequest { IdToken = adb2cToken, DBId = dbId, AppType = 4, AppVersion = appVersion, CompName = Environment.MachineName, DemoMode = demoMode });

        }

        public AuthenticateResponse AuthenticateB2C(string adb2cToken, int dbId, string appVersion, bool demoMode)
        {
            // Passes CancellationToken.None, so callers of the blocking form cannot cancel the
            // request.
            return AsyncHelper.RunSync(async () => await AuthenticateB2CAsync(adb2cToken, dbId, appVersion, demoMode, System.Threading.CancellationToken.None));
        }

        public Task<AuthenticateResponse> AuthenticateACSAsync(string adToken, int dbId, System.Threading.CancellationToken cancellationToken)
        {
            var urlBuilder_ = _apiClient.CreateURLBuilder("/api/Login/ACS");
            // Unlike the B2C request, AppVersion is not set and so is sent as null.
            return _apiClient.ExecuteAsync<AuthenticateResponse>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, new AuthenticateACSRequest { ADToken = adToken, DBId = dbId, CompName = Environment.MachineName });
        }

        public AuthenticateResponse AuthenticateACS(string adToken, int dbId)
        {
            // Passes CancellationToken.None, so this blocking call cannot be cancelled either.
            return AsyncHelper.RunSync(async () => await AuthenticateACSAsync(adToken, dbId, System.Threading.CancellationToken.None));
        }
    }

    public class AuthenticateRequest
    {
        public string IdToken { get; set; }
        public int DBId { get; set; }
        public short AppType { get; set; }
        public string AppVersion { get; set; }
        public string CompName { get; set; }
        public int ProcessId { get; set; }
        public string DotNetVersion { get; set; }
        public string BaseDirectory { get; set; }
        public string OSVersion { get; set; }
        public Guid CompId { get; set; }
        public bool DemoMode { get; set; }
    }

    /// <summary>
    /// The body for the ACS login, which sends the AD token under ADToken rather than IdToken.
    /// </summary>
    public class AuthenticateACSRequest
    {
        public string ADToken { get; set; }
        public int DBId { get; set; }
        public string CompName { get; set; }
        public string AppVersion { get; set; }
    }

    public class AuthenticateResponse
    {
        public bool IsAdmin { get; set; }
        public string AccessToken { get; set; }
        public List<Role> Roles { get; set; }
        public bool PSMode { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
        public string UserDescription { get; set; }
        public string Phone { get; set; }
        public string Database { get; set; }
        public string Key { get; set; }
    }

    /// <summary>
    /// One entry in AuthenticateResponse.Roles, pairing a role id with its Allow flag as the server
    /// returns them.
    /// </summary>
    public class Role
    {
        public short RoleId { get; set; }
        public bool Allow { get; set; }
    }
}
