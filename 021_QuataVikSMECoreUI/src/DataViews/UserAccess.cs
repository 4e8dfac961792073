/*
 * Shows a user's access rows and lets the view or operation right of selected rows be switched.
 * The caller sets UserId and AllNavigationTreeNodes, which ApplyParametersToDataProvider hands to
 * the provider. InitContextFunctions adds an edit command for each right the focused row allows.
 * An edit first makes sure the server holds a full access table for the user; if the table has not
 * been modified, every access-tree node is stored with both rights granted. The edit then sends
 * the row with one right inverted and refreshes that row in the panel.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Core.UI.DataViewsData;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Navigation;
using Microsoft.Extensions.DependencyInjection;
using static QuataVik.SME.Core.UI.DataViewsData.UserAccessDataProvider;
using static QuataVik.SME.Core.UI.DataViewsData.UserAccessDataProvider.DataRow;
using QuataVik.SME.Client.Models;

namespace QuataVik.SME.Core.UI.DataViews
{
    public class UserAccess: DataView<UserAccessDataProvider.DataRow, UserAccessDataProvider.Param>
    {
        /// <summary>
        /// When set, this id takes precedence over UserId in every server call below.
        /// </summary>
        protected readonly int? _localUserId;
        private readonly string _userName;

        public int UserId { get; set; }
        public Dictionary<short, AsNavigationTreeNode> AllNavigationTreeNodes { get; set; }

        public UserAccess(string userName, int? localUserId)
        {
            DataProvider = new UserAccessDataProvider();
            // No parameters are registered; the provider gets its input only through
            // ApplyParametersToDataProvider.
            FillColumnsFromDataProvider();
            _userName = userName;
            _localUserId = localUserId;
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);
            dvp.Set_ColumnVisible("AccessID", false);
            dvp.Set_ColumnVisible("SubSystem", false);
        }

        public override string HelpId => "AdminTools_Users";

        public override string Caption => String.Format(Resources.UserAccessHeader, _userName);



        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.UserId = UserId;
            ParametersProvider.AllNavigationTreeNodes = AllNavigationTreeNodes;
        }
        public override void InitContextFunctions()
        {
            // Only the focused row decides which commands appear; with no focused row, none are
            // added.
            var row = (DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            if (row == null)
                return;

            if (row.IsViewChangeable)
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "EditUserViewAccess", Resources.EditUserAccessView, EditUserViewAccess, "", "");
            if (row.IsOperChangeable)
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "EditUserOperAccess", Resources.EditUserAccessOper, EditUserOperAccess, "", "");
        }

        private void EditUserViewAccess()
        {
            EditUserAccessForFocusedOrSelectedRows();
        }

        private void EditUserOperAccess()
        {
            EditUserAccessForFocusedOrSelectedRows(true);
        }

        private void EditUserAccessForFocusedOrSelectedRows(bool editOper = false)
        {
            var rows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<DataRow>();
            foreach (var row in rows)
            {                
                // Each selected row is checked again for the matching flag, so rows that do not
                // allow the change are skipped.
                if ((editOper && row.IsOperChangeable) || (!editOper && row.IsViewChangeable))
                    EditUserAccess(row, editOper);
            }
        }

        private void EditUserAccess(DataRow row, bool editOper)
        {
            var key = new UserAccessRowKey();
            // Runs once per edited row, so each row costs one "has been modified" query to the
            // server.
            FillUserAccessTable();
            // Only the edited right is inverted and the other is copied unchanged. For example,
            // View true and Operation false edited with editOper true sends View true and
            // Operation true.
            var userAccessRow = new UserAccessRow
            {
                AccessID = row.AccessID,
                SubSystem = row.SubSystem,
                View = editOper ? row.View : !row.View,
                Operation = editOper ? !row.Operation : row.Operation
            };
            Settings.CreateApiClient().UserAccessRoutes.EditUserAccess(_localUserId ?? UserId, userAccessRow);
            key.AccessID = row.AccessID;
            key.SubSystem = row.SubSystem;
            // The row is located by its AccessID and SubSystem pair and refreshed in the panel.
            Settings.HostingEnvironment.CurrentViewPanel.Update(key);
        }

        protected virtual void FillUserAccessTable()
        {
            // Seeding happens only while the server reports the user's access as unmodified, so
            // existing edits are not overwritten.
            if (!Settings.CreateApiClient().UserAccessRoutes.UserAccessHasBeenModified(_localUserId ?? UserId))
            {
                var navigationTreeNodes = new UserAccessManagerBase().AccessTree;
                List<UserAccessRow> accessRows = new List<UserAccessRow>();
                foreach (var item in navigationTreeNodes)
                {
                    var subsystem = item.Key;
                    var viewDef = item.Value;
                    Fill(subsystem, viewDef, ref accessRows);
                }

                Settings.CreateApiClient().UserAccessRoutes.AddUserAccesses(accessRows, _localUserId ?? UserId);
            }
        }
        /// <summary>
        /// Walks the node tree depth first, adding each node before its children. Every node gets a
        /// row with View and Operation set to true under the given subsystem.
        /// </summary>
        protected static void Fill(short subsystem, AsNavigationTreeNode node, ref List<UserAccessRow> accessRows)
        {
            accessRows.Add(new UserAccessRow
            {
                AccessID = node.Command,
                SubSystem = subsystem,
                View = true,
                Operation = true
            });
            foreach (AsNavigationTreeNode child in node.ChildrenList)
            {
                Fill(subsystem, child, ref accessRows);
            }
        }

    }
}
