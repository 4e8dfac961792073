/*
 * Describes caches and the service over them: each ICacheDefinition has a short id, storage
 * options, a GetTS byte array, a refresh call and a key-to-name lookup, while the service holds
 * definitions in a dictionary keyed by short, refreshes one or many caches, lists changed ones and
 * packs metadata into byte arrays, plain or zipped.
 */
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using System.Collections.Generic;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Core.UI.Services
{
    public interface ICacheDefinition
    {
        short CacheId { get; }
        bool StoreInUserBasedLocalStorage { get; }
        byte[] GetTS();
        bool StoreInLocalStorage { get; }
        void Refresh(bool checkChanging = true, bool ignoreDeleted = false);
        string GetItemName(string key);
    }
    
    public interface ICacheFunctionsService
    {
        Dictionary<short, ICacheDefinition> CacheDefinitions { get; }
        CacheResponse<T> Refresh<T>(CacheRequest request) where T : CacheRowBase, new();
        void RefreshServiceCaches();
        void ReloadServiceCaches();
        void RefreshCaches();
        /// <summary>
        /// Returns success as bool with failure text in error; cacheIds and exceptCacheIds both
        /// default to null.
        /// </summary>
        bool RefreshCache(out string error, List<short> cacheIds = null, List<short> exceptCacheIds = null, bool checkChanging = true, bool ignoreDeleted = false);
        List<short> GetChangedCaches();
        /// <summary>
        /// This overload takes the caller's ChangedCachesRequestRow items, while the one above
        /// takes none.
        /// </summary>
        List<short> GetChangedCaches(List<ChangedCachesRequestRow> tsItems);
        byte[] GetCachesMetadataFile(List<short> cacheIds);
        byte[] GetCachesMetadataZipFile(List<short> cacheIds);
    }
}
