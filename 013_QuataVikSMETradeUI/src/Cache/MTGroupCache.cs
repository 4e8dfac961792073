/*
 * Registers the string-keyed group cache under the MTGroup cache id and turns on local storage for
 * it.
 */
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache;

public class MTGroupCache : CacheDefinition<MTGroupCacheRow, string>
{
    public override bool StoreInLocalStorage => true;
    public override short CacheId => CacheIdSE.MTGroup;
}
