/*
 * Keeps a registry of cache definitions by cache id, built on first use by reflecting over the
 * core cache service's properties, and forwards cache requests to the API's CacheRoutes.
 * RefreshCaches asks the server which registered caches changed since their stored timestamps,
 * refreshes those, and then refreshes the parameters service. RefreshCache walks the registry and
 * refreshes the selected caches, recording failures instead of stopping at the first one.
 */
using System.Windows.Input;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.Caches;
using Microsoft.Extensions.DependencyInjection;
using Serilog;

namespace QuataVik.SME.Core.UI.Services;

public class CacheFunctionsService : ICacheFunctionsService
{
    /// <summary>
    /// Built on the first CacheDefinitions read; subclasses add entries by overriding
    /// AddCacheDefinitions.
    /// </summary>
    volatile Dictionary<short, ICacheDefinition> _cacheDefinitions;
    
    protected virtual ApiClient Client => Settings.CreateApiClient();

    public Dictionary<short, ICacheDefinition> CacheDefinitions
    {
        get 
        {
            if (_cacheDefinitions == null)
            {
                // The field is assigned before filling because AddCacheDefinitions<T> adds
                // directly into _cacheDefinitions.
                _cacheDefinitions = new Dictionary<short, ICacheDefinition>();
                AddCacheDefinitions();
            }
            return _cacheDefinitions;
        }
    }

    protected virtual void AddCacheDefinitions()
    {
        AddCacheDefinitions<CoreCacheService>(Settings.CoreCacheService);
    }

    protected void AddCacheDefinitions<T>(object obj)
    {
        // Every public property of T is read from obj. Dictionary-typed properties are used only
        // if they are Dictionary<short, TreeNodesCache> (other dictionary types are skipped);
        // every other property must hold an ICacheDefinition.
        var attributes = typeof(T).GetProperties();
        foreach (var property in attributes)
        {
            if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var values = property.GetValue(obj) as Dictionary<short, TreeNodesCache>;
                if (values != null)
                {
                    foreach (var item in values)
                        _cacheDefinitions.Add(item.Key, item.Value);
                }
            }
            else
            {
                var cache = (ICacheDefinition)property.GetValue(obj);
                _cacheDefinitions.Add(cache.CacheId, cache);
            }
        }
    }

    public CacheResponse<T> Refresh<T>(CacheRequest request) where T : CacheRowBase, new()
    {
        return Client.CacheRoutes.Refresh<T>(request);
    }

    public void RefreshServiceCaches()
    {
        Client.CacheRoutes.RefreshServiceCaches();
    }

    public void ReloadServiceCaches()
    {
        Client.CacheRoutes.ReloadServiceCaches();
    }

    public List<short> GetChangedCaches()
    {
        // Fill ts.for change checking
        var tsItems = new List<ChangedCachesRequestRow>();
        foreach (var def in CacheDefinitions.Values)
        {
            var ts = def.GetTS();
            // Definitions that return no timestamp are left out of the change check.
            if (ts != null)
                tsItems.Add(new ChangedCachesRequestRow(def.CacheId, ts));
        }

        return GetChangedCaches(tsItems);
    }
    
    public List<short> GetChangedCaches(List<ChangedCachesRequestRow> tsItems)
    {
        return Client.CacheRoutes.GetChangedCaches(new()
        {
            TSItems = tsItems,
        });
    }

    public void RefreshCaches()
    {
        // Offline, neither caches nor parameters are refreshed.
        if (Settings.IsOffline)
            return;

        var cacheIds = GetChangedCaches();
        if (cacheIds?.Count > 0)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Only the ids reported as changed are refreshed, with checkChanging off; the returned
            // error text is discarded.
            RefreshCache(out _, cacheIds, null, false);
            Mouse.OverrideCursor = null;
        }

        Settings.ParametersService.Refresh();
    }
    
    public bool RefreshCache(out string error, List<short> cacheIds = null,
                                    List<short> exceptCacheIds = null, bool checkChanging = true,
                                    bool ignoreDeleted = false)
    {
        // refresh specified/all caches
		bool result = true;
        string errorText = "";
        bool isToRefreshing;
        
        foreach (var pair in CacheDefinitions)
        {
            try
            {
                // With cacheIds given, a cache is refreshed if it is listed and, when
                // exceptCacheIds is also given, not excepted. With an empty cacheIds list plus
                // exceptions, every cache that is not excepted is refreshed; with neither list,
                // all caches are. E.g. cacheIds {1, 2} with exceptCacheIds {2} refreshes only
                // cache 1.
                if (cacheIds?.Count > 0 || exceptCacheIds?.Count > 0)
                {
                    isToRefreshing = false;
                    if (cacheIds?.Count > 0)
                    {
                        isToRefreshing = cacheIds.Contains(pair.Key);
                    }
                    if (exceptCacheIds?.Count > 0 && (isToRefreshing || cacheIds?.Count == 0))
                    {
                        isToRefreshing = !exceptCacheIds.Contains(pair.Key);
                    }
                }
                else
                {
                    isToRefreshing = true;
                }
                                
                if (isToRefreshing)
                {
                    pair.Value.Refresh(checkChanging, ignoreDeleted);
                }
            }
            catch (Exception ex)
            {
                // A failing cache is logged and the loop continues; error holds the last failure's
                // message, and the result is false if any cache failed.
                errorText = ex.Message;
                result = false;
                Log.ForContext<CacheFunctionsService>().Error(ex, ex.Message);
            }
        }
        error = errorText;
        return result;
    }

    public byte[] GetCachesMetadataFile(List<short> cacheIds)
    {
        return Client.CacheRoutes.GetCachesMetadataFile(cacheIds);
    }

    public byte[] GetCachesMetadataZipFile(List<short> cacheIds)
    {
        return Client.CacheRoutes.GetCachesMetadataZipFile(cacheIds);
    }
}
