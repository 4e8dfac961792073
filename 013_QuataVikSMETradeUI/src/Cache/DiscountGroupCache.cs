using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache
{
	/// <summary>
	/// Кэш DiscountGroup
	/// </summary>
	public class DiscountGroupCache : CacheDefinition<DiscountGroupCacheRow, string>
	{
		/// <summary>
		/// Получить id кэша
		/// </summary>
		public override short CacheId => CacheIdSE.DiscountGroups.Value;
	}
}
