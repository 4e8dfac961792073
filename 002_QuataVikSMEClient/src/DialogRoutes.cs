/*
 * Wraps the server's dialog endpoints: dialog values stored under a name, and dialog value
 * templates that can be listed, created, updated in bulk, copied to users and deleted. Each async
 * method builds a URL through the shared ApiClient and passes the HTTP verb, URL, cancellation
 * token and, where needed, a request body to ExecuteAsync. Each sync method blocks on its async
 * twin through AsyncHelper.RunSync. The class holds no state beyond the client, and its internal
 * constructor means instances are created inside the client assembly.
 */
using QuataVik.SME.Common.Models.Dialog;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace QuataVik.SME.Client;

public class DialogRoutes
{
    private readonly ApiClient _client;
    internal DialogRoutes(ApiClient client) { _client = client; }
    public Task<DialogValues> GetValuesAsync(string name, CancellationToken cancellationToken = default)
    {
        // This method appends name to the path with no encoding of its own, so any escaping
        // depends on CreateURLBuilder.
        var urlBuilder_ = _client.CreateURLBuilder("/api/Dialog/Values/" + name);
        return _client.ExecuteAsync<DialogValues>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    public DialogValues GetValues(string name)
    {
        // No cancellation token is passed here, so the blocking call cannot be cancelled; the same
        // holds for every sync wrapper below.
        return AsyncHelper.RunSync(async () => await GetValuesAsync(name));
    }

    public Task StoreValuesAsync(string name, DialogValues values, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/Dialog/Values/" + name);
        // The values object is the POST body; the only result is success or the failure
        // ExecuteAsync reports.
        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, values);
    }

    public void StoreValues(string name, DialogValues values)
    {
        AsyncHelper.RunSync(async () => await StoreValuesAsync(name, values));
    }

    public Task<List<DialogValuesTemplate>> GetTemplatesAsync(string? group, bool forCurrentUser, CancellationToken cancellationToken = default)
    {
        var query = new UrlQuery();
        query.Add("group", group, false);
        query.Add("forCurrentUser", forCurrentUser);
        // Both filters go in the query string rather than the path, so the route stays fixed while
        // group and forCurrentUser vary.
        var urlBuilder_ = _client.CreateURLBuilder("/api/Dialog/Templates", query);
        return _client.ExecuteAsync<List<DialogValuesTemplate>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    public List<DialogValuesTemplate> GetTemplates(string? group, bool forCurrentUser)
    {
        return AsyncHelper.RunSync(async () => await GetTemplatesAsync(group, forCurrentUser));
    }

    public Task<int> StoreTemplateAsync(DialogValuesTemplateStoreRequest request, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/Dialog/Templates");
        // The server's reply is read as a single int and handed back unchanged.
        return _client.ExecuteAsync<int>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }

    public int StoreTemplate(DialogValuesTemplateStoreRequest request)
    {
        return AsyncHelper.RunSync(async () => await StoreTemplateAsync(request));
    }

    public Task UpdateTemplatesAsync(DialogValuesTemplatesUpdateRequest request, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/Dialog/Templates/List");
        // This route is shared with DeleteTemplatesAsync; only the verb differs, POST here and
        // DELETE there.
        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
    }

    public void UpdateTemplates(DialogValuesTemplatesUpdateRequest request)
    {
        AsyncHelper.RunSync(async () => await UpdateTemplatesAsync(request));
    }

    public Task<List<int>> CopyTemplateAsync(int id, IEnumerable<string> userNames, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder($"/api/Dialog/Templates/{id}/Copy");
        // The template id goes in the path and the user names in the body; the reply is read as a
        // list of ints.
        return _client.ExecuteAsync<List<int>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, userNames);
    }

    public List<int> CopyTemplate(int id, IEnumerable<string> userNames)
    {
        return AsyncHelper.RunSync(async () => await CopyTemplateAsync(id, userNames));
    }

    public Task DeleteTemplateAsync(int id, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder($"/api/Dialog/Templates/{id}");
        return _client.ExecuteAsync(HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken);
    }

    public void DeleteTemplate(int id)
    {
        AsyncHelper.RunSync(async () => await DeleteTemplateAsync(id));
    }

    public Task DeleteTemplatesAsync(IEnumerable<int> ids, CancellationToken cancellationToken = default)
    {
        var urlBuilder_ = _client.CreateURLBuilder("/api/Dialog/Templates/List");
        // The ids travel in the body of the DELETE request, not in the query string.
        return _client.ExecuteAsync(HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, ids);
    }

    public void DeleteTemplates(IEnumerable<int> ids)
    {
        AsyncHelper.RunSync(async () => await DeleteTemplatesAsync(ids));
    }
}
