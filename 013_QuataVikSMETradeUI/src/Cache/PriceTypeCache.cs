/*
 * Registers the string-keyed price type cache under the PriceTypes id, with local storage enabled.
 */
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache;

public class PriceTypeCache : CacheDefinition<PriceTypeCacheRow, string>
{
    public override short CacheId => CacheIdSE.PriceTypes;
    public override bool StoreInLocalStorage => true;
}
