/*
 * Wraps the server's AppManager endpoints over a shared ApiClient. Each method builds a path from
 * ControllerName, sends it with the matching HTTP verb and, where there is one, a request model,
 * and returns what the client gives back. Some endpoints have an async form taking a
 * CancellationToken plus a blocking twin that calls it through AsyncHelper.RunSync with the
 * default token; the rest exist in only one form. Instances hold no state beyond the client, so
 * calls need no particular order.
 */
using QuataVik.SME.Common.Models.AppManager;

namespace QuataVik.SME.Client;

public class AppManagerRoutes
{
    private readonly ApiClient _client;

    /// <summary>
    /// Every route in this class is built from this name, so a subclass that overrides it redirects
    /// all of them at once.
    /// </summary>
    protected virtual string ControllerName => "AppManager";

    public AppManagerRoutes(ApiClient client)
    {
        _client = client;
    }

    public Task<UIVersionResponse> GetUIRecommendedVersionAsync(string idToken, int dbId, CancellationToken cancellationToken = default)
    {
        // The id token and database id travel in the POST body rather than the query string.
        var request = new UIVersionRequest
        {
            IdToken = idToken,
            DbId = dbId
        };

        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/GetUIRecommendedVersion");

        var result = _client.ExecuteAsync<UIVersionResponse>(
            HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);

        return result;
    }

    /// <inheritdoc cref="GetUIRecommendedVersionAsync" />
    public UIVersionResponse GetUIRecommendedVersion(string idToken, int dbId)
        => AsyncHelper.RunSync(
            async () => await GetUIRecommendedVersionAsync(idToken, dbId));

    public string CheckDbUpgrade()
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/CheckDbUpgrade");

        var result = _client.Execute<string>(HttpMethod.Get, urlBuilder.ToString());

        return result;
    }

    /// <summary>
    /// The endpoint returns no payload, so the caller only awaits completion.
    /// </summary>
    public Task CheckDbVersionCompatibilityAsync(CancellationToken cancellationToken = default)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/CheckDbVersionCompatibility");

        return _client.ExecuteAsync(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    public void CheckDbVersionCompatibility() => AsyncHelper.RunSync(async () => await CheckDbVersionCompatibilityAsync());

    public void RefreshDbState()
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/RefreshDbState");

        _client.Execute(HttpMethod.Post, urlBuilder.ToString());
    }

    /// <summary>
    /// logComment may be left null. It is passed through as is in ChangeDbStateRequest, together
    /// with the operational flag.
    /// </summary>
    public void ChangeDbState(bool operational, string? logComment = null)
    {
        var request = new ChangeDbStateRequest { Operational = operational, LogComment = logComment };

        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/ChangeDbState");

        _client.Execute(HttpMethod.Post, urlBuilder.ToString(), request);
    }

    public void DeleteJobs()
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/DeleteJobs");

        _client.Execute(HttpMethod.Post, urlBuilder.ToString());
    }
}
