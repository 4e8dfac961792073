using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Collections.Generic;
using System.Linq;

namespace QuataVik.SME.Trade.UI.Cache
{
    /// <summary>
    /// Кэш Cashes
    /// </summary>
    public class CashCache : CacheDefinition<CashCacheRow, string>
    {
        /// <summary>
        /// Получить id кэша
        /// </summary>
        public override short CacheId => CacheIdSE.Cashes.Value;

        /// <summary>
        /// Признак, что нужно сохранять каждую запись локально
        /// </summary>
        public override bool StoreInLocalStorage => true;

        /// <summary>
        /// Returns the non-cash info of a cash desk, or null when none matches.
        /// </summary>
        public List<CashCacheRow.NonCashInfo> GetNonCashInfoListByCashCode(string code)
        {
            var items = GetList();
            // A blank code matches the first cash desk in the list instead of none.
            var nonCashIngo = items.FirstOrDefault(x => string.IsNullOrWhiteSpace(code) || x.Code == code);

            return nonCashIngo?.NonCashInfoList;
        }
    }
}
