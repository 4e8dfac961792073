using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache
{
	/// <summary>
	/// Кэш Discount
	/// </summary>
	public class DiscountCache : CacheDefinition<DiscountCacheRow, string>
	{
		/// <summary>
		/// Получить id кэша
		/// </summary>
		public override short CacheId => CacheIdSE.Discounts.Value;
	}
}
