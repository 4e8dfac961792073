/*
 * Cache definition for substitute item group code–caption rows keyed by string, registered under
 * the SubstituteItemsGroups cache id.
 */
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using CacheIds = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;

namespace QuataVik.SME.Trade.UI.Cache
{
    public class SubstituteItemsGroupCache : CacheDefinition<CodeCaptionPairsCacheRow, string>
    {
		public override short CacheId => CacheIds.SubstituteItemsGroups.Value;
    }
}
