/*
 * Stores, loads, lists and removes data view settings on the /api/DataViewSettings endpoints
 * through a shared ApiClient. Settings are addressed by viewName and groupName, with a short id
 * picking one entry. These go in the query string, while whole DataViewSetting objects go in the
 * request body. Each async method has a blocking twin that runs it through AsyncHelper.RunSync
 * without a cancellation token.
 */
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Client;

public class DataViewSettingsRoutes
{
    private readonly ApiClient _client;

    /// <summary>
    /// The constructor is internal, so only this assembly can create the class.
    /// </summary>
    internal DataViewSettingsRoutes(ApiClient client)
    {
        _client = client;
    }

    public Task StoreAsync(DataViewSetting value, CancellationToken cancellationToken = default)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/DataViewSettings");

        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, value);
    }

    public void Store(DataViewSetting value)
        => AsyncHelper.RunSync(async () => await StoreAsync(value));

    /// <summary>
    /// This uses the same URL as StoreAsync, told apart only by the DELETE verb, with the setting
    /// carried in the body.
    /// </summary>
    public Task DeleteAsync(DataViewSetting value, CancellationToken cancellationToken = default)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/DataViewSettings");

        return _client.ExecuteAsync(HttpMethod.Delete, urlBuilder.ToString(), cancellationToken, value);
    }

    public void Delete(DataViewSetting value)
        => AsyncHelper.RunSync(async () => await DeleteAsync(value));

    /// <summary>
    /// Unlike DeleteAsync, no body and no id are sent, so the viewName and groupName pair is the
    /// only filter.
    /// </summary>
    public Task RemoveAllAsync(string viewName, string groupName, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("viewName", viewName, escapeValue: false);
        urlQuery.Add("groupName", groupName, escapeValue: false);

        var urlBuilder = _client.CreateURLBuilder($"/api/DataViewSettings/RemoveAll", urlQuery);

        return _client.ExecuteAsync(HttpMethod.Delete, urlBuilder.ToString(), cancellationToken);
    }

    public void RemoveAll(string viewName, string groupName)
        => AsyncHelper.RunSync(async () => await RemoveAllAsync(viewName, groupName));

    /// <summary>
    /// This uses the same path as StoreAsync but with GET, and adds id to the pair. GetListAsync
    /// uses a separate GetList path with only the pair.
    /// </summary>
    public Task<DataViewSetting> LoadAsync(string viewName, string groupName, short id, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("viewName", viewName, escapeValue: false);
        urlQuery.Add("groupName", groupName, escapeValue: false);
        urlQuery.Add("id", id);

        var urlBuilder = _client.CreateURLBuilder($"/api/DataViewSettings", urlQuery);

        var result = _client.ExecuteAsync<DataViewSetting>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);

        return result;
    }

    public DataViewSetting Load(string viewName, string groupName, short id)
        => AsyncHelper.RunSync(async () => await LoadAsync(viewName, groupName, id));

    public Task<List<DataViewSetting>> GetListAsync(string viewName, string groupName, CancellationToken cancellationToken = default)
    {
        var urlQuery = new UrlQuery();
        urlQuery.Add("viewName", viewName, escapeValue: false);
        urlQuery.Add("groupName", groupName, escapeValue: false);

        var urlBuilder = _client.CreateURLBuilder($"/api/DataViewSettings/GetList", urlQuery);

        var result = _client.ExecuteAsync<List<DataViewSetting>>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);

        return result;
    }

    public List<DataViewSetting> GetList(string viewName, string groupName)
        => AsyncHelper.RunSync(async () => await GetListAsync(viewName, groupName));
}
