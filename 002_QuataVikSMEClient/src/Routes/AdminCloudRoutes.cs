/*
 * Client-side calls to the AdminCloud controller for cloud databases, user roles, key mappings,
 * backup and restore logs, and UI version advice. Each operation comes as a pair: a blocking
 * method that runs its async twin through AsyncHelper.RunSync, and an async method. The async
 * method packs its arguments into a request object, builds the route from ControllerName and hands
 * both to the shared ApiClient. Every call passes the same trailing null and "1.0" arguments.
 * EditCloudKeyMapping is the only PUT and DeleteCloudKeyMapping the only DELETE; every other call,
 * reads included, is a POST with its arguments in the body.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using QuataVik.SME.Common.Models.AppManager;
using QuataVik.SME.Common.Models.Authentication;
using QuataVik.SME.Common.Models.Cloud;

namespace QuataVik.SME.Client.Routes;

public class AdminCloudRoutes(ApiClient client)
{
    /// <summary>
    /// Shared by every route in the class; it is the only per-instance state.
    /// </summary>
    private readonly ApiClient _client = client;

    /// <summary>
    /// Static and evaluated on each read, so every route path here has the form
    /// /api/AdminCloud/&lt;action&gt;.
    /// </summary>
    private static string ControllerName => "AdminCloud";

    /// <summary>
    /// This blocking form passes no cancellation token, so the async call runs with the default
    /// token and cannot be cancelled from here. Every other synchronous wrapper below works the
    /// same way.
    /// </summary>
    public List<Database> GetAvailableDatabases(string adToken, short? contractType = default, int? serverId = default)
    {
        return AsyncHelper.RunSync(async () => await GetAvailableDatabasesAsync(adToken, contractType, serverId));
    }

    public Task<List<Database>> GetAvailableDatabasesAsync(string adToken, short? contractType = default, int? serverId = default, CancellationToken cancellationToken = default)
    {
        // All three filters travel in the POST body rather than the query string, and null
        // optional values are placed in the body unchanged.
        var request_ = new AvailableDatabasesRequest { AdToken = adToken, ContractType = contractType, ServerId = serverId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetAvailableDatabases");
        return _client.ExecuteAsync<List<Database>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public DatabaseInfo GetDatabaseInfo(string adToken, int databaseId)
    {
        return AsyncHelper.RunSync(async () => await GetDatabaseInfoAsync(adToken, databaseId));
    }

    public Task<DatabaseInfo> GetDatabaseInfoAsync(string adToken, int databaseId, CancellationToken cancellationToken = default)
    {
        // Asks for a single database by id and deserializes the reply as one DatabaseInfo.
        var request_ = new DatabaseInfoRequest { AdToken = adToken, DatabaseId = databaseId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetDatabaseInfo");
        return _client.ExecuteAsync<DatabaseInfo>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public List<DatabaseInfo> GetCloudDatabases(string adToken, int? databaseId = default)
    {
        return AsyncHelper.RunSync(async () => await GetCloudDatabasesAsync(adToken, databaseId));
    }

    public Task<List<DatabaseInfo>> GetCloudDatabasesAsync(string adToken, int? databaseId = default, CancellationToken cancellationToken = default)
    {
        // Reuses the request type of GetDatabaseInfoAsync, but DatabaseId may be null here, and
        // the reply is read as a list rather than a single item.
        var request_ = new DatabaseInfoRequest { AdToken = adToken, DatabaseId = databaseId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetCloudDatabases");
        return _client.ExecuteAsync<List<DatabaseInfo>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public List<CloudUserLoginInfo> GetCloudUsersInfo(string adToken, string email)
    {
        return AsyncHelper.RunSync(async () => await GetCloudUsersInfoAsync(adToken, email));
    }

    public Task<List<CloudUserLoginInfo>> GetCloudUsersInfoAsync(string adToken, string email, CancellationToken cancellationToken = default)
    {
        // The email is the only lookup value sent; the reply is read as a list, so it may hold
        // several login entries.
        var request_ = new CloudUserInfoRequest { AdToken = adToken, Email = email };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetCloudUsersInfo");
        return _client.ExecuteAsync<List<CloudUserLoginInfo>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public List<Role> GetUserRoles(string adToken, int databaseId, int userId)
    {
        return AsyncHelper.RunSync(async () => await GetUserRolesAsync(adToken, databaseId, userId));
    }

    public Task<List<Role>> GetUserRolesAsync(string adToken, int databaseId, int userId, CancellationToken cancellationToken = default)
    {
        // Asks for the roles of one user in one database; GetUsersRolesAsync below uses the same
        // request type without a UserId and reads a list of UserRoles instead.
        var request_ = new UserRolesRequest { AdToken = adToken, DatabaseId = databaseId, UserId = userId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetUserRoles");
        return _client.ExecuteAsync<List<Role>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public List<UserRoles> GetUsersRoles(string adToken, int databaseId)
    {
        return AsyncHelper.RunSync(async () => await GetUsersRolesAsync(adToken, databaseId));
    }

    public Task<List<UserRoles>> GetUsersRolesAsync(string adToken, int databaseId, CancellationToken cancellationToken = default)
    {
        // UserId is not set here, so it keeps whatever default the request type gives it.
        var request_ = new UserRolesRequest { AdToken = adToken, DatabaseId = databaseId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetUsersRoles");
        return _client.ExecuteAsync<List<UserRoles>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public void EditUsersRoles(string adToken, int databaseId, List<UserRoles> usersRoles)
    {
        AsyncHelper.RunSync(async () => await EditUsersRolesAsync(adToken, databaseId, usersRoles));
    }

    public Task EditUsersRolesAsync(string adToken, int databaseId, List<UserRoles> usersRoles, CancellationToken cancellationToken = default)
    {
        // The whole list goes in a single POST, and the non-generic ExecuteAsync is used because
        // no reply body is read.
        var request_ = new EditUsersRolesRequest { AdToken = adToken, DatabaseId = databaseId, UsersRoles = usersRoles };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/EditUsersRoles");
        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public bool CheckCloudUserExistenceRequest(string adToken, string keySerial, int userId)
    {
        return AsyncHelper.RunSync(async () => await CheckCloudUserExistenceRequestAsync(adToken, keySerial, userId));
    }

    public Task<bool> CheckCloudUserExistenceRequestAsync(string adToken, string keySerial, int userId, CancellationToken cancellationToken = default)
    {
        // Although the name ends in Request, this call returns the bool the server sends back for
        // the given key serial and user id.
        var request_ = new CloudUserExistenceRequest { AdToken = adToken, KeySerial = keySerial, UserId = userId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/CheckCloudUserExistenceRequest");
        return _client.ExecuteAsync<bool>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public void EditCloudKeyMapping(string adToken, string key, int userId, bool isAdmin, bool loginDisabled, bool isDBAdmin)
    {
        AsyncHelper.RunSync(async () => await EditCloudKeyMappingAsync(adToken, key, userId, isAdmin, loginDisabled, isDBAdmin));
    }

    public Task EditCloudKeyMappingAsync(string adToken, string key, int userId, bool isAdmin, bool loginDisabled, bool isDBAdmin, CancellationToken cancellationToken = default)
    {
        // All three flags are always sent, so each call states every flag rather than only the
        // ones being changed.
        var request_ = new EditCloudKeyMappingRequest { AdToken = adToken, Key = key, UserId = userId, IsAdmin = isAdmin, LoginDisabled = loginDisabled, IsDBAdmin = isDBAdmin };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/EditCloudKeyMapping");
        return _client.ExecuteAsync(HttpMethod.Put, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public void DeleteCloudKeyMapping(string adToken, string key, int userId)
    {
        AsyncHelper.RunSync(async () => await DeleteCloudKeyMappingAsync(adToken, key, userId));
    }

    public Task DeleteCloudKeyMappingAsync(string adToken, string key, int userId, CancellationToken cancellationToken = default)
    {
        // The key and user id travel in the body of the DELETE, not in the path.
        var request_ = new DeleteCloudKeyMappingRequest { AdToken = adToken, Key = key, UserId = userId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/DeleteCloudKeyMapping");
        return _client.ExecuteAsync(HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public void CloudDatabaseBackUpCreated(string adToken, int databaseId)
    {
        AsyncHelper.RunSync(async () => await CloudDatabaseBackUpCreatedAsync(adToken, databaseId));
    }

    public Task CloudDatabaseBackUpCreatedAsync(string adToken, int databaseId, CancellationToken cancellationToken = default)
    {
        // This and the next two log calls report an event for one database with the same
        // DatabaseInfoRequest body and read no reply.
        var request_ = new DatabaseInfoRequest { AdToken = adToken, DatabaseId = databaseId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/CloudDatabaseBackUpCreated");
        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public void CloudDatabaseBackUpDeleted(string adToken, int databaseId)
    {
        AsyncHelper.RunSync(async () => await CloudDatabaseBackUpDeletedAsync(adToken, databaseId));
    }

    public Task CloudDatabaseBackUpDeletedAsync(string adToken, int databaseId, CancellationToken cancellationToken = default)
    {
        var request_ = new DatabaseInfoRequest { AdToken = adToken, DatabaseId = databaseId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/CloudDatabaseBackUpDeleted");
        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public void AddCloudDatabaseRestoreLog(string adToken, int databaseId)
    {
        AsyncHelper.RunSync(async () => await AddCloudDatabaseRestoreLogAsync(adToken, databaseId));
    }

    public Task AddCloudDatabaseRestoreLogAsync(string adToken, int databaseId, CancellationToken cancellationToken = default)
    {
        var request_ = new DatabaseInfoRequest { AdToken = adToken, DatabaseId = databaseId };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/AddCloudDatabaseRestoreLog");
        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }

    public void AddCloudDatabaseUserLog(CloudDBUserLogCreationRequest request)
    {
        AsyncHelper.RunSync(async () => await AddCloudDatabaseUserLogAsync(request));
    }

    public Task AddCloudDatabaseUserLogAsync(CloudDBUserLogCreationRequest request, CancellationToken cancellationToken = default)
    {
        // Unlike the other routes, the caller builds the request object and it is sent as given,
        // with no token added by this method.
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/AddCloudDatabaseUserLog");
        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request, null, "1.0");
    }

    public UIVersionResponse GetUIRecommendedVersion(string adToken, string key)
    {
        return AsyncHelper.RunSync(async () => await GetUIRecommendedVersionAsync(adToken, key));
    }

    public Task<UIVersionResponse> GetUIRecommendedVersionAsync(string adToken, string key, CancellationToken cancellationToken = default)
    {
        // The token and key are wrapped in UIVersionRequestPrilaLor, and the reply is deserialized
        // as UIVersionResponse.
        var request_ = new UIVersionRequestPrilaLor { AdToken = adToken, Key = key };
        var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/GetUIRecommendedVersion");
        return _client.ExecuteAsync<UIVersionResponse>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request_, null, "1.0");
    }
}
