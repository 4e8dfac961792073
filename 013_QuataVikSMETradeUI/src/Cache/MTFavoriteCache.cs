/*
 * Registers the favourites cache, keyed by a composite row key, kept out of shared local storage
 * and kept per user only when offline mode is available.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache;

public class MTFavoriteCache : CacheDefinition<MTFavoriteCacheRow, MTFavoriteCacheRow.RowKey>
{
    public override short CacheId => CacheIdSE.MTFavorites;

    public override bool StoreInLocalStorage => false;
    public override bool StoreInUserBasedLocalStorage => Settings.OfflineModeIsAvailable;
}
