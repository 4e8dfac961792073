/*
 * Caches tree definitions and attaches to each tree row a TreeNodesCache holding that tree's
 * nodes, shared through Settings.CoreCacheService.TreeNodes and keyed by the row's CacheId. After
 * the base refresh, each row whose Id is among the updated keys gets its node cache linked,
 * created on first sight, and then refreshed without a change check. GetTreeLeaves and
 * GetTreeNodesCache read those attached node caches.
 */
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Services;

namespace QuataVik.SME.Core.UI.Caches
{
	public class TreeCache : CacheDefinition<TreeCacheRow, string>
	{
		public override short CacheId => (short)CacheIdSE.Tree;

		protected override bool InnerRefresh(bool checkChanging, bool ignoreDeleted, out List<string> updatedKeys)
		{
			List<string> updatedKeysBase;
			base.InnerRefresh(checkChanging, ignoreDeleted, out updatedKeysBase);
			updatedKeys = updatedKeysBase;
			foreach (TreeCacheRow el in ItemsWithKeys.Values.Where(p => updatedKeysBase.Contains(p.Id)))
			{
				if (el.TreeNodeCache == null)
				{
					if (!Settings.CoreCacheService.TreeNodes.TryGetValue(el.CacheId, out TreeNodesCache treeNodesCache))
					{
						treeNodesCache = new TreeNodesCache(el.CacheId, el.NodeCaption);
						Settings.CoreCacheService.TreeNodes.Add(el.CacheId, treeNodesCache);
					}
					el.TreeNodeCache = treeNodesCache;
				}
				((TreeNodesCache)el.TreeNodeCache).Refresh(false);
			}
			return true;
		}
		public List<string> GetTreeLeaves(string treeId, string nodes)
		{
			IReadOnlyList<TreeNodesCacheRow> treeNodes = ((TreeNodesCache)GetItem(treeId).TreeNodeCache).GetList();

			List<string> listNodes = nodes.Split(',').ToList();
			List<string> result = new List<string>();
			foreach (TreeNodesCacheRow el in treeNodes)
			{
				foreach (TreeNodesCacheRow elInner in treeNodes)
				{
					// A node lies under another when the other's Path is a prefix of its own, and
					// each node matches itself, so a selected leaf is returned too. A leaf under
					// several selected codes is added once per match.
					if (el.Path.Left(elInner.Path.Length) == elInner.Path)
					{
						if (el.IsLeaf && listNodes.Exists(s => s == elInner.Code))
						{
							result.Add(el.Code);
						}
					}
				}
			}
			return result;
		}
		public TreeNodesCache GetTreeNodesCache(string treeId)
		{
			return (TreeNodesCache)GetItem(treeId).TreeNodeCache;
		}
	}
}
