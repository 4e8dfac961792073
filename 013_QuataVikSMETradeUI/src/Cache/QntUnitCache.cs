/*
 * Cache definition for quantity unit rows keyed by string, registered under the QntUnits cache id
 * and flagged to be kept in local storage.
 */
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using CacheIds = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;

namespace QuataVik.SME.Trade.UI.Cache
{
    public class QntUnitCache : CacheDefinition<QntUnitCacheRow, string>
    {
		public override bool StoreInLocalStorage => true;

		public override short CacheId => CacheIds.QntUnits.Value;
    }
}
