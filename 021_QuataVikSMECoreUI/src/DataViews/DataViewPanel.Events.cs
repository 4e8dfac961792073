/*
 * Handles the user-facing events of a data view panel built on a DevExpress grid. A single ribbon
 * click handler sends each bar button or check item to the matching panel action, and keyboard,
 * mouse-wheel and dock-closing handlers cover shortcuts, horizontal scrolling and hiding side
 * panels. Loading captures the grid's starting layout and unbound column expressions. Unloading
 * detaches column sort listeners and writes column widths and panel sizes to the current user's
 * registry. Also covers status-bar refresh, selecting or unselecting rows by a filter condition,
 * column type lookup, tooltips, and saving or loading named grid layouts.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using DevExpress.Xpf.Grid;
using Serilog;

namespace QuataVik.SME.Core.UI.DataViews;

public partial class DataViewPanel
{
    #region Events

    /// <summary>
    /// Routes one ribbon or menu click. Plain button clicks are matched in the first block, which
    /// requires that the item is not a BarCheckItem; check items are matched in the second block by
    /// their new checked state. Only the first block records the click in call statistics.
    /// </summary>
    protected override void BarManager_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
    {
        var menuItem = e.Item as DevExpress.Xpf.Bars.BarCheckItem;
        var item = e.Item as DevExpress.Xpf.Bars.BarButtonItem;
        var hostingEnvironment = Settings.HostingEnvironment;

        // Makes this panel the hosting environment's current panel when none is set, so later
        // host-level actions have a panel to act on.
        if (hostingEnvironment.CurrentViewPanel == null)
        {
            hostingEnvironment.CurrentViewPanel = this;
        }

        if (item != null && menuItem == null)
        {
            CallsRecordingHelper.RecordCallStep(
                StatisticTypeSE.MainRibbon,
                IDV.Name + " - " + item.Name
            );
            if (item == DataViewAddBarButtonItem)
            {
                Add();
            }
            else if (item == DataViewEditBarButtonItem)
            {
                // Users with view-only rights still get a read-only form from the edit button;
                // with neither right, nothing happens.
                if (AllowEdit)
                {
                    Edit();
                }
                else if (AllowView)
                {
                    View();
                }
            }
            else if (item == DataViewDeleteBarButtonItem)
            {
                Delete();
            }
            else if (item == DataViewCreateCopyBarButtonItem)
            {
                CreateCopy();
            }
            else if (item == ExportDocumentExcelBarButtonItem)
            {
                PrintPreview(PrintMode.ExportToExcel);
            }
            else if (item == ExportDocumentWordBarButtonItem)
            {
                PrintPreview(PrintMode.ExportToWord);
            }
            else if (item == ExportDocumentPDFBarButtonItem)
            {
                PrintPreview(PrintMode.ExportToPdf);
            }
            else if (item == _bExportDocumentXML)
            {
                ExportToXML("");
            }
            else if (item == DocumentHistoryBarButtonItem)
            {
                DocumentHistory();
            }
            else if (item == _cmdClearSort)
            {
                RemoveSort();
            }
            else if (item == _btnClearFilter)
            {
                ClearFilter();
            }
            else if (item == _cmdClearGroup)
            {
                RemoveGrouping();
            }
            else if (item == ShowDataViewDialogBarButtonItem)
            {
                if (DialogSupported)
                {
                    ShowDialog();
                }
            }
            else if (item == RefreshDataViewBarButtonItem)
            {
                Refresh(false);
            }
            else if (item == _bPrintPreview)
            {
                // GetActiveChartIndex returns -1 when no chart is active, and then the grid is
                // previewed. With an active chart, the print button also opens the chart preview
                // rather than printing.
                if (GetActiveChartIndex() == -1)
                {
                    PreviewGrid(false, @"export.pdf");
                }
                else
                {
                    PreviewChart();
                }
            }
            else if (item == _bPrint)
            {
                if (GetActiveChartIndex() == -1)
                {
                    PrintGrid();
                }
                else
                {
                    PreviewChart();
                }
            }
            else if (item == PrintOptionsBarButtonItem)
            {
                var reportKind = IdvName();
                var dialogWindow = new WndPageSetup { ReportKind = reportKind };
                dialogWindow.ShowDialog();
            }
            else if (item == _bExportXlsX)
            {
                ExportToExcelOrPdf("xlsx", "export.xlsx", "Sheet1");
            }
            else if (item == _bExportXlsXLargeData)
            {
                ExportToExcelDataAware("xlsx", "export.xlsx", "Sheet1", true, true);
            }
            else if (item == _bExportCsv)
            {
                // Of the export buttons, only the CSV export shows a success message afterwards.
                ExportToExcelDataAware("csv", "export.csv", "Sheet1", true, false);
                MessageBox.Show(Common.Resources.OperationSucceeded);
            }
            else if (item == _bExportPDF)
            {
                ExportToExcelOrPdf("pdf", "export.pdf", "Sheet1");
            }
            else if (item == _cmdFind || item == _cmdFindData)
            {
                Grid.View.ShowSearchPanel(true);
            }
            else if (item == _cmdSelectByMask)
            {
                SelectRowsByMask(true);
            }
            else if (item == _cmdUnSelectByMask)
            {
                SelectRowsByMask(false);
            }
            else if (item == DataViewDocumentBarButtonItem)
            {
                PrintPreview(null);
            }
            else if (item == _cmdFilter)
            {
                Grid.View.ShowFilterEditor(null);
            }
            else if (item == _cmdFilterCurrent)
            {
                FilterByValue(null, null);
            }
            else if (item == _cmdFilterNotEqualCurrent)
            {
                FilterByNotEqualValue(null, null);
            }
            else if (item == _cmdCopyCurrent)
            {
                CopyByValue();
            }
            else if (item == _cmdCopyFilter)
            {
                CopyFilterString();
            }
            else if (item == _cmdColumnChooser)
            {
                ShowColumnChooser(Grid, (object)null);
            }
            else if (item == _cmdAddUnboundColumns)
            {
                ShowUnboundColumnsDialog();
            }
            else if (item == _btnFilterSelected || item == _btnFilterSelectedData)
            {
                ReduceRows();
            }
            else if (item == _cmdExpandGroups)
            {
                ExpandGroups();
            }
            else if (item == _cmdCollapseGroups)
            {
                CollapseGroups();
            }
            else if (item == _btnGroupColumns)
            {
                ShowGroupingDialog();
            }
            else if (item == HelpBarButtonItem)
            {
                Settings.HostingEnvironment.ShowHelp(HelpID);
            }
            else if (item == _bLayoutSave)
            {
                SaveLayoutClick();
            }
            else if (item == _bLayoutLoad)
            {
                LoadLayoutClick();
            }
            else if (item == _bLayoutDefault)
            {
                RestoreDefaultLayoutClick();
            }
            else if (item == _bLayoutEdit)
            {
                EditLayoutClick();
            }
        }

        if (menuItem != null)
        {
            if (item == _cmdAutoFilter)
            {
                // Check items carry a nullable IsChecked, and .Value reads it directly.
                ShowFilterRow = menuItem.IsChecked.Value;
            }
            else if (item == _chkShowGroupSummaryEditor)
            {
                ShowGroupSummaryEditor();
            }
            else if (item == _chkReportDetails)
            {
                if (menuItem.IsChecked.Value)
                {
                    FillDetail();
                    DetailsPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    DetailsPanel.Visibility = Visibility.Collapsed;
                }
            }
            else if (item == _cmdGroupPanel)
            {
                ShowGroupPanel = menuItem.IsChecked.Value;
            }
            else if (item == _cmdCardView && IDV.CardViewAllowed())
            {
                // Card view uses single-row selection. Returning to the table view restores
                // multi-row selection.
                if (_cmdCardView.IsChecked.Value)
                {
                    InitCardView(IDV);
                    Grid.SelectionMode = DevExpress.Xpf.Grid.MultiSelectMode.Row;
                }
                else
                {
                    InitView(IDV);
                    Grid.SelectionMode = DevExpress.Xpf.Grid.MultiSelectMode.MultipleRow;
                }

                SetBarStates();
            }
            else if (item == _cmdTreeView && IDV.TreeViewAllowed(ref _treeViewIsDefault))
            {
                if (_cmdTreeView.IsChecked.Value)
                {
                    // The tree view is only entered from the plain table view with no grouped
                    // columns. Otherwise the check is ignored and SetBarStates refreshes the bar
                    // items.
                    if (Grid.View == GridView && (GridView.GroupedColumns == null || GridView.GroupedColumns.Count == 0))
                    {
                        InitTreeView(IDV);
                        Grid.SelectionMode = DevExpress.Xpf.Grid.MultiSelectMode.MultipleRow;
                        if (IDV.ShowExpanded())
                        {
                            TreeView.ExpandAllNodes();
                        }
                    }
                }
                else if (Grid.View != GridView)
                {
                    InitView(IDV);
                    Grid.SelectionMode = DevExpress.Xpf.Grid.MultiSelectMode.MultipleRow;
                }

                SetBarStates();
            }
            else if (item == ShowTransactionsCheckItem)
            {
                // Both branches set the mode flag before calling ShowTotalsPanel, which reads the
                // flag to decide what to show.
                if (ShowTransactionsCheckItem.IsChecked.Value)
                {
                    ShowTransactionsMode = true;
                    ShowTotalsPanel();
                }
                else
                {
                    ShowTransactionsMode = false;
                    ShowTotalsPanel();
                }
            }
        }
    }

    private void CopyFilterString()
    {
        // Puts the grid's current filter expression text on the clipboard.
        Clipboard.SetDataObject(Grid.FilterString);
    }

    private void DataViewPanel_GotFocus(object sender, RoutedEventArgs e)
    {
        // A floating panel shows its own ribbon status bar when it gets focus.
        if (IsFloating)
        {
            RibbonStatusBar.Visibility = Visibility.Visible;
        }

        ShowOnStatusBar();
    }

    private void DataViewPanel_Loaded(object sender, RoutedEventArgs e)
    {
        _statusBarCompanyName.Content = Settings.HostingEnvironment.StatusBarCompanyName;
        // The grid's starting layout is captured only once, while _defaultLayout is still empty.
        // It is kept as a Base64 string of the serialized layout stream, and the same view is kept
        // as the default view. Later Loaded events skip this block.
        if (string.IsNullOrWhiteSpace(_defaultLayout))
        {
            var stream = new System.IO.MemoryStream();
            Grid.SaveLayoutToStream(stream);
            _defaultLayout = Convert.ToBase64String(stream.ToArray());
            _currentLayout = "Default";
            _defaultView = Grid.View;
            _defaultView.FilterEditorShowOperandTypeIcon = true;
            Grid.SelectedItem = null;
        }

        // Unbound expressions are collected again on every load, including loads after the first.
        CollectUnboundExpressions();
    }

    public void CollectUnboundExpressions()
    {
        // Rebuilds the map from column name to unbound expression, using only columns whose
        // expression is non-blank. SaveLayout later calls RestoreUnboundExpression.
        _unboundExpressions.Clear();
        foreach (GridColumn col in Grid.Columns)
        {
            if (!string.IsNullOrWhiteSpace(col.UnboundExpression))
            {
                _unboundExpressions.Add(col.Name, col.UnboundExpression);
            }
        }
    }

    /// <summary>
    /// Поиск ScrollViewer внутри DataGrid.
    /// Метод рекурсивно перебирает только VisualTree  
    /// </summary>
    /// <param name="el"></param>
    /// <returns></returns>
    public static ScrollViewer FindScrollViewer(DependencyObject el)
    {
        // базовый случай рекурсии.  Элементы без потомков просто возвращают null
        if (VisualTreeHelper.GetChildrenCount(el) == 0)
        {
            return null;
        }

        // перебираем всех потомков
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(el); i++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(el, i);
            // если нашелся ScrollViewer, возвращаем его
            var viewer = child as ScrollViewer;
            if (viewer != null)
            {
                return viewer;
            }

            // если ScrollViewer не нашелся, запускаем поиск в детях потомка
            ScrollViewer res = FindScrollViewer(child);
            if (res != null)
            {
                return res;
            }
        }

        return null;
    }

    private void DataViewPanel_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Ctrl+F4 closes the panel through the host. Ctrl with plus or minus (main keyboard or
        // numeric pad) selects or unselects rows by mask. Handled keys go no further.
        if (HotKeys.WithModifier.Control_F4.Matches(this, e))
        {
            Settings.HostingEnvironment.ClosePanel(this);
            e.Handled = true;
        }
        else if (HotKeys.WithModifier.Control_OemPlus.Matches(this, e) || HotKeys.WithModifier.Control_Add.Matches(this, e))
        {
            SelectRowsByMask(true);
            e.Handled = true;
        }
        else if (HotKeys.WithModifier.Control_OemMinus.Matches(this, e) || HotKeys.WithModifier.Control_Subtract.Matches(this, e))
        {
            SelectRowsByMask(false);
            e.Handled = true;
        }
    }

    private void DetailLayoutManager_DockItemClosing(object sender, DevExpress.Xpf.Docking.Base.ItemCancelEventArgs e)
    {
        // Closing the details panel or either totals panel is cancelled and the panel is collapsed
        // instead. Its check item is cleared so the menu state matches and the panel can be shown
        // again from the ribbon.
        if (e.Item.Name == "DetailsPanel")
        {
            DetailsPanel.Visibility = Visibility.Collapsed;
            _chkReportDetails.IsChecked = false;
            e.Cancel = true;
        }
        else if (e.Item == TotalsPanel)
        {
            TotalsPanel.Visibility = Visibility.Collapsed;
            this.ShowTransactionsCheckItem.IsChecked = false;
            e.Cancel = true;
        }
        else if (e.Item == TotalsPanelRight)
        {
            TotalsPanelRight.Visibility = Visibility.Collapsed;
            this.ShowTransactionsCheckItem.IsChecked = false;
            e.Cancel = true;
        }
    }

    private void DataViewPanel_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // The grid's ScrollViewer is looked up on every wheel event.
        ScrollViewer scrollViewer = FindScrollViewer(Grid);
        // Ctrl+wheel scrolls sideways. For example, offset 300 and a wheel-up delta of 120 gives
        // offset 180, moving left. The event is marked handled even when no ScrollViewer exists,
        // so Ctrl+wheel never scrolls vertically. Without Ctrl, the wheel behaves normally.
        if (Keyboard.Modifiers == ModifierKeys.Control)
        {
            if (scrollViewer != null)
            {
                scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - e.Delta);
            }
            e.Handled = true;
        }
        else
        {
            e.Handled = false;
        }
    }

    public void DataViewPanel_Unloaded(object sender, RoutedEventArgs e)
    {
        // The three guards stop early when the data view, grid or columns are missing, so nothing
        // is detached or saved for a panel that was never filled.
        if (IDV == null)
        {
            Log.Warning(" DataViewPanel_Unloaded ", "IsNothing(IDV) ? ");
            return;
        }

        if (Grid == null)
        {
            Log.Warning(" DataViewPanel_Unloaded " + IDV.Name, "IsNothing(Grid)");
            return;
        }

        if (Grid.Columns.Count == 0)
        {
            Log.Warning(" DataViewPanel_Unloaded " + IDV.Name, "Grid.Columns.Count = 0");
            return;
        }

        try
        {
            foreach (GridColumn mCol in Grid.Columns)
            {
                // The SortIndex value-changed subscriptions are removed so the property descriptor
                // no longer holds the panel's handler for these columns. Columns that are not
                // MyGridColumn are only logged.
                if (mCol is MyGridColumn gcol)
                {
                    DependencyPropertyDescriptor
                        .FromProperty(ColumnBase.SortIndexProperty, typeof(MyGridColumn))
                        .RemoveValueChanged(gcol, SortIndexChanged);
                    DependencyPropertyDescriptor
                        .FromProperty(ColumnBase.SortIndexProperty, typeof(MyGridColumn))
                        .RemoveValueChanged(gcol, SortIndexChanged);
                }
                else
                {
                    Log.Warning(" DataViewPanel_Unloaded " + IDV.Name, "IsNothing(Col) " + mCol.Name);
                }
            }

            // Settings are saved only after every column has been processed. An exception anywhere
            // in this block is logged and ends the unload.
            SaveSettingsOnClose();
        }
        catch (Exception err)
        {
            Log.Warning(" DataViewPanel_Unloaded " + IDV.Name, "Failed: " + err.Message);
        }
    }

    private void SaveSettingsOnClose()
    {
        // ReSharper disable once EmptyGeneralCatchClause
        try
        {
            // Nothing is stored for an unnamed view or one without loaded data, so empty views
            // keep the widths saved last time.
            if (!string.IsNullOrWhiteSpace(IDV.Name))
            {
                if (IDV.Data is { Count: > 0 })
                {
                    // Settings go under the current user's registry key, in DataView\<view
                    // name>\Columns. Flags are stored as DWORD 0 or 1.
                    using (var myKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\" + "DataView" + "\\" + IDV.Name))
                    {
                        if (myKey != null)
                        {
                            using (var columnsSubKey = myKey.CreateSubKey("Columns"))
                            {
                                columnsSubKey.SetValue("AutoWidth", IsAutoWidthMode ? 1 : 0, Microsoft.Win32.RegistryValueKind.DWord);
                                columnsSubKey.SetValue("ColHeadersIn2Lines", ColumnHeadersShowIn2Lines ? 1 : 0, Microsoft.Win32.RegistryValueKind.DWord);
                                columnsSubKey.SetValue("Grouping", _groupingInfoJson, Microsoft.Win32.RegistryValueKind.String);

                                // If both totals panels are visible, the bottom panel's value is
                                // written second, so TransactionsControlDefaultPosition ends up as
                                // "Bottom".
                                if (TotalsPanelRight.Visibility == Visibility.Visible && TotalsPanelRight.ActualWidth > 0)
                                {
                                    columnsSubKey.SetValue("TotalsPanelRightWidth", TotalsPanelRight.ActualWidth);
                                    columnsSubKey.SetValue("TransactionsControlDefaultPosition", "Right");
                                }

                                if (TotalsPanel.Visibility == Visibility.Visible && TotalsPanel.ActualHeight > 0)
                                {
                                    columnsSubKey.SetValue("TotalsPanelHeight", TotalsPanel.ActualHeight);
                                    columnsSubKey.SetValue("TransactionsControlDefaultPosition", "Bottom");
                                }

                                // Each column's ActualWidth is stored as a string under its
                                // trimmed name. The selection and leaf helper columns are skipped,
                                // and widths that render as "NaN" are not written.
                                foreach (GridColumn col in Grid.Columns)
                                {
                                    if (col.Name != _selectedColumnName && col.Name != _isLeafColumnName)
                                    {
                                        string w = col.ActualWidth.ToString();
                                        if (w != "NaN")
                                        {
                                            columnsSubKey.SetValue(col.Name.Trim(), w, Microsoft.Win32.RegistryValueKind.String);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception err)
        {
            Log.Warning(" DataViewPanel_Unloaded " + IDV.Name, "Store in Registry part failed: " + err.Message);
        }
    }

    #endregion

    #region StatusBarDisplay

    public void UpdateStatusAndRecalculateSummaries()
    {
        // In the tree view, totals are recalculated only while rows are selected.
        ShowOnStatusBar();
        if (Grid.View == TreeView && selectedRows.Count > 0)
        {
            Grid.UpdateTotalSummary();
        }
    }

    private void Grid_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Grid property changes do not refresh the status bar in the tree view; there,
        // UpdateStatusAndRecalculateSummaries does it.
        if (Grid.View == TreeView)
        {
            return;
        }

        ShowOnStatusBar();
    }

    private void Grid_GroupRowCollapsed(object sender, DevExpress.Xpf.Grid.RowEventArgs e)
    {
        ShowOnStatusBar();
    }

    private void Grid_GroupRowExpanded(object sender, DevExpress.Xpf.Grid.RowEventArgs e)
    {
        ShowOnStatusBar();
    }

    #endregion

    #region Details Events

    private void DetailsPanel_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Ctrl+F inside the details panel is marked handled during the tunnelling phase, so it
        // reaches neither the inner controls nor later bubbling handlers.
        if (HotKeys.WithModifier.Control_F.Matches(this, e))
        {
            e.Handled = true;
        }
    }

    #endregion

    #region Column Chooser Dialog

    private void ShowColumnChooser(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
    {
        ShowColumnChooser(Grid, (object)null);
    }

    private static void ValidateColumnChooserDialog(DialogWindow dialogWindow, DialogWindowValidationArgs args)
    {
        // The column list is looked up by name in the dialog's layout control. If it is not found,
        // the dialog is left valid.
        var lstBox = LogicalTreeHelper.FindLogicalNode(dialogWindow._layoutControl, "lstColumns") as DevExpress.Xpf.Editors.ListBoxEdit;
        if (lstBox == null)
        {
            return;
        }

        // An empty selection blocks the dialog only when it has an owner that is not an IPOWindow.
        // Ownerless dialogs and IPOWindow-owned dialogs accept an empty choice.
        if (lstBox.SelectedItems.Count == 0 && dialogWindow.Owner != null && !(dialogWindow.Owner is IPOWindow))
        {
            args.isValid = false;
        }
    }

    #endregion

    #region Card View Events

    private void EditCard(object sender, MouseButtonEventArgs e)
    {
        // Hit-testing at the mouse position means only clicks on a card row open the record.
        // Clicks elsewhere in the card view do nothing.
        Point hitPoint = e.GetPosition(CardView);
        CardViewHitInfo hitInfo = (CardViewHitInfo)CardView.CalcHitInfo(hitPoint);
        if (hitInfo == null || !hitInfo.InCardRow)
        {
            return;
        }

        if (AllowEdit)
        {
            Edit();
        }
        else if (AllowView)
        {
            View();
        }
    }

    #endregion

    #region Select With Condition

    /// <summary>
    /// Selects or unselects every row matching the criteria. The criteria are applied to the grid
    /// for a moment so only matching rows are visible, each visible data row is handled, and the
    /// old filter string is put back.
    /// </summary>
    public void SelectByCondition(DevExpress.Data.Filtering.CriteriaOperator filterString,
        bool preservePreviousSelection, bool selectMode = true)
    {
        // A null or empty criteria string does nothing.
        if (filterString == null || filterString.ToString() == "")
        {
            return;
        }

        string oldFilterString = Grid.FilterString;
        // Returns early when the first visible row handle is negative, as for an empty grid or one
        // whose first visible row is a DevExpress group row.
        int rowHandle = Grid.GetRowHandleByVisibleIndex(0);
        if (rowHandle < 0)
        {
            return;
        }

        // The old selection is cleared only in select mode when it is not to be kept. Unselect
        // mode never clears first.
        if (!preservePreviousSelection & selectMode)
        {
            ClearSelection();
        }
        // _selectByKeyboard stays true for the whole loop and _rowSelectedChanged is set at the
        // end. Both are flags read elsewhere in the panel.
        _selectByKeyboard = true;
        Mouse.OverrideCursor = Cursors.Wait;
        Grid.FilterCriteria = filterString;
        Grid.BeginSelection();
        // Negative handles (group rows) are skipped. selectedRows holds list indices from
        // GetListIndexByRowHandle, not row handles, so entries stay tied to the underlying data
        // while sorting or filtering changes the handles.
        for (int i = 0, loopTo = Grid.VisibleRowCount - 1; i <= loopTo; i++)
        {
            rowHandle = Grid.GetRowHandleByVisibleIndex(i);
            if (rowHandle >= 0)
            {
                int origIndex = Grid.GetListIndexByRowHandle(rowHandle);

                try
                {
                    if (selectMode)
                    {
                        SelectItem(rowHandle);
                        selectedRows.Add(origIndex);
                    }
                    else
                    {
                        UnSelectItem(rowHandle);
                        selectedRows.Remove(origIndex);
                    }
                }
                catch (Exception ex)
                {
                    // On a failure the wait cursor and keyboard flag are reset, a message is
                    // shown, and the method returns straight away.
                    Mouse.OverrideCursor = null;
                    DevExpress.Xpf.Core.DXMessageBox.Show(ex.Message + "\r\nInvalid conditions! Break in rows");
                    _selectByKeyboard = false;
                    return;
                }
            }
        }

        Grid.EndSelection();
        _selectByKeyboard = false;
        _rowSelectedChanged = true;
        Grid.FilterString = oldFilterString;
        Mouse.OverrideCursor = null;
    }

    private void SelectItem(int rowHandle)
    {
        Grid.SelectItem(rowHandle);
        // In the tree view, the node's check box is set along with the grid selection so the two
        // stay the same.
        if (Grid.View == TreeView)
        {
            var node = TreeView.GetNodeByRowHandle(rowHandle);
            node.IsChecked = true;
        }
    }

    private void UnSelectItem(int rowHandle)
    {
        Grid.UnselectItem(rowHandle);
        if (Grid.View == TreeView)
        {
            var node = TreeView.GetNodeByRowHandle(rowHandle);
            node.IsChecked = false;
        }
    }

    private bool IsRowSelected(int rowHandle)
    {
        return Grid.View.IsRowSelected(rowHandle);
    }

    #endregion

    /// <summary>
    /// Removes every occurrence of the summary prefixes, not only a leading one. For example,
    /// "SUM_Amount" becomes "Amount" and "GBY_AVG_Qty" becomes "Qty".
    /// </summary>
    private static string GetOriginalColumnName(string columnName)
    {
        //Handle column types generated dynamically
        columnName = columnName.Replace("SUM_", "");
        columnName = columnName.Replace("GBY_", "");
        columnName = columnName.Replace("AVG_", "");
        columnName = columnName.Replace("MAX_", "");
        columnName = columnName.Replace("MIN_", "");
        return columnName;
    }

    public Common.Models.Data.DataColumnType GetColumnType(string columnName)
    {
        // Checked in order: the selection and leaf helper columns are Boolean, "_GroupQuantity" is
        // Integer, and a name known to the data view uses its type. Otherwise the prefix-stripped
        // name is tried, and Unknown is returned if that also fails.
        if (columnName == _selectedColumnName || columnName == _isLeafColumnName)
        {
            return Common.Models.Data.DataColumnType.Boolean;
        }
        if (columnName == "_GroupQuantity")
        {
            return Common.Models.Data.DataColumnType.Integer;
        }
        if (IDV.Columns.Contains(columnName))
        {
            return IDV.GetColumnType(columnName);
        }
        // Handle group summary created dynamically:
        columnName = GetOriginalColumnName(columnName);
        if (IDV.Columns.Contains(columnName))
        {
            return IDV.GetColumnType(columnName);
        }
        return Common.Models.Data.DataColumnType.Unknown;
    }

    private void ShowTooltip(object sender, MouseEventArgs e)
    {
        // The data view supplies the tooltip for the hovered element. It is attached and opened
        // below the element only when the sender is an Image.
        var tooltip = IDV.ToolTipContent(sender);

        if (tooltip != null)
        {
            var image = sender as Image;

            if (image != null)
            {
                image.ToolTip = tooltip;
                tooltip.StaysOpen = true;
                tooltip.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                tooltip.PlacementTarget = image;
                tooltip.IsOpen = true;
                e.Handled = true;
            }
        }
    }

    private void CloseToolTip(object sender, MouseEventArgs e)
    {
        // Closes the tooltip if the element has one. The element's ToolTip is cast to ToolTip
        // here.
        var el = (FrameworkElement)sender;
        if (el.ToolTip == null)
        {
            return;
        }
        ((ToolTip)el.ToolTip).IsOpen = false;
    }

    private void SaveLayoutClick()
    {
        var dialogWindow = new DialogWindow(null) { Title = Common.Resources.LayoutTitle };
        dialogWindow.AddButtonEditControl("LayoutCaption", Common.Resources.Name, 50, true, 1);
        // The name box is pre-filled with the current layout name, or left blank when the built-in
        // "Default" layout is active.
        dialogWindow["LayoutCaption"] = _currentLayout == "Default" ? "" : _currentLayout;
        if (dialogWindow.ShowDialog().Value)
        {
            var layoutName = dialogWindow["LayoutCaption"].ToString().Trim();
            SaveLayout(layoutName);
        }

        // SetBarStates runs whether the dialog was confirmed or cancelled.
        SetBarStates();
    }

    private void SaveLayout(string key)
    {
        // The layout is serialized to Base64, the same format used for the default layout, and
        // tagged with the active view type. Views other than the three known ones count as a table
        // view.
        var stream = new System.IO.MemoryStream();
        Grid.SaveLayoutToStream(stream);
        var layout = Convert.ToBase64String(stream.ToArray());
        Common.Enums.DataViewTypes type;
        if (Grid.View == GridView)
        {
            type = Common.Enums.DataViewTypes.TableView;
        }
        else if (Grid.View == TreeView)
        {
            type = Common.Enums.DataViewTypes.TreeView;
        }
        else if (Grid.View == CardView)
        {
            type = Common.Enums.DataViewTypes.CardView;
        }
        else
        {
            type = Common.Enums.DataViewTypes.TableView;
        }

        // The in-memory layout list changes only if StoreLayoutValues reports success. An existing
        // entry with the same key gets the new layout text; otherwise a new entry is added with
        // the key as caption and tag.
        if (StoreLayoutValues(key, layout, type))
        {
            var layoutIdx = FindLayoutByKey(key);
            if (layoutIdx > -1)
            {
                _arrLayouts[layoutIdx].Layout = layout;
            }
            else
            {
                var item = new GridLayoutItem { Caption = key, Tag = key, Type = type, Layout = layout };
                _arrLayouts.Add(item);
            }
        }

        RestoreUnboundExpression();
    }

    private void LoadLayoutClick()
    {
        var dialogWindow = new DialogWindow(null) { Title = Common.Resources.LayoutTitle };
        // The layout list is shown read-only, with row navigation and no add, duplicate, delete or
        // edit.
        var gridControl = dialogWindow.AddGridControl("Layouts");
        FillGrid(gridControl);
        gridControl.ButtonAdd.IsVisible = false;
        gridControl.ButtonDuplicate.IsVisible = false;
        gridControl.ButtonDelete.IsVisible = false;
        gridControl.Grid.View.NavigationStyle = DevExpress.Xpf.Grid.GridViewNavigationStyle.Row;
        gridControl.AllowDelete = false;
        gridControl.AllowAdd = false;
        gridControl.AllowDuplicate = false;
        gridControl.AllowEdit = false;
        // Double-clicking a row loads that layout at once. Confirming the dialog loads the focused
        // layout through the same method. The handlers are wrapped in SafeEventHandler.
        gridControl.MouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(LoadGridLayout).Handler;
        dialogWindow.Activated += new SafeEventHandler<EventArgs>(FocusGrid).Handler;
        if (dialogWindow.ShowDialog().Value)
        {
            LoadGridLayout(gridControl, null);
        }
    }
}
