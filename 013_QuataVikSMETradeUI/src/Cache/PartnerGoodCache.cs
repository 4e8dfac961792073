/*
 * Caches partner-to-good mapping rows under a composite key. It resolves a partner's goods through
 * the partner cache, and finds the good mapped to a partner's own item code.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache;

public class PartnerGoodCache : CacheDefinition<PartnerGoodCacheRow, PartnerGoodCacheRow.RowKey>
 {
        public override short CacheId => CacheIdSE.PartnerGoods;

        /// <summary>
        /// Turns the partner code into an Id through the partner cache and then keeps the rows
        /// whose PartID equals that Id.
        /// </summary>
        public IReadOnlyList<PartnerGoodCacheRow> GetPartnerGoodsList(string partnerCode)
        { 
            var partnerId = TradeSettings.TradeCacheService.Partner.GetItem(partnerCode).Id;
            return GetList(p => p.PartID == partnerId);
        }

        /// <summary>
        /// Linear scan that returns the first row matching both the partner id and the partner's
        /// item code, or null.
        /// </summary>
        public PartnerGoodCacheRow GetItemFromMapping(int partId, string partItemCode)
        {
            return GetList().FirstOrDefault(p => p.PartID == partId && p.PartItemCode == partItemCode);
        }
 }
