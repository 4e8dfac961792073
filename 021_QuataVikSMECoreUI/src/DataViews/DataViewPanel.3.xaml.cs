/*
 * Adds the data view panel's row actions, data reloading and keyboard handling, and supplies the
 * grid's and tree's unbound column values. Work on rows is handed to IDV, while the panel keeps
 * the grid, the selection and the transactions panel in step around it. Row selection in the flat
 * grid is held in selectedRows as list-source indices, so deleting or removing rows has to shift
 * those indices to keep them in step. RefreshInner is the shared reload path: it guards against
 * running twice at once, loads inside a grid data update, then rebinds and restores layouts,
 * totals and tree expansion.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Client.Data;

using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models;

using DevExpress.Data;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;

using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace QuataVik.SME.Core.UI.DataViews
{
    public partial class DataViewPanel
    {
        /// <summary>
        /// Returns false when no row is selected and none is focused, and throws ASException when
        /// IDV reports no exchangeable row. Without a file name, an export dialog is shown with a
        /// default name built from the current time, for example 3 February at 14:05 gives
        /// "Export_0203_1405". If the dialog yields a blank name, nothing is exported but the
        /// method still returns true.
        /// </summary>
        public bool ExportToXML(string fileName = "")
        {
            if (!GetSelectedAny() && FocusedRow() == null)
                return false;

            if (!IDV.ExistExchangeableRow)
                throw new ASException(Common.Resources.XMLExportNotSupported);

            try
            {
                if (string.IsNullOrWhiteSpace(fileName))
                    fileName = Settings.CommonCoreHelper.GetFileNameFromExportDialog(
                        ".xml",
                        "XML Files (.xml)|*.xml",
                        "Export_" + DateTime.Now.ToString("MMdd_HHmm"), true);

                Mouse.OverrideCursor = Cursors.Wait;

                // If the file name is not an empty string open it for saving.
                if (!string.IsNullOrWhiteSpace(fileName))
                    IDV.ExportToXML(fileName, FocusedRow());

                Mouse.OverrideCursor = null;

                return true;
            }
            catch (Exception ex)
            {
                // Any failure during the dialog or the export is passed to ThrowStorageException
                // together with the file name reached so far.
                ex.ThrowStorageException(fileName);
                return false;
            }
        }

        /// <summary>
        /// Does nothing without a focused row; otherwise closes any grid context menu still open
        /// before IDV performs the delete.
        /// </summary>
        public void Delete()
        {
            if (FocusedRow() == null)
                return;
            if (_shownGridMenu != null)
                _shownGridMenu.ClosePopup();

            IDV.Delete();
        }

        /// <summary>
        /// Same guard and menu handling as Delete, then IDV creates the copy.
        /// </summary>
        public void CreateCopy()
        {
            if (FocusedRow() == null)
                return;
            if (_shownGridMenu != null)
                _shownGridMenu.ClosePopup();

            IDV.CreateCopy();
        }

        /// <summary>
        /// Same guard and menu handling as Delete, then IDV shows the history.
        /// </summary>
        public void DocumentHistory()
        {
            if (FocusedRow() == null)
                return;
            if (_shownGridMenu != null)
                _shownGridMenu.ClosePopup();

            IDV.DocumentHistory();
        }

        /// <summary>
        /// Parameters are applied and the data reloaded only when IDV's dialog returns true; the
        /// reload uses ChangeParams as its refresh type, and bar states are recalculated
        /// afterwards.
        /// </summary>
        public void ShowDialog()
        {
            if (IDV.ShowDialog(true, true, null))
            {
                IDV.ApplyDataViewDefinitionParameters();
                RefreshInner(RefreshType.ChangeParams);
                SetBarStates();
            }
        }



        /// <summary>
        /// Public entry point; suppressLoadIndication skips both progress windows and forces the
        /// in-place load path.
        /// </summary>
        public void Refresh(bool suppressLoadIndication = false)
        {
            RefreshInner(RefreshType.Refresh, suppressLoadIndication);
        }

        /// <summary>
        /// Transactions mode is switched off for the duration of the load and restored from the
        /// check item near the end, so the totals panel is rebuilt only after the data and layouts
        /// are in place.
        /// </summary>
        private void RefreshInner(DataViewPanel.RefreshType refreshType, bool suppressLoadIndication = false)
        {
            bool showTr = ShowTransactionsCheckItem.IsChecked.Value;
            ShowTransactionsMode = false;

            // Re-entrancy guard: a refresh already in progress makes further calls return here.
            if (InRefresh != DataViewPanel.RefreshType.None)
                return;

            InRefresh = refreshType;

            PanelIsLoaded = false;

            IDV.BeforeLoadData(this);
            IDV.AddDirectoryLinksToColumns(this);
            // Only the final branch loads data here, sets PanelIsLoaded and resets InRefresh; in
            // the two progress-window branches the load is left to IDV.
            if (!suppressLoadIndication && IDV.LoadingIndication == LoadIndication.Always)
                IDV.ShowProgressWindow(this);
            else if (!suppressLoadIndication && IDV.LoadingIndication == LoadIndication.AlwaysInside)
                IDV.ShowProgressWindowInside(this);
            else
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Begin/EndDataUpdate batch the load into one grid update; the finally block makes
                // sure the update is ended and the selection cleared even if loading throws.
                Grid.BeginDataUpdate();
                try
                {
                    IDV.LoadData(LoadSource.None);
                    IDV.AfterLoadData(this);
                    IDV.LoadReferenceColumns();
                    // Set only when LoadData, AfterLoadData and LoadReferenceColumns all complete
                    // without an exception.
                    PanelIsLoaded = true;
                }
                finally
                {
                    ClearSelection();
                    Grid.EndDataUpdate();
                }

                Mouse.OverrideCursor = null;
                InRefresh = RefreshType.None;
            }

            SetCaption();

            BindData();
            FillDetail();
            FitColumns();

            ShowTransactionsMode = showTr;
            ShowTotalsPanel();

            LoadLayouts();

            // The filter is cleared around ExpandAllNodes and then put back, so the expansion runs
            // over the unfiltered node set.
            var savedFilter = Grid.FilterString;
            Grid.FilterString = "";

            if (Grid.View == TreeView && IDV.ShowExpanded())
                TreeView.ExpandAllNodes();

            Grid.FilterString = savedFilter;

            // The cursor reset is queued at Loaded priority, so it runs after higher-priority
            // dispatcher work such as rendering.
            Settings.HostingEnvironment.Dispatcher.BeginInvoke(new Action(() => Mouse.OverrideCursor = null), System.Windows.Threading.DispatcherPriority.Loaded);
        }


        /// <summary>
        /// The transactions control is placed in the bottom host, or in the right host when
        /// showTotalsAtRight is set, and only that host is shown; both stay collapsed when the mode
        /// is off or the panel has not loaded. Each branch first empties the other host, because a
        /// WPF element can be the content of only one control at a time.
        /// </summary>
        private void ShowTotalsPanel()
        {
            if (ShowTransactionsMode)
            {
                if (PanelIsLoaded)
                {
                    IDV.ShowTransactions(showTotalsAtRight);
                    if (!showTotalsAtRight)
                    {
                        TotalsPanelRight.Content = null;
                        TotalsPanel.Content = TransactionsControl;

                        TotalsPanel.Visibility = Visibility.Visible;
                        TotalsPanelRight.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        TotalsPanel.Content = null;
                        TotalsPanelRight.Content = TransactionsControl;

                        TotalsPanelRight.Visibility = Visibility.Visible;
                        TotalsPanel.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    TotalsPanel.Visibility = Visibility.Collapsed;
                    TotalsPanelRight.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                TotalsPanel.Visibility = Visibility.Collapsed;
                TotalsPanelRight.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Builds the grid menu, places it at the mouse point when one exists, and shows it through
        /// DevExpress; marking the event handled stops the standard WPF context menu.
        /// </summary>
        private void Grid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            GetGridContextMenu();
            if (GridContextMenu != null)
                GridContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
            BarManager.SetDXContextMenu(Grid, GridContextMenu);
            ContextMenuManager.ShowElementContextMenu(Grid);

            e.Handled = true;
        }

        /// <summary>
        /// Only get requests are answered; set requests are ignored. The selection column reads
        /// selectedRows by list-source index, the leaf column is always true in the flat grid, and
        /// other columns without an expression editor read the dynamic value of IDV.Data at that
        /// index. Any exception is swallowed, leaving the cell with whatever value it had so far.
        /// </summary>
        private void Grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            try
            {
                if (e.Column.Name == _selectedColumnName)
                {
                    if (e.IsGetData)
                    {
                        // An empty selection set answers false without a lookup.
                        if (selectedRows.Count != 0)
                        {
                            e.Value = selectedRows.Contains(e.ListSourceRowIndex);
                        }
                        else
                        {
                            e.Value = false;
                        }
                    }
                }
                else if (e.Column.Name == _isLeafColumnName)
                {
                    if (e.IsGetData)
                    {
                        e.Value = true;
                    }
                }
                else if (e.IsGetData)
                {
                    if (!e.Column.AllowUnboundExpressionEditor)
                    {
                        IDynamicValue row = (IDynamicValue)IDV.Data[e.ListSourceRowIndex];
                        e.Value = row.GetDynamicValue(e.Column.FieldName);
                    }
                    else if (e.Value is UnboundErrorObject)
                    {
                        e.Value = Common.Resources.UnboundErrorObjectValue;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Negative row handles are skipped, so only data rows get values. Unlike the grid,
        /// selection here comes from the tree view itself rather than selectedRows, and IDV.Data is
        /// indexed by row handle.
        /// </summary>
        private void Tree_CustomUnboundColumnData(object sender, DevExpress.Xpf.Grid.TreeList.TreeListUnboundColumnDataEventArgs e)
        {
            try
            {
                if (e.Node.RowHandle < 0)
                    return;

                if (e.Column.Name == _selectedColumnName)
                {
                    if (e.IsGetData)
                    {
                        e.Value = TreeView.IsRowSelected(e.Node.RowHandle);
                    }
                }
                else if (e.Column.Name == _isLeafColumnName)
                {
                    if (e.IsGetData)
                    {
                        // With no leaf field name from IDV, a node counts as a leaf when it has no
                        // children; otherwise the named field's cell value is used.
                        if (string.IsNullOrWhiteSpace(IDV.IsLeafFieldName()))
                            e.Value = !e.Node.HasChildren;
                        else
                            e.Value = Grid.GetCellValue(e.Node.RowHandle, IDV.IsLeafFieldName());
                    }
                }
                else if (e.IsGetData)
                {
                    // Hidden columns receive no value.
                    if (e.Column.Visible)
                    {
                        IDynamicValue row = (IDynamicValue)IDV.Data[e.Node.RowHandle];
                        e.Value = row.GetDynamicValue(e.Column.FieldName);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the list indices of rows returned by GetDataRowHandles are removed from
        /// selectedRows; any other indices stay in the set.
        /// </summary>
        public void ClearSelection()
        {
            Grid.UnselectAll();
            if (Grid.View == TreeView)
                TreeView.UncheckAllNodes();
            foreach (int rowHandle in GetDataRowHandles())
            {
                int rowIndex = Grid.GetListIndexByRowHandle(rowHandle);
                selectedRows.Remove(rowIndex);
            }
        }

        /// <summary>
        /// Keeps selectedRows in step after the row at list index index is removed. Example:
        /// selected {1, 4, 6} and index 4 deleted: 4 is dropped and its row handle stored in
        /// _selectedRowHandle, 1 stays, 6 becomes 5, giving {1, 5}.
        /// </summary>
        public void RowDeleted(int index)
        {
            if (selectedRows.Count == 0)
                return;

            _rowSelectedChanged = false;

            if (selectedRows.Remove(index))
                _selectedRowHandle = Grid.GetRowHandleByListIndex(index);

            // The shifted indices are collected first and the set rebuilt afterwards, since the
            // set cannot be changed while it is being enumerated.
            List<int> newIndices = new List<int>();

            foreach (int selectedListIndex in selectedRows)
            {
                if (selectedListIndex >= index)
                    newIndices.Add(selectedListIndex - 1);
                else
                    newIndices.Add(selectedListIndex);
            }

            selectedRows.Clear();

            foreach (int newIndex in newIndices)
                selectedRows.Add(newIndex);


            UpdateSelected(false);
            ShowOnStatusBar();
        }

        private void Grid_KeyEnter(object sender, KeyEventArgs e)
        {
            // Enter runs the default function on a data row and then reselects that row if it was
            // selected before the call.
            if (QuataVik.SME.Core.UI.Constants.HotKeys.Single.Enter.Matches(this, e))
            {
                int rowHandle = Grid.View.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    bool esfs = IsRowSelected(rowHandle);
                    ExecuteDefaultFunction();
                    if (esfs)
                        SelectItem(rowHandle);
                    Grid.RefreshRow(rowHandle);
                }
                e.Handled = true;
            }
            else if (QuataVik.SME.Core.UI.Constants.HotKeys.Functional.F5.Matches(this, e) && AllowPreview)
            {
                PrintPreview();
                e.Handled = true;
            }
            else if (QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_I.Matches(this, e))
            {
                ReduceRows();
                e.Handled = true;
            }
            else if (QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Shift_F2.Matches(this, e))
            {
                int handle = Grid.View.FocusedRowHandle;

                // Shift+F2 toggles between cell and row navigation, switching selection mode and
                // clipboard copy mode with it; the focused row is restored and the current column
                // set to the tree's first visible column or the grid's second, so the grid needs
                // at least two visible columns.
                if (Grid.View.NavigationStyle == GridViewNavigationStyle.Cell)
                {
                    Grid.View.NavigationStyle = GridViewNavigationStyle.Row;
                    Grid.SelectionMode = MultiSelectMode.MultipleRow;
                    ((DataControlBase)Grid).ClipboardCopyMode = ClipboardCopyMode.Default;
                }
                else
                {
                    Grid.View.NavigationStyle = GridViewNavigationStyle.Cell;
                    Grid.SelectionMode = DevExpress.Xpf.Grid.MultiSelectMode.Cell;
                    ((DataControlBase)Grid).ClipboardCopyMode = ClipboardCopyMode.ExcludeHeader;
                }

                Grid.View.FocusedRowHandle = handle;

                if (Grid.View == TreeView)
                    Grid.CurrentColumn = TreeView.VisibleColumns[0];
                else if (Grid.View == GridView)
                    Grid.CurrentColumn = GridView.VisibleColumns[1];

                SetBarStates();
                e.Handled = true;
            }
            else if ((QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Up.Matches(this, e) || QuataVik.SME.Core.UI.Constants.HotKeys.WithModifier.Control_Down.Matches(this, e)) && GetSelectedAny())
            {
                // Ctrl+Up/Down moves focus to the nearest selected data row in that direction,
                // scanning from the neighbouring visible index to the first or last row. Example:
                // focus at visible index 5, Ctrl+Down, next selected row at 8: indices 6, 7, 8 are
                // checked and 8 gets focus. If none is found, focus stays.
                int start = Grid.View.FocusedRowHandle;
                int end;
                int diff;

                int startVis = Grid.GetRowVisibleIndexByHandle(start);
                int endVis;

                if (e.Key == Key.Up)
                {
                    endVis = 0;
                    diff = -1;
                    startVis--;
                }
                else
                {
                    endVis = Grid.VisibleRowCount - 1;
                    startVis++;
                    diff = 1;
                }

                for (int i = startVis; diff >= 0 ? i <= endVis : i >= endVis; i += diff)
                {
                    int h = Grid.GetRowHandleByVisibleIndex(i);

                    // Negative handles are not data rows and are passed over.
                    if (h >= 0 && Grid.View.IsRowSelected(h))
                    {
                        Grid.View.FocusedRowHandle = h;
                        break;
                    }
                }
                e.Handled = true;
            }
            else if (QuataVik.SME.Core.UI.Constants.HotKeys.Functional.F2.Matches(this, e))
            {
                OnF2();
                e.Handled = true;
            }
            else
                e.Handled = false;
        }




        /// <summary>
        /// Keeps only the selected rows by deleting the rest from the items source, then selects
        /// everything that remains. Example: five rows with {1, 3} selected: indices 4, 2 and 0 are
        /// removed, leaving two rows and selectedRows {0, 1}. A source that is neither an IList nor
        /// a DataTable is left unchanged apart from the filter reset and refresh.
        /// </summary>
        public void ReduceRows()
        {
            if (!GetSelectedAny())
                return;

            Mouse.OverrideCursor = Cursors.Wait;

            IList il = Grid.ItemsSource as IList;
            if (il != null)
            {
                Grid.BeginDataUpdate();
                // Removal runs from the end so that deleting a row does not shift the indices
                // still to be checked.
                for (int ind = il.Count - 1; ind >= 0; ind--)
                {
                    if (!selectedRows.Contains(ind))
                        il.RemoveAt(ind);
                }
                selectedRows.Clear();
                Grid.EndDataUpdate();

                Grid.SelectAll();
                for (int i = 0; i <= il.Count - 1; i++)
                {
                    selectedRows.Add(i);
                }
                // Only the IList path checks tree nodes; the DataTable path selects rows without
                // checking nodes.
                if (Grid.View == TreeView)
                    TreeView.CheckAllNodes();
            }
            else
            {
                DataTable dt = Grid.ItemsSource as DataTable;
                if (dt != null)
                {
                    Grid.BeginDataUpdate();
                    for (int ind = dt.Rows.Count - 1; ind >= 0; ind--)
                    {
                        if (!selectedRows.Contains(ind))
                            dt.Rows.RemoveAt(ind);
                    }
                    Grid.EndDataUpdate();

                    selectedRows.Clear();
                    Grid.SelectAll();
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        selectedRows.Add(i);
                    }
                }
            }
            // Afterwards the filter is cleared and the grid data refreshed for both paths.
            ClearFilter();
            Grid.RefreshData();
            Mouse.OverrideCursor = null;
        }
    }
}
