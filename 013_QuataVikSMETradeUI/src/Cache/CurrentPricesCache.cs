using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache
{
    /// <summary>
    /// Cache of current prices, keyed by a composite row key and kept in local storage.
    /// </summary>
    public class CurrentPricesCache : CacheDefinition<CurrentPricesCacheRow, CurrentPricesCacheRow.RowKey>
    {
        /// <summary>
        /// Получить id кэша
        /// </summary>
        public override short CacheId => CacheIdSE.CurrentPrices.Value;

        /// <summary>
        /// Признак, что нужно сохранять каждую запись локально
        /// </summary>
        public override bool StoreInLocalStorage => true;
    }
}
