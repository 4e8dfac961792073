/*
 * Builds a flat, indented list of one user's menu access rights. Execute finds the subsystems
 * available to the user in the current database, fetches the user's access entries for those
 * subsystems, then walks each matching navigation tree depth first through Fill, adding one row
 * per node. Nodes without a stored entry default to allowed. Rows collect in the instance fields
 * _userAccesses and _result, which Execute resets on each call, so Fill relies on Execute having
 * loaded _userAccesses first. A single composite key narrows the result to one row.
 */
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.UserAccess;
using QuataVik.SME.Core.UI.Navigation;

namespace QuataVik.SME.Core.UI.DataViewsData
{
    public class UserAccessDataProvider : DataProvider<UserAccessDataProvider.DataRow, UserAccessDataProvider.Param>
    {
        /// <summary>
        /// Set by Execute before any Fill call; Fill searches it for each node.
        /// </summary>
        private List<NavigatorNodeAccess> _userAccesses;

        /// <summary>
        /// The same instance is reused across calls and is returned directly when there are no
        /// keys, so a later Execute replaces the Rows a caller already holds.
        /// </summary>
        private readonly DataProviderResult<DataRow> _result = new DataProviderResult<DataRow>();

        public UserAccessDataProvider() : base(null)
        {
        }

        public override string Name { get; } = "UserAccess";

        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = Resources.UserAccessHeader
            };
            List<Column> list = new List<Column>
            {
                new Column
                {
                    Name = "Menu",
                    Caption = Resources.UserAccessMenu,
                    Source = "Menu"
                },
                new Column
                {
                    Name = "AccessID",
                    Caption = "AccessID",
                    Source = "AccessID"
                },
                new Column
                {
                    Name = "SubSystem",
                    Caption = Resources.SubSystem,
                    Source = "SubSystem"
                },
                new Column
                {
                    Name = "View",
                    Caption = Resources.UserAccessView,
                    Source = "View",
                    Type = SupportedType.Boolean
                },
                new Column
                {
                    Name = "Operation",
                    Caption = Resources.UserAccessOper,
                    Source = "Operation",
                    Type = SupportedType.Boolean
                }
            };
            schema.Columns = list;
            return schema;
        }

        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            // Cleared first so rows from a previous call do not accumulate.
            _result.Rows = [];
            var availableSubsystems = DataViews.Directories.Users.GetAvailableSubsystems(param.UserId, UI.Settings.LoginService.DatabaseId).ToList();
            // Subsystem ids are sent as one comma-joined string; for example, ids 1 and 3 become
            // "1,3".
            _userAccesses = UI.Settings.CreateApiClient().UserAccessRoutes.GetUserAvailableAccessTree(param.UserId, string.Join(',', availableSubsystems));
            // Only root nodes whose subsystem key is available to the user are walked.
            foreach (var item in param.AllNavigationTreeNodes.Where(kv => availableSubsystems.Contains(kv.Key)))
            {
                Fill(item.Key, item.Value, string.Empty);
            }

            if (keys != null)
            {
                if (keys.Count > 1)
                {
                    throw new ASException(Resources.NotSupportSeveralKeys);
                }

                // The key must be a boxed UserAccessRowKey. The whole tree is still built first,
                // then searched. When nothing matches, FirstOrDefault yields null, and that null
                // is still placed in Rows.
                DataRow.UserAccessRowKey keyPair = (DataRow.UserAccessRowKey)keys[0];
                return new DataProviderResult<DataRow>
                {
                    Rows =
                    {
                        _result.Rows.FirstOrDefault(x => x.SubSystem == keyPair.SubSystem && x.AccessID == keyPair.AccessID)}
                };
            }

            return _result;
        }



        /// <summary>
        /// Adds the node, then its children recursively, in pre-order. Each level adds four spaces
        /// to the prefix: a root header is unindented, a child gets 4 spaces, and a grandchild gets
        /// 8.
        /// </summary>
        private void Fill(short subsystem, AsNavigationTreeNode node, string prefix)
        {
            // Access entries are matched on both the subsystem and the node's Command value.
            var userAccess = _userAccesses.FirstOrDefault(x => x.SubsystemId == subsystem && x.NodeAccessId == node.Command);

            DataRow row = new DataRow
            {
                SubSystem = subsystem,
                AccessID = node.Command,
                Menu = prefix + node.Header,
                View = userAccess?.AllowView ?? true,
                Operation = userAccess?.AllowOperation ?? true,
                IsOperChangeable = node.IsOperChangeable,
                IsViewChangeable = node.IsViewChangeable
            };
            _result.Rows.Add(row);

            foreach (var item in node.ChildrenList)
            {
                Fill(subsystem, item, prefix + new string(' ', 4));
            }
        }

        public class DataRow : ExtendableRow, IMatchedUpdateKey
        {
            public short SubSystem { get; set; }

            public short AccessID { get; set; }

            public bool View { get; set; }

            public bool Operation { get; set; }

            public bool IsViewChangeable { get; set; }

            public bool IsOperChangeable { get; set; }

            public string Menu { get; set; }

            /// <summary>
            /// Casts key to UserAccessRowKey, so any other key type throws. A row matches only when
            /// both parts are equal.
            /// </summary>
            public bool Matched(object key)
            {
                UserAccessRowKey keyPair = (UserAccessRowKey)key;
                return keyPair.SubSystem == SubSystem && keyPair.AccessID == AccessID;
            }

            /// <summary>
            /// Composite key, because the same AccessID can appear under different subsystems.
            /// </summary>
            public struct UserAccessRowKey
            {
                public short SubSystem;

                public short AccessID;
            }
        }

        public class Param
        {
            /// <summary>
            /// Defaults to -1 until a caller sets a real user id.
            /// </summary>
            public int UserId { get; set; } = -1;

            public Dictionary<short, AsNavigationTreeNode> AllNavigationTreeNodes { get; set; }
        }
    }
}
