using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache
{
    /// <summary>
    /// Кэш для хранения информации по последней смене кассира
    /// </summary>
    public class CashierShift : CacheDefinition<CashierShiftCacheRow, CashierShiftCacheRow.RowKey>
    {
        /// <summary>
        /// Получить id кэша
        /// </summary>
        public override short CacheId => CacheIdSE.CashierShift.Value;

        /// <summary>
        /// Признак, что нужно сохранять каждую запись локально
        /// </summary>
        public override bool StoreInLocalStorage => true;
    }
}
