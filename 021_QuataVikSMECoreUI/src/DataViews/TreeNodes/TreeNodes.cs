/*
 * Lists the nodes of one tree as a data view. The view is configured from the tree's cache row,
 * which gives captions, which columns are shown, whether a tree view is used, whether closed rows
 * are greyed out, and which extension columns are added. The constructor sets up the data
 * provider, the columns and the filter parameters. ApplyParametersToDataProvider copies those
 * parameters to the provider before a query. BeforeLoadData sets column visibility and a default
 * sort before binding. Add, edit, view, copy, history and delete actions work on the current
 * panel's focused or selected rows and go through Settings.TreeService or a server request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.TreeNodes;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Core.UI.DataViews.Reports;
using QuataVik.SME.Core.UI.DPR;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using MessageBox = System.Windows.MessageBox;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Exceptions;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace QuataVik.SME.Core.UI.DataViews.TreeNodes
{
    public class TreeNodes : DataView<TreeNodesDataProvider.DataRow, TreeNodesDataProvider.Param>
    {
        #region Methods

        /// <summary>
        /// Cached settings for this tree, read once in the constructor; every caption, flag and
        /// permission below comes from it.
        /// </summary>
        private readonly TreeCacheRow _treeCacheRow;
        public TreeNodes(string treeId)
            : base()
        {
            // Columns are filled from the data provider first, so the renames and the hidden Leaf
            // column below apply to columns that already exist.
            _treeCacheRow = Settings.CoreCacheService.Tree.GetItem(treeId, false);

            DataProvider = new TreeNodesDataProvider(treeId, _treeCacheRow.System, Settings.CreateApiClient());
            FillColumnsFromDataProvider();

            if (!string.IsNullOrWhiteSpace(_treeCacheRow.CodeCaption))
                Columns["Code"].Caption = _treeCacheRow.CodeCaption;

            if (!string.IsNullOrWhiteSpace(_treeCacheRow.SpecCaption))
                Columns["Spec"].Caption = _treeCacheRow.SpecCaption;

            // Leaf stays hidden but is still reported by IsLeafFieldName for the tree display.
            Columns["Leaf"].Visible = false;

            if (!string.IsNullOrWhiteSpace(_treeCacheRow.Extension))
            {
                AddDynamicColumns();
            }

            // ShowAsTree and ShowExpanded default to the tree's Multilevel flag. ShowClosed
            // defaults to whether closing is available. Parent starts empty.
            AddParameter("ShowAsTree", "", _treeCacheRow.Multilevel, includeCaptionToolTip: true);
            AddParameter("TreeId", "", treeId, includeCaptionToolTip: true);
            AddParameter("ShowOnlyLeafNodes", "", false, includeCaptionToolTip: true);
            AddParameter("ShowClosed", "", _treeCacheRow.IsClosedAvailable, includeCaptionToolTip: true);
            AddParameter("Parent", "", "", includeCaptionToolTip: true);
            AddParameter("ShowExpanded", "", _treeCacheRow.Multilevel, includeCaptionToolTip: true);

            AddCustomConditionalFormatting();
        }

        public override string Caption => _treeCacheRow.Caption;
        public override string HelpId => "Tree_" + _treeCacheRow.Id;
        /// <summary>
        /// Name, HelpId and DataViewGroup all use the same "Tree_" plus tree id, so each tree gets
        /// its own view identity.
        /// </summary>
        public override string Name => "Tree_" + _treeCacheRow.Id;
        public override string DataViewGroup => "Tree_" + _treeCacheRow.Id;
        public override bool AllowDocumentHistory => _treeCacheRow.IsLogAvailable;
        /// <summary>
        /// Every write action is routed through AllowOperation, while viewing and export are always
        /// allowed.
        /// </summary>
        public override bool AllowDeleteSelected => AllowDelete;
        public override bool AllowAdd => AllowOperation;
        public override bool AllowEdit => AllowOperation;
        public override bool AllowView => true;
        public override bool AllowCreateCopy => AllowOperation;
        public override bool AllowDelete => AllowOperation;
        public override bool AllowExport => true;
        /// <summary>
        /// Sets the ref flag and returns the same value. Tree mode is both allowed and the default
        /// only for a multilevel tree whose ShowAsTree parameter is on.
        /// </summary>
        public override bool TreeViewAllowed(ref bool setIsDefault)
        {
            setIsDefault = _treeCacheRow.Multilevel && ParamShowAsTree;
            return setIsDefault;
        }

        public override bool ShowExpanded()
        {
            return _treeCacheRow.Multilevel;
        }

        public override string KeyFieldName()
        {
            return "Code";
        }

        public override string ParentFieldName()
        {
            return "Parent";
        }

        public override string IsLeafFieldName()
        {
            return "Leaf";
        }

        /// <summary>
        /// Вызывается перед подключением данных к визуальному компоненту
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // The Parent column is shown only in tree mode. IsClosed is shown only when closing is
            // available and ShowClosed is on. Spec is shown only when the tree defines a spec
            // caption.
            dvp!.Set_ColumnVisible("Parent", ParamShowAsTree);
            dvp!.Set_ColumnVisible("IsClosed", _treeCacheRow.IsClosedAvailable && ParamShowClosed);

            dvp!.Set_ColumnVisible("Spec", !string.IsNullOrWhiteSpace(_treeCacheRow.SpecCaption));

            // A default sort is applied only if the user has not sorted. Multilevel trees sort by
            // Parent first and then Code, and single-level trees sort by Code alone.
            if (!dvp.IsSorted)
            {
                if (_treeCacheRow.Multilevel)
                    dvp.Set_ColumnSortOrder("Parent", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("Code", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        public bool ParamShowAsTree
        {
            get => Convert.ToBoolean(Parameters["ShowAsTree"].Value);
            set => Parameters["ShowAsTree"].Value = value;
        }
        public string ParamTreeId
        {
            get => Convert.ToString(Parameters["TreeId"].Value)!;
            set => Parameters["TreeId"].Value = value;
        }
        public string ParamParent
        {
            get => Convert.ToString(Parameters["Parent"].Value)!;
            set => Parameters["Parent"].Value = value;
        }
        public bool ParamShowClosed
        {
            get => Convert.ToBoolean(Parameters["ShowClosed"].Value);
            set => Parameters["ShowClosed"].Value = value;
        }
        public bool ParamShowOnlyLeafNodes
        {
            get => Convert.ToBoolean(Parameters["ShowOnlyLeafNodes"].Value);
            set => Parameters["ShowOnlyLeafNodes"].Value = value;
        }
        public bool ParamShowExpanded
        {
            get => Convert.ToBoolean(Parameters["ShowExpanded"].Value);
            set => Parameters["ShowExpanded"].Value = value;
        }
        /// <summary>
        /// Fetches the full node for a code through the tree service, for the edit and view
        /// windows.
        /// </summary>
        private Common.Models.TreeNodes.TreeNode? LoadTreeNode(string? code)
        {
            return Settings.TreeService.Load(_treeCacheRow.Id, code);
        }

        public override void Add()
        {
            // A new node is entered in a separate window. That window is tied to the current panel
            // through DVPID.
            IPOWindow poWindow = Settings.TreeService.CreatePOWindow(_treeCacheRow.Id);
            poWindow.DVPID = Settings.HostingEnvironment.CurrentViewPanel!.Id;
            poWindow.Show();
        }

        public override void Edit()
        {
            var focusedDataRow = (TreeNodesDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
            // Nothing happens when no row is focused.
            if (focusedDataRow is not null)
            {
                Settings.TreeService.ShowWindow(LoadTreeNode(focusedDataRow is not null ? focusedDataRow.Code : default), WindowViewMode.Edit, Settings.HostingEnvironment.CurrentViewPanel.Id);
            }
        }

        public override void View()
        {
            var focusedDataRow = (TreeNodesDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
            if (focusedDataRow is not null)
            {
                Settings.TreeService.ShowWindow(LoadTreeNode(focusedDataRow is not null ? focusedDataRow.Code : default), WindowViewMode.View, Settings.HostingEnvironment.CurrentViewPanel.Id);
            }
        }

        public override void CreateCopy()
        {
            var focusedDataRow = (TreeNodesDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
            if (focusedDataRow is not null)
            {
                // The copy is prepared by the service from the focused code and then opened in
                // Copy mode, so it is not saved until the user saves the window.
                var treeNode = Settings.TreeService.CreateCopy(_treeCacheRow.Id, focusedDataRow.Code);
                Settings.TreeService.ShowWindow(treeNode, WindowViewMode.Copy, Settings.HostingEnvironment.CurrentViewPanel.Id);
            }
        }

        public override void Delete()
        {
            string msgText;
            var focusedDataRow = (TreeNodesDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
            if (focusedDataRow is not null)
            {
                // The code for the confirmation text and the delete call comes from the focused
                // row through IRowWithKey. A blank code switches to the message that names only
                // the tree caption.
                var code = ((IRowWithKey)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow()!).GetCode();
                if (string.IsNullOrWhiteSpace(code))
                    msgText = string.Format(Resources.ConfDirDel, _treeCacheRow.Caption);
                else
                    msgText = string.Format(Resources.ConfDirDelWithCode, _treeCacheRow.NodeCaption, code);
                // No is the default button, so pressing Enter does not delete.
                if (MessageBox.Show(
                        msgText, Settings.ProgramName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    Settings.TreeService.Delete(_treeCacheRow.Id, code);

                    // A top-level row (blank Parent) is updated in place by its code; a row with a
                    // parent triggers a full refresh of the panel.
                    if (string.IsNullOrWhiteSpace(focusedDataRow.Parent))
                        Settings.HostingEnvironment.CurrentViewPanel.Update(code);
                    else
                        Settings.HostingEnvironment.CurrentViewPanel.Refresh();

                    Mouse.OverrideCursor = null;
                }
            }
        }

        public override void DeleteSelected()
        {
            // Collects server-side errors so they can be shown together after the batch finishes.
            EnumerateErrorsReportViewer reportViewer = new EnumerateErrorsReportViewer(Resources.DeleteErrors, "DeleteSelectedErrors");
            if (MessageBox.Show(Resources.ConfirmSelectedRowsDelete, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                var selectedList = Settings.HostingEnvironment.CurrentViewPanel!.GetSelectedRows<TreeNodesDataProvider.DataRow>();
                TreeNodeDeleteSelectedRequestModel requestData = new()
                {
                    TreeId = _treeCacheRow.Id,
                    Codes = selectedList.OrderByDescending(p => p.Leaf).Select(p => p.Code).ToList(),
                };
                var resultStateModel = DataProcessingRequestHelper.Execute<TreeNodeDeleteSelectedRequestModel, TreeNodeDeleteSelectedResponseModel>(
                    type: DPRType.Other,
                    name: "DeleteSelectedTreeNodes",
                    request: requestData);

                // Each entry in Exceptions is cast to TreeNodeDeleteResponseModel and only its
                // exception message is recorded.
                if (resultStateModel.Exceptions != null && resultStateModel.Exceptions.Count > 0)
                {
                    foreach (var resultState in resultStateModel.Exceptions)
                    {
                        reportViewer.AddError((resultState as TreeNodeDeleteResponseModel)!.Exception.Message);
                    }
                }

                Mouse.OverrideCursor = Cursors.Wait;

                // The tree cache and the panel are refreshed even when some deletions failed, so
                // the list shows what the server actually removed.
                Settings.CoreCacheService.Tree.Refresh(true, false);

                Settings.HostingEnvironment.CurrentViewPanel!.Refresh();
                Mouse.OverrideCursor = null;

                if (reportViewer.HasErrors)
                {
                    reportViewer.Show();
                }
                // The success count is shown every time, after the error report if there is one.
                MessageBox.Show(String.Format(Resources.RemovedDirsCount, resultStateModel.SuccessCount), Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        public override void DocumentHistory()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel != null)
            {
                // History opens only when a panel exists and a row is focused, in a separate
                // TreeLog view filtered by tree id and node code.
                var focusedDataRow = (TreeNodesDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
                if (focusedDataRow is not null)
                {
                    TreeLog logDVR = new TreeLog();
                    logDVR.ParamTreeId = _treeCacheRow.Id;
                    logDVR.ParamCode = focusedDataRow.Code;
                    logDVR.Show(openAsChild: false);
                }
            }
        }

        public override void ExportToXML(string fileName, TreeNodesDataProvider.DataRow? row)
        {
            // The base export runs first. The file is then written with the bytes the server
            // returns for the selected or focused codes.
            base.ExportToXML(fileName, row);
            var selectedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<TreeNodesDataProvider.DataRow>();
            List<string> codes = new List<string>();
            foreach (var selectedRow in selectedRows)
            {
                codes.Add(selectedRow.GetCode());
            }
            var bytes = Settings.CreateApiClient().Exchange.ExportTreeNode(_treeCacheRow.Id, codes);

            // FileMode.Create replaces any existing file at that path.
            using (var fileStream = new FileStream(fileName, FileMode.Create))
            {
                fileStream.Write(bytes);
            }
        }

        #region ServerSidePaging

        protected override void ApplyParametersToDataProvider()
        {
            // Copies the view parameters into the provider's parameter object, which is used for
            // the next load.
            ParametersProvider.TreeId = ParamTreeId;
            ParametersProvider.Parent = ParamParent;
            ParametersProvider.ShowOnlyLeafNodes = ParamShowOnlyLeafNodes;
            ParametersProvider.ShowAsTree = ParamShowAsTree;
            ParametersProvider.ShowClosed = ParamShowClosed;
            ParametersProvider.ShowOnlyLeafNodes = ParamShowOnlyLeafNodes;
        }

        /// <summary>
        /// Добавляет динамические колонки в справочник, определенные в расширении дерева
        /// </summary>
        private void AddDynamicColumns()
        {
            // The tree's Extension text is turned into an extension definition, and each element
            // adds its own columns to the view.
            var treeExtension = new UI.MetaData.Tree.TreeExtensionDefinitionEx(_treeCacheRow.Extension!, new UI.MetaData.Environment())?.Elements;
            if (treeExtension != null)
            {
                foreach (var element in treeExtension)
                {
                    ExtensionUIHelper.AddExtensionColumns(this.Columns, element);
                }
            }
        }

        private void AddCustomConditionalFormatting()
        {
            // Only trees that allow closing get the fixed rule that redraws every row where
            // IsClosed is true in a custom foreground colour.
            if (_treeCacheRow.IsClosedAvailable)
            {
                ConditionalFormattingList.Add(new AsCondititionFormat()
                {
                    Expression = "[IsClosed]",
                    ApplyToRow = true,
                    FormatName = "Custom",
                    CustomFormat = new UserDefinedFormat()
                    {
                        ForegroundColor = "#B3B3B3",
                    },
                    IsFixed = true
                });
            }
        }

        #endregion

        #endregion
    }
}
