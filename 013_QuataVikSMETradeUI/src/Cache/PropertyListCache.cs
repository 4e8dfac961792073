/*
 * Cache definition for property list rows, with a lookup that finds one row by caption and
 * destination code.
 */
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Linq;
using CacheIds = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;

namespace QuataVik.SME.Trade.UI.Cache
{
    public class PropertyListCache : CacheDefinition<PropertyListCacheRow, PropertyListCacheRow.RowKey>
	{
		public override short CacheId => CacheIds.PropertiesList.Value;

		/// <summary>
		/// Several rows can share a caption and destination. Ordering by Code returns the one with
		/// the lowest code, and the result is null when no row matches.
		/// </summary>
		public PropertyListCacheRow GetPropertyByCaption(string caption, string destCode = "")
		{
			return GetList(p => p.Caption == caption && p.DestCode == destCode ).OrderBy(p => p.Code).FirstOrDefault();
		}
	}
}
