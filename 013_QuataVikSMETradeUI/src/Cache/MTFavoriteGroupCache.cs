/*
 * Registers the favourite-group cache keyed by int, kept out of shared local storage and stored
 * per user only when offline mode is available.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache;

public class MTFavoriteGroupCache : CacheDefinition<MTFavoriteGroupCacheRow, int>
{
    public override short CacheId => CacheIdSE.MTFavoriteGroups;

    public override bool StoreInLocalStorage => false;
    public override bool StoreInUserBasedLocalStorage => Settings.OfflineModeIsAvailable;
}
