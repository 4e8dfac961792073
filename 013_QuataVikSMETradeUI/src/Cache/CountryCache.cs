using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Cache
{
	/// <summary>
	/// Кэш Country
	/// </summary>
	public class CountryCache : CacheDefinition<CodeCaptionPairsCacheRow, string>
	{
		/// <summary>
		/// Получить id кэша
		/// </summary>
		public override short CacheId => CacheIdSE.Countries.Value;
	}
}
