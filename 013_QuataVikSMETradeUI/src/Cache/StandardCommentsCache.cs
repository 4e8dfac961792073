/*
 * Cache of standard comment code–caption pairs that also exposes their captions as a plain string
 * list.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Collections.Generic;
using System.Linq;
using CacheIds = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;

namespace QuataVik.SME.Trade.UI.Cache
{
    public class StandardCommentsCache : CacheDefinition<CodeCaptionPairsCacheRow, string>
    {
		public override short CacheId => CacheIds.StandardComments.Value;

		public List<string> GetCaptionsList()
		{
            // In offline mode an empty list is returned and the cache is not read at all.
            if (Settings.IsOffline)
            {
                return [];
            }
            // Sorting by Code keeps the caption order the same on every call, whatever order the
            // cache holds its rows in.
            return GetList().OrderBy(x => x.Code).Select(x => x.Name).ToList();
		}
	}
}
