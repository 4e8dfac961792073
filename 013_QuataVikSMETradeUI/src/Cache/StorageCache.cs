/*
 * Cache definition for storage rows keyed by string, registered under the Storages cache id and
 * also kept in local storage.
 */
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using CacheIds = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;

namespace QuataVik.SME.Trade.UI.Cache
{
    public class StorageCache : CacheDefinition<StoragesCacheRow, string>
	{
		public override short CacheId => CacheIds.Storages.Value;

		public override bool StoreInLocalStorage => true;
	}
}
