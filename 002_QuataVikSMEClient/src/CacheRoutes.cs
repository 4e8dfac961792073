/*
 * Talks to the server's cache controller to find which caches changed, fetch cache metadata and
 * refresh typed cache rows. Metadata comes in two steps: the server returns a temporary file name,
 * which is then downloaded through TempFS. RefreshAsync receives merged rows as JSON and
 * deserializes them into the caller's row type. It uses serializer options prepared once in the
 * constructor.
 */
using QuataVik.SME.Client.JsonSerialization;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using System.Text.Json;

namespace QuataVik.SME.Client;

public class CacheRoutes
{
    private readonly ApiClient _client;
    private readonly JsonSerializerOptions _options;
    /// <summary>
    /// Overriding this moves every route of the class to another controller.
    /// </summary>
    protected virtual string ControllerName => "Cache";

    public CacheRoutes(ApiClient client)
    {
        _client = client;
        // These options are used only in RefreshAsync, and a derived class can adjust them in
        // UpdateJsonSerializerOptions.
        _options = JsonSerializerFactory.CloneJsonOptions();
        _options.TypeInfoResolver = new DirectoryTypeResolver();

        // The virtual hook is called from this constructor. An override therefore runs before any
        // derived constructor body and cannot rely on fields that body sets.
        UpdateJsonSerializerOptions(_options);
    }

    protected virtual void UpdateJsonSerializerOptions(JsonSerializerOptions options) { }

    public List<short> GetChangedCaches(ChangedCachesRequest request)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/GetChangedCaches");

        var result = _client.Execute<List<short>>(HttpMethod.Post, urlBuilder.ToString(), request);

        return result;
    }

    public byte[] GetCachesMetadataFile(List<short> cacheIds)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/GetMetadataFileId");

        // The POST returns only a file name, and the bytes come from a second request through
        // TempFS.
        string fileName = _client.Execute<string>(HttpMethod.Post, urlBuilder.ToString(), cacheIds);

        return _client.TempFS.Download(fileName);
    }

    public byte[] GetCachesMetadataZipFile(List<short> cacheIds)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/GetMetadataZipFileId");

        string fileName = _client.Execute<string>(HttpMethod.Post, urlBuilder.ToString(), cacheIds);

        return _client.TempFS.Download(fileName);
    }

    /// <summary>
    /// The server's answer is untyped. TS, RowsMaxTS and Delete are copied as they are, and
    /// MergeJSON is deserialized into List&lt;T&gt; with _options. A null answer yields null rather
    /// than an empty response.
    /// </summary>
    public async Task<CacheResponse<T>?> RefreshAsync<T>(CacheRequest request, CancellationToken cancellationToken = default)
        where T : CacheRowBase, new()
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/Refresh");
        var result = await _client.ExecuteAsync<CacheResponse>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);

        if (result is not null)
        {
            return new CacheResponse<T>
            {
                TS = result.TS,
                RowsMaxTS = result.RowsMaxTS,
                Delete = result.Delete,
                Merge = JsonSerializer.Deserialize<List<T>>(result.MergeJSON, _options)
            };
        }

        return null;
    }

    public CacheResponse<T>? Refresh<T>(CacheRequest request)
        where T : CacheRowBase, new()
        => AsyncHelper.RunSync(async () => await RefreshAsync<T>(request));

    public Task RefreshServiceCachesAsync(CancellationToken cancellationToken = default)
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/RefreshServiceCaches");

        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder.ToString(), cancellationToken);
    }

    /// <inheritdoc cref="RefreshServiceCachesAsync"/>
    public void RefreshServiceCaches() => AsyncHelper.RunSync(async () => await RefreshServiceCachesAsync());

    public void ReloadServiceCaches()
    {
        var urlBuilder = _client.CreateURLBuilder($"/api/{ControllerName}/ReloadServiceCaches");

        _client.Execute(HttpMethod.Post, urlBuilder.ToString());
    }
}
