/*
 * Cache definition for segment code–caption rows keyed by string, registered under the Segments
 * cache id and using base class defaults otherwise.
 */
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Trade.Common.SmartEnums;
using CacheIds = QuataVik.SME.Trade.Common.SmartEnums.CacheIdSE;

namespace QuataVik.SME.Trade.UI.Cache
{
    public class SegmentCache : CacheDefinition<CodeCaptionPairsCacheRow, string>
    {
		public override short CacheId => CacheIds.Segments.Value;
    }
}
