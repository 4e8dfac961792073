/*
 * Cache function service bound to the trade service: it gets its API client from
 * TradeSettings.CreateTradeClient and adds the TradeCacheService definitions after the base ones.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.UI.Cache;

namespace QuataVik.SME.Trade.UI.Services
{
    public class TradeCacheFunctionsService : CacheFunctionsService
    {
        /// <summary>
        /// Используется подключение клиента к сервису сделок
        /// </summary>
        protected override ApiClient Client => TradeSettings.CreateTradeClient();


        /// <summary>
        /// Кэши
        /// </summary>
        protected override void AddCacheDefinitions()
        {
            // The base definitions are registered first, then the trade caches.
            base.AddCacheDefinitions();

            AddCacheDefinitions<TradeCacheService>(TradeSettings.TradeCacheService);
        }

    }
}
