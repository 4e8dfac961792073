/*
 * Holds the nodes of one tree; the two-argument constructor supplies that tree's cache id and
 * caption.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.Services;

namespace QuataVik.SME.Core.UI.Caches
{
	public class TreeNodesCache : CacheDefinition<TreeNodesCacheRow, string>
	{
		public TreeNodesCache() : base() { }
		public TreeNodesCache(short cacheId,string caption) : base(cacheId, caption) { }
	}
}
