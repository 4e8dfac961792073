/*
 * Requests for cache updates: either one cache by id with its timestamps and per-key row
 * timestamps, or a list of caches, each with its last known timestamp. The byte-array timestamps
 * are carried as is, without interpretation here.
 */
namespace QuataVik.SME.Common.Models.Caches;

public class CacheRequest
    {
        /// <summary>
        /// required makes every object initializer set CacheId.
        /// </summary>
        public required Int16 CacheId { get; set; } 
        public byte[]? TS { get; set; }
        public byte[]? RowsMaxTS { get; set; }
        public List<CacheRequestRow>? TSItems { get; set; }
    }

    public class CacheRequestRow
    {
        public string? Key { get; set; }
        public byte[]? TS { get; set; }
        public CacheRequestRow() { }
        public CacheRequestRow(string key, byte[] ts)
        {
            Key = key;
            TS = ts;
        }
    }

    public class ChangedCachesRequest
    {
        public List<ChangedCachesRequestRow>? TSItems { get; set; }
    }

    public class ChangedCachesRequestRow
    {
        public Int16 CacheId { get; set; }
        public byte[]? TS { get; set; }
        public ChangedCachesRequestRow() { }
        public ChangedCachesRequestRow(Int16 cacheId, byte[] ts)
        {
            CacheId = cacheId;
            TS = ts;
        }
    }
