/*
 * Provides the nodes of one tree as drop-down rows, with the tree found in the tree cache by id at
 * construction. GetSchema adds Parent, Closed and Spec columns only when that tree row enables
 * them. Execute reads that tree's node cache, filtered by parent, leaf status and closed status
 * when asked. Its rows come back sorted by parent and then by code.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI.Caches;

namespace QuataVik.SME.Core.UI.DropDownsData
{
    public class TreeNodesDataProvider : DataProvider<TreeNodesDataProvider.DataRow, TreeNodesDataProvider.Param>
    {
        /// <summary>
        /// Looked up once in the constructor; GetSchema and Execute both take their settings and
        /// the node cache from this row.
        /// </summary>
        private readonly Common.Models.Caches.TreeCacheRow _treeCacheRow;
        public override string Name => "TreeNodes";

        public TreeNodesDataProvider(string treeId) : base(null)
        {
            _treeCacheRow = Core.UI.Settings.CoreCacheService.Tree.GetItem(treeId);
        }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = Name,
                Caption = _treeCacheRow.Caption,
                Columns =
                [
                    new()
                    {
                        Name = nameof(DataRow.Code),
                        Caption = !string.IsNullOrWhiteSpace(_treeCacheRow.CodeCaption) ? _treeCacheRow.CodeCaption : Resources.Code,
                        Source = nameof(DataRow.Code),
                    },
                    new()
                    {
                        Name = nameof(DataRow.Name),
                        Caption = Resources.Name,
                        Source = nameof(DataRow.Name),
                    },
                ],
            };

            if (_treeCacheRow.Multilevel)
                schema.Columns.Add(
                    new()
                    {
                        Name = nameof(DataRow.Parent),
                        Caption = Resources.Parent,
                        Source = nameof(DataRow.Parent),
                    });

            if (_treeCacheRow.IsClosedAvailable)
                schema.Columns.Add(
                    new()
                    {
                        Name = nameof(DataRow.IsClosed),
                        Caption = Resources.Closed,
                        Source = nameof(DataRow.IsClosed),
                        Type = SupportedType.Boolean
                    });

            if (!string.IsNullOrWhiteSpace(_treeCacheRow.SpecCaption))
                schema.Columns.Add(
                    new()
                    {
                        Name = nameof(DataRow.Spec),
                        Caption = !string.IsNullOrWhiteSpace(_treeCacheRow.SpecCaption) ? _treeCacheRow.SpecCaption : Resources.SpecField,
                        Source = nameof(DataRow.Spec),
                    });

            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null!, bool withoutAccessCheck = false, HashSet<string> columns = null!)
        {
            // The node cache lives on the tree row and is cast to TreeNodesCache here, and a
            // reload request refreshes it before any read.
            var cache = (TreeNodesCache)_treeCacheRow.TreeNodeCache;
            if (settings?.ReloadData is true)
            {
                cache.Refresh(true);
            }

            var result = new DataProviderResult<DataRow>() { Rows = [] };
            // Stays null when no filter is asked for, that is, no parent code, ShowOnlyLeafNodes
            // false and ShowClosed true; GetList then receives it as is.
            Func<Common.Models.Caches.TreeNodesCacheRow, bool> predicate = null;
            if (!string.IsNullOrWhiteSpace(param.ParentCode) || param.ShowOnlyLeafNodes || !param.ShowClosed)
            {
                var parentCacheRow = cache.GetItem(param.ParentCode, false);
                // An unknown parent code returns an empty result instead of falling back to the
                // whole tree.
                if (!string.IsNullOrWhiteSpace(param.ParentCode) && parentCacheRow is null)
                    return result;

                // A node passes when three tests hold. First, it lies under the parent: its Path
                // starts with the parent's trimmed Path and its code differs from the parent's own
                // code, which leaves the parent out. Second, it is a leaf if only leaves are
                // wanted. Third, it is open unless closed nodes are shown. So ShowClosed false
                // with no parent code keeps every open node.
                predicate = (p) => ((string.IsNullOrWhiteSpace(param.ParentCode) || p.Path.StartsWith(parentCacheRow?.Path.Trim()) && p.Code.Trim() != param.ParentCode.Trim()) &&
                    (!param.ShowOnlyLeafNodes || p.IsLeaf)) &&
                    (param.ShowClosed || !p.IsClosed);
            }

            foreach (var item in cache.GetList(predicate))
            {
                result.Rows.Add(new DataRow(item.Code, item.Name, item.Parent, item.Spec, item.IsLeaf, item.IsClosed));
            }

            // The default string comparer sorts null parents before any parent code, so root nodes
            // come first.
            result.Rows = result.Rows.OrderBy(p => p.Parent).ThenBy(p => p.Code).ToList();

            return result;
        }

        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }
            public string Name { get; set; }
            public string Parent { get; set; }
            public bool IsClosed { get; set; }
            public string Spec { get; set; }
            public bool IsLeaf { get; set; }

            public DataRow()
            {
            }

            public DataRow(string code, string caption, string parent, string spec, bool isLeaf, bool isClosed)
            {
                Code = code;
                Name = caption;
                Parent = parent;
                Spec = spec;
                IsLeaf = isLeaf;
                IsClosed = isClosed;
            }
        }

        public class Param
        {
            public string ParentCode { get; set; }

            public bool ShowOnlyLeafNodes { get; set; }

            public bool ShowClosed { get; set; }
        }
    }
}
