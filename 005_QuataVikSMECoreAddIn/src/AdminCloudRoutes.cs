using QuataVik.SME.Core.AddIn.Client.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace QuataVik.SME.Core.AddIn
{
    /// <summary>
    /// Wraps the AdminCloud controller. Each route is a POST that carries the administrator's
    /// directory token in the body instead of a header. Each one comes as a blocking method that
    /// calls its async counterpart.
    /// </summary>
    public class AdminCloudRoutes
    {
        private readonly ApiClient _client;
        /// <summary>
        /// Every route below builds its path from this name, so changing it moves all four
        /// endpoints together.
        /// </summary>
        private static string ControllerName => "AdminCloud";

        /// <summary>
        /// Constructor to set the client used for API calls.
        /// </summary>
        public AdminCloudRoutes(ApiClient client)
        {
            _client = client;
        }
        /// <summary>
        /// Gets a list of all the available databases for an administrator.
        /// </summary>
        /// <post>v1/api/AdminCloud/GetAvailableDatabases</post>
        public List<QuataVik.SME.Core.AddIn.Client.Models.Database> GetAvailableDatabases(string adToken, short? contractType = null, int? serverId = null)
        {
            // No cancellation token is passed, so the async call uses default. The blocking call
            // can't be cancelled.
            return AsyncHelper.RunSync(async () => await GetAvailableDatabasesAsync(adToken, contractType, serverId));
        }
        /// <summary>
        ///  Gets a list of all the available databases for an administrator.
        /// </summary>
        /// <post>v1/api/AdminCloud/GetAvailableDatabases</post>
        public Task<List<QuataVik.SME.Core.AddIn.Client.Models.Database>> GetAvailableDatabasesAsync(string adToken, short? contractType = null, int? serverId = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // Null contractType or serverId values are passed through unchanged in the request.
            // How the service treats them, such as whether null means no filter, is decided by the
            // server.
            var req = new AvailableDatabasesRequest
            {
                AdToken = adToken,
                ContractType = contractType,
                ServerId = serverId
            };
            var urlBuilder_ = _client.CreateURLBuilder("/api/" + ControllerName + "/GetAvailableDatabases");
            return _client.ExecuteAsync<List<QuataVik.SME.Core.AddIn.Client.Models.Database>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, req);
        }

        /// <summary>
        /// Returns information of the specified database based on the result of authenticating with the Azure Active Directory token.
        /// </summary>
        /// <post>v1/api/AdminCloud/GetDatabaseInfo</post>
        public QuataVik.SME.Core.AddIn.Client.Models.DatabaseInfo GetDatabaseInfo(string adToken, int databaseId)
        {
            return AsyncHelper.RunSync(async () => await GetDatabaseInfoAsync(adToken, databaseId));
        }

        /// <summary>
        /// Returns information of the specified database based on the result of authenticating with the Azure Active Directory token.
        /// </summary>
        /// <post>v1/api/AdminCloud/GetDatabaseInfo</post>
        public Task<QuataVik.SME.Core.AddIn.Client.Models.DatabaseInfo> GetDatabaseInfoAsync(string adToken, int databaseId, System.Threading.CancellationToken cancellationToken = default)
        {
            // databaseId is an int here but is assigned to the same DatabaseId property that
            // GetCloudDatabasesAsync sets to null. That property must therefore be nullable, and
            // this route always sends a value.
            var req = new DatabaseInfoRequest
            {
                AdToken = adToken,
                DatabaseId = databaseId
            };
            var urlBuilder_ = _client.CreateURLBuilder("/api/" + ControllerName + "/GetDatabaseInfo");
            return _client.ExecuteAsync<QuataVik.SME.Core.AddIn.Client.Models.DatabaseInfo>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, req);
        }

        /// <summary>
        ///  Returns cloud database information based on the accessibility of these databases to the AD Token.
        /// </summary>
        /// <post>v1/api/AdminCloud/GetCloudDatabases</post>
        public List<QuataVik.SME.Core.AddIn.Client.Models.DatabaseInfo> GetCloudDatabases(string adToken, int? databaseId = null)
        {
            return AsyncHelper.RunSync(async () => await GetCloudDatabasesAsync(adToken, databaseId));
        }
        /// <summary>
        ///  Returns cloud database information based on the accessibility of these databases to the AD Token.
        /// </summary>
        /// <post>v1/api/AdminCloud/GetCloudDatabases</post>
        public Task<List<QuataVik.SME.Core.AddIn.Client.Models.DatabaseInfo>> GetCloudDatabasesAsync(string adToken, int? databaseId = null, System.Threading.CancellationToken cancellationToken = default)
        {
            // This reuses DatabaseInfoRequest. A null databaseId is sent as-is, unlike
            // GetDatabaseInfoAsync, which always sends a number.
            var req = new DatabaseInfoRequest
            {
                AdToken = adToken,
                DatabaseId = databaseId
            };
            var urlBuilder_ = _client.CreateURLBuilder("/api/" + ControllerName + "/GetCloudDatabases");
            return _client.ExecuteAsync<List<QuataVik.SME.Core.AddIn.Client.Models.DatabaseInfo>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, req);
        }

        /// <summary>
        /// Returns cloud user information based on their emails.
        /// </summary>
        /// <post>v1/api/AdminCloud/GetCloudUsersInfo</post>
        public List<CloudUserLoginInfo> GetCloudUsersInfo(string adToken, string email)
        {
            // Blocks the caller and can't be cancelled, like the other blocking wrappers.
            return AsyncHelper.RunSync(async () => await GetCloudUsersInfoAsync(adToken, email));
        }

        /// <summary>
        /// Returns cloud user information based on their emails.
        /// </summary>
        /// <post>v1/api/AdminCloud/GetCloudUsersInfo</post>
        public Task<List<CloudUserLoginInfo>> GetCloudUsersInfoAsync(string adToken, string email, System.Threading.CancellationToken cancellationToken = default)
        {
            // Only one e-mail string is sent, but the result is a list, so several entries may
            // come back for a single address.
            var req = new CloudUserInfoRequest
            {
                AdToken = adToken,
                Email = email
            };
            var urlBuilder_ = _client.CreateURLBuilder("/api/" + ControllerName + "/GetCloudUsersInfo");
            // The list type sets how the response is deserialized. If the server sends a single
            // object instead of an array, this call will fail.
            return _client.ExecuteAsync<List<CloudUserLoginInfo>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, req);
        }
    }
}
