/*
 * Sends database administration requests to the CommonCore controller through a shared ApiClient.
 * Each call has an async form with an optional CancellationToken and a blocking twin that runs it
 * through AsyncHelper.RunSync.
 */
namespace QuataVik.SME.Client;

public class CommonCoreRoutes
{
    private readonly ApiClient client;

    protected virtual string ControllerName => "CommonCore";

    public CommonCoreRoutes(ApiClient client)
    {
        this.client = client;
    }

    /// <summary>
    /// The connection id goes into the path, and the HTTP DELETE verb alone marks the request as a
    /// removal.
    /// </summary>
    public Task DeleteDbConnectionAsync(short id, CancellationToken cancellationToken = default)
    {
        var urlBuilder = client.CreateURLBuilder($"/api/{ControllerName}/DeleteDbConnection/{id}");

        return client.ExecuteAsync(HttpMethod.Delete, urlBuilder.ToString(), cancellationToken);
    }

    public void DeleteDbConnection(short id) => AsyncHelper.RunSync(async () => await DeleteDbConnectionAsync(id));

    /// <summary>
    /// The result is deserialized as a list of int values. This route ends with a slash, as does
    /// CreateStoredProcedures.
    /// </summary>
    public Task<List<int>> GetDatabaseUsersAsync(CancellationToken cancellationToken = default)
    {
        var urlBuilder = client.CreateURLBuilder($"/api/{ControllerName}/GetDatabaseUsers/");

        return client.ExecuteAsync<List<int>>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    public List<int> GetDatabaseUsers() => AsyncHelper.RunSync(async () => await GetDatabaseUsersAsync());

    public Task CreateStoredProceduresAsync(CancellationToken cancellationToken = default)
    {
        var urlBuilder = client.CreateURLBuilder($"/api/{ControllerName}/CreateStoredProcedures/");

        return client.ExecuteAsync(HttpMethod.Post, urlBuilder.ToString(), cancellationToken);
    }

    public void CreateStoredProcedures() => AsyncHelper.RunSync(async () => await CreateStoredProceduresAsync());
}
