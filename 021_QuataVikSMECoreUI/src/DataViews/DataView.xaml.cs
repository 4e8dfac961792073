/*
 * Keeps a data view's grid selection in step with `selectedRows`, a stored set of data-source list
 * indices, so that the selection survives grouping, filtering, keyboard selection and clicks.
 * Mouse clicks on the row indicator or first column record the clicked row for `UpdateSelected`.
 * `UpdateSelected` then copies the grid's state into `selectedRows`, or pushes `selectedRows` back
 * onto the grid. `Grid_FilterChanged` reapplies the stored indices after filtering. The
 * `_selectByKeyboard` flag suppresses that syncing while selection or filters are changed in code.
 * The tree view blocks direct row selection and uses node check boxes instead. Further types wrap
 * grid columns with change notification, pair menu buttons with error-guarded actions, and extend
 * the table view with filter-row focus, level-based group expansion and filter popups narrowed to
 * visible values.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Data;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Docking.VisualElements;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Point = System.Windows.Point;

namespace QuataVik.SME.Core.UI.DataViews;

/// <summary>
/// Interaction logic for DataViewPanel.xaml
/// </summary>
public partial class DataViewPanel : DataViewRibbonSupportedPanel, INotifyPropertyChanged, IDataViewForExtensions
{
    public record ReportHeader(string CompanyName, string Caption);

    public enum RefreshType
    {
        None,
        Refresh,
        ChangeParams
    }

    /// <summary>
    /// Runs in one of two directions. When `_rowSelectedChanged` is set, it reads each affected
    /// row's selection from the grid into `selectedRows`. Otherwise it reselects or unselects grid
    /// rows to match `selectedRows`. With `rowMode`, the affected rows are the recorded row, or
    /// every data row under it when it is a group row; without it they are all data rows from
    /// `GetDataRowHandles`. The grid work happens only for `GridView`, but totals and the status
    /// bar are refreshed in every case.
    /// </summary>
    void UpdateSelected(bool rowMode)
    {
        // Nothing is selected in the grid and nothing is stored, so there is nothing to reconcile.
        if (GetSelectedRows().Count == 0 && selectedRows.Count == 0)
        {
            return;
        }
        if (Grid.View == GridView)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            List<int> rows;

            if (_rowSelectedChanged)
            {
                if (rowMode)
                {
                    if (Grid.IsGroupRowHandle(_selectedRowHandle))
                        rows = GetDataRowHandlesInGroup(_selectedRowHandle);
                    else
                        rows = [_selectedRowHandle];
                }
                else
                    rows = GetDataRowHandles();

                // List indices are stored instead of row handles because handles are positions in
                // the current sorted, grouped and filtered view. Group handles are skipped because
                // they map to no list item.
                foreach (var row in rows)
                    if (!Grid.IsGroupRowHandle(row))
                    {
                        if (GridView.IsRowSelected(row))
                        {
                            int listIndex = Grid.GetListIndexByRowHandle(row);
                            selectedRows.Add(listIndex);
                        }
                        else
                        {
                            int listIndex = Grid.GetListIndexByRowHandle(row);
                            selectedRows.Remove(listIndex);
                        }
                    }
            }
            else
            {
                Grid.BeginSelection();
                if (rowMode)
                {
                    if (Grid.IsGroupRowHandle(_selectedRowHandle))
                        rows = GetDataRowHandlesInGroup(_selectedRowHandle);
                    else
                        rows = [_selectedRowHandle];
                }
                else
                    rows = GetDataRowHandles();

                // `BeginSelection` above batches these select and unselect calls until
                // `EndSelection`, so the grid does not react to each row separately.
                foreach (var row in rows)
                {
                    int listIndex = Grid.GetListIndexByRowHandle(row);
                    if (!selectedRows.Contains(listIndex) && GridView.IsRowSelected(row))
                        Grid.UnselectItem(row);
                    else if (selectedRows.Contains(listIndex) && !GridView.IsRowSelected(row))
                        Grid.SelectItem(row);
                }
            }

            Grid.EndSelection();
            // Any exception from the layout pass is discarded so that totals and the status bar
            // are still updated.
            if (Grid.View == GridView)
                try { Grid.UpdateLayout(); } catch (Exception) { }
        }

        // Clearing the flag lets later check-state and filter events sync selection again.
        _selectByKeyboard = false;

        Grid.UpdateTotalSummary();

        ShowOnStatusBar();

        _selectByKeyboard = false;
        // The wait cursor is set only inside the `GridView` branch, but it is always cleared here.
        Mouse.OverrideCursor = null;

    }

    /// <summary>
    /// Returns all the visible Data Row handles in grid control.
    /// </summary>
    /// <returns>A list of all the visible Data Row Handles.</returns>
    List<int> GetDataRowHandles()
    {
        // Group rows are not returned, only data rows. Children of an expanded group appear later
        // as visible rows themselves, so they are added only for collapsed groups. Example: A
        // (expanded: a1, a2), B (collapsed: b1, b2, b3) gives visible rows A, a1, a2, B and the
        // result a1, a2, b1, b2, b3.
        List<int> rowHandles = [];
        for (int row = 0; row < Grid.VisibleRowCount; row++)
        {
            var rowHandle = Grid.GetRowHandleByVisibleIndex(row);
            if (Grid.IsGroupRowHandle(rowHandle))
            {
                if (!Grid.IsGroupRowExpanded(rowHandle))
                    rowHandles.AddRange(GetDataRowHandlesInGroup(rowHandle));
            }
            else
            {
                rowHandles.Add(rowHandle);
            }
        }
        return rowHandles;
    }

    /// <summary>
    /// Returns the Data Row Handles in a group for the specified Group row handle. Used recursively.
    /// </summary>
    /// <param name="groupRowHandle">The group's row handle.</param>
    /// <returns></returns>
    List<int> GetDataRowHandlesInGroup(int groupRowHandle)
    {
        List<int> rowHandles = [];
        // Recursion goes one level deeper for each nested group, so every data row under the group
        // is returned whether or not the inner groups are expanded.
        for (int childRow = 0; childRow < Grid.GetChildRowCount(groupRowHandle); childRow++)
        {
            var rowHandle = Grid.GetChildRowHandle(groupRowHandle, childRow);
            if (Grid.IsGroupRowHandle(rowHandle))
            {
                rowHandles.AddRange(GetDataRowHandlesInGroup(rowHandle));
            }
            else
            {
                rowHandles.Add(rowHandle);
            }
        }
        return rowHandles;
    }

    /// <summary>
    /// Ends a keyboard selection batch when a selection key or Shift is released. It closes the
    /// selection with `EndSelection`, clears the keyboard flag and the cursor, and marks the key as
    /// handled.
    /// </summary>
    private void Grid_PreviewKeyUp(object sender, KeyEventArgs e)
    {
        // No need to update selected rows if the focus is currently on the AutoFilter row (rowHandle = DataControlBase.AutoFilterRowHandle)
        // or the search panel is shown.
        if (Grid.View.FocusedRowHandle == DataControlBase.AutoFilterRowHandle || Grid.View.ActualShowSearchPanel)
        {
            // Leaving the key unhandled lets the filter row editor or the search panel process it.
            e.Handled = false;
            return;
        }

        if (_selectByKeyboard)
            if (e.Key == Key.Insert || e.Key == Key.Multiply || e.Key == Key.OemPlus || e.Key == Key.Add || e.Key == Key.OemMinus ||
                e.Key == Key.Subtract || e.Key == Key.Space ||
                (e.Key == Key.Down && Keyboard.Modifiers == ModifierKeys.Shift) ||
                (e.Key == Key.Up && Keyboard.Modifiers == ModifierKeys.Shift) ||
                (e.Key == Key.Insert && Keyboard.Modifiers == ModifierKeys.Shift) ||
                e.Key == Key.RightShift || e.Key == Key.LeftShift)
            {
                Grid.EndSelection();
                _selectByKeyboard = false;
                Mouse.OverrideCursor = null;
                e.Handled = true;
            }
    }

    /// <summary>
    /// Rows in the tree view cannot be selected or unselected directly. Selection is driven by node
    /// check boxes in `TreeView_NodeCheckStateChanged`.
    /// </summary>
    private void TreeView_CanSelectRow(object sender, CanSelectRowEventArgs e)
    {
        e.CanSelectRow = false;
    }

    private void TreeView_CanUnselectRow(object sender, CanUnselectRowEventArgs e)
    {
        e.CanUnselectRow = false;
    }

    private void TreeView_NodeCheckStateChanged(object sender, TreeListNodeEventArgs e)
    {
        // Check-state changes made while the keyboard flag is set are not copied into the
        // selection.
        if (_selectByKeyboard)
        {
            return;
        }

        // Negative handles are special rows and not data nodes, so only real nodes update
        // `selectedRows` and the grid selection.
        if (e.Node.RowHandle >= 0)
            if (e.Node.IsChecked.Value)
            {
                selectedRows.Add(Grid.GetListIndexByRowHandle(e.Node.RowHandle));
                Grid.SelectItem(e.Node.RowHandle);
            }
            else
            {
                selectedRows.Remove(Grid.GetListIndexByRowHandle(e.Node.RowHandle));
                Grid.UnselectItem(e.Node.RowHandle);
            }

        UpdateSelectedStatus();
    }

    private void FilterSelectedChecked(object sender, RoutedEventArgs e)
    {
        var check = (CheckEdit)sender;
        // The flag makes `Grid_FilterChanged` skip reapplying the stored selection while this
        // filter value is changed. "True" limits the grid to selected rows and an empty value
        // removes that condition.
        _selectByKeyboard = true;

        Mouse.OverrideCursor = Cursors.Wait;
        if (check.IsChecked.Value)
            Grid.Columns[_selectedColumnName].AutoFilterValue = "True";
        else
            Grid.Columns[_selectedColumnName].AutoFilterValue = "";

        _selectByKeyboard = false;
        Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// The wait cursor stays up from the start of grouping until `Grid_EndGrouping` clears it.
    /// </summary>
    private void Grid_StartGrouping(object sender, RoutedEventArgs e)
    {
        Mouse.OverrideCursor = Cursors.Wait;
    }

    private void Grid_EndGrouping(object sender, RoutedEventArgs e)
    {
        Mouse.OverrideCursor = null;
    }

    private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
        // A click on the first visible column's header toggles `SelectedFilter` and consumes the
        // click. A click on the row indicator or a first-column cell records the focused row and
        // sets `_rowSelectedChanged` for `UpdateSelected` to read.
        if (GridView is not null)
        {
            // Obtain hit information about a specified pixel position.
            var hitInfo = GridView.CalcHitInfo(e.GetPosition(GridView));
            // Identify where the mouse clicks occured.

            if (hitInfo.InColumnHeader)
            {
                if (hitInfo?.Column?.VisibleIndex == 0)
                {
                    SelectedFilter = !SelectedFilter;
                    e.Handled = true;
                }

            }
            else if (hitInfo.HitTest == TableViewHitTest.Indicator || (hitInfo.InRowCell && hitInfo.Column.VisibleIndex == 0))
            {
                _rowSelectedChanged = true;
                _selectedRowHandle = GridView.FocusedRowHandle;
            }
            // `_isInFilterPanel` is true only for clicks in the filter panel while a filter string
            // is set.
            _isInFilterPanel = hitInfo.InFilterPanel && !string.IsNullOrWhiteSpace(Grid.FilterString);
        }

    }

    private void Grid_FilterChanged(object sender, RoutedEventArgs e)
    {
        // Filtering rebuilds row handles, so the stored list indices are mapped again onto the
        // rows now visible. This is skipped when nothing is stored or a keyboard or code-driven
        // change is in progress.
        if (Grid.View == GridView && !_selectByKeyboard && selectedRows.Count > 0)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            var rows = GetDataRowHandles();
            Grid.BeginSelection();
            foreach (var row in rows)
                if (!Grid.IsGroupRowHandle(row))
                {
                    int listIndex = Grid.GetListIndexByRowHandle(row);
                    if (GridView.IsRowSelected(row) && !selectedRows.Contains(listIndex))
                        Grid.UnselectItem(row);
                    else if (!GridView.IsRowSelected(row) && selectedRows.Contains(listIndex))
                        Grid.SelectItem(row);
                }
            Grid.EndSelection();
            Grid.UpdateTotalSummary();
            Mouse.OverrideCursor = null;

            // Spaces are removed so any spacing matches. Example: "[Selected] = 'True' And [Qty] >
            // 1" becomes "[Selected]='True'And[Qty]>1", which contains the criterion, so
            // `SelectedFilter` is set true.
            var filterString = Grid.FilterString.Replace(" ", "");
            if (!string.IsNullOrEmpty(filterString) && filterString.Contains("[Selected]='True'"))
            {
                SelectedFilter = true;
            }
            else
            {
                SelectedFilter = false;
            }
        }
    }

    private void DetailLayoutManager_ShowingMenu(object sender, ShowingMenuEventArgs e)
    {

        // Only the two totals panels get the extra menu entry. Its caption names the position the
        // panel will move to: right from "TotalsPanel", bottom from "TotalsPanelRight".
        if (e.TargetElement is not LayoutPanel targetPanel || (targetPanel.Name != "TotalsPanel" && targetPanel.Name != "TotalsPanelRight"))
            return;
        var targetMenu = (ItemContextMenu)e.Menu;

        var btn = new BarButtonItem() { Name = "btnDockTotalsPanel" };
        if (targetPanel.Name == "TotalsPanel")
            btn.Content = QuataVik.SME.Common.Resources.DockToRight;
        else
            btn.Content = QuataVik.SME.Common.Resources.DockToBottom;

        btn.ItemClick += new SafeEventHandler<ItemClickEventArgs>(DockTotalsPanel).Handler;
        e.ActionList.Add(btn);
    }

    private void DockTotalsPanel(object sender, ItemClickEventArgs e)
    {
        // Flips the side and lets `ShowTotalsPanel` lay the panel out again.
        showTotalsAtRight = !showTotalsAtRight;
        ShowTotalsPanel();
    }


    public void RefreshDataView()
    {
        Refresh(false);
    }

    public void UpdateDataView(object key)
    {
        Update(key);
    }

    public bool GetUserDefinedContextFunctionItemHandler(ContextFunctionDefinition item)
    {
        try
        {
            // Finds the handler type registered under the item's group and name.
            // `ActivatorUtilities` builds it, filling constructor parameters from the service
            // provider. The handler receives the selected or focused rows and is then invoked with
            // this panel. Any exception, including a failed cast to `IContextFunctionHandler`,
            // goes to `Settings.ErrorHandler`, and the method returns true regardless.
            var t = DefinitionMappingsService.ResolveCF(item.Group, item.Name);
            if (t is not null)
            {
                var functionObject = (IContextFunctionHandler)ActivatorUtilities.CreateInstance(Settings.ServiceProvider, t);
                if (functionObject is not null)
                {
                    functionObject.SetRows(this.GetSelectedOrFocusedRows<IDynamicValue>());
                    functionObject.UserDefinedContextFunction(this);
                }
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }

        return true;
    }

    public List<object?> GetDataViewSelectedRows()
    {
        return this.GetSelectedRows<object>();
    }

    public object? GetDataViewFocusedRow()
    {
        return FocusedRow();
    }
}

/// <summary>
/// Grid column with extra per-column settings. Only the `IsSelected` and `ColSortIndex` setters
/// raise `MyPropertyChanged`, with the property's name; the other properties just store values.
/// </summary>
public class MyGridColumn : GridColumn, INotifyPropertyChanged
{
    public bool IsColumnWidthSpecified { get; set; }
    public int ColumnVisibleIndex { get; set; }
    public bool IsDynamic { get; set; }

    private int _columnIndex = 0;
    /// <summary>
    /// field map between db and columns
    /// </summary>
    public int ColumnIndex
    {
        get => _columnIndex;
        set => _columnIndex = value;
    }

    private bool _isBoolean = false;
    public bool IsBooleanBased
    {
        get => _isBoolean;
        set => _isBoolean = value;
    }

    private bool _mySelected;
    public bool IsSelected
    {
        get => _mySelected;
        set { _mySelected = value; MyPropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsSelected")); }
    }

    private string _myShowTemplate = "";
    public string ShowTemplate
    {
        get => _myShowTemplate;
        set => _myShowTemplate = value;
    }

    /// <summary>
    /// Registered as a dependency property so `ColSortIndex` can be bound. Its getter converts the
    /// stored value with `Convert.ToInt32`.
    /// </summary>
    public static readonly DependencyProperty ColSortIndexProperty = DependencyProperty.Register(nameof(ColSortIndex), typeof(int), typeof(MyGridColumn));

    public int ColSortIndex
    {
        get => Convert.ToInt32(GetValue(ColSortIndexProperty));
        set
        {
            SetValue(ColSortIndexProperty, value);
            MyPropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ColSortIndex"));
        }
    }

    public event PropertyChangedEventHandler? MyPropertyChanged;
}

/// <summary>
/// Pairs a bar button with its action and its placement flags: ribbon and context menu. The
/// button's enabled state is set from the constructor.
/// </summary>
internal class DwpMenuItem
{
    private readonly ButtonClickFunction _funcRef;
    private readonly bool _storeOpContext;

    public DwpMenuItem(BarButtonItem btn, bool isRibbon, ButtonClickFunction func, bool showInMenu, bool storeOpContext = false, bool isEnabled = true)
    {
        _funcRef = func;
        BtnItem = btn;
        BtnItem.IsEnabled = isEnabled;
        IsRibbonItem = isRibbon;
        ShowInContextMenu = showInMenu;
        _storeOpContext = storeOpContext;
    }

    public BarButtonItem BtnItem;

    public string WindowCaption { get; set; }

    public bool IsRibbonItem;
    public bool ShowInContextMenu;

    private void InvokeWrapper()
    {
        try
        {
            _funcRef();
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Returns a delegate that runs the stored function inside a try block, so an exception from
    /// the action goes to `Settings.ErrorHandler` instead of propagating to the caller.
    /// </summary>
    public ButtonClickFunction Invoker()
    {
        return InvokeWrapper;
    }
}

public class MyTableView : TableView, IPanelView
{
    public DataViewPanel DVP { get; set; }
    public IDataView IDV { get; set; }

    /// <summary>
    /// Turning the filter row on also focuses it. The first-sorted column (`SortIndex` 0) is chosen
    /// if any; otherwise the second visible column, or none when fewer than two are visible.
    /// Example: [Sel, Name, Date] with Date sorted first gives Date; with no sort it gives Name.
    /// The focus and editor opening are queued on the dispatcher so they run after the row is
    /// shown.
    /// </summary>
    public bool ShowFilterRow
    {
        get => ShowAutoFilterRow;
        set
        {
            ShowAutoFilterRow = value;
            if (value)
            {
                GridColumn col = null;
                if (VisibleColumns.Count > 1)
                {
                    col = VisibleColumns[1];
                }

                for (int i = 0; i < VisibleColumns.Count; i++)
                {
                    if (VisibleColumns[i].SortIndex == 0)
                    {
                        col = VisibleColumns[i];
                        break;
                    }
                }

                Dispatcher.BeginInvoke(() =>
                {
                    FocusedRowHandle = DataControlBase.AutoFilterRowHandle;
                    Grid.CurrentColumn = col;
                    ShowEditor();
                });
            }
        }
    }

    public MyTableView()
    {
        ShowFilterPopup += new SafeEventHandler<FilterPopupEventArgs>(MyTableView_ShowFilterPopup).Handler;
    }

    /// <summary>
    /// A function to expand all the rows in the grid.
    /// </summary>
    public void ExpandGroups()
    {
        Grid.ExpandAllGroups();
    }

    /// <summary>
    /// A function to expand all the group rows to the specified level
    /// (Initial level being level 0).
    /// </summary>
    /// <param name="level"></param>
    public void ExpandGroupLevel(int level)
    {
        Grid.CollapseAllGroups(); // Collapse all the group rows first.
        List<int> groupRowHandles = []; // List to store the groupped rows.

        // Example for level 2: after collapsing, pass 0 collects and expands the level-0 groups.
        // Pass 1 then finds the level-1 groups that just became visible and expands them too. A
        // level of 0 or less runs no pass and leaves every group collapsed.
        Grid.BeginDataUpdate();
        // Expand the groups from level 0 to the specified level.
        // This loop is zero indexed and cycles to one less than the requested 
        // level specified by you.
        for (int levelCounter = 0; levelCounter <= level - 1; levelCounter++)
        {
            // Iterate the total visible rows.
            for (int i = 0; i <= Grid.VisibleRowCount - 1; i++)
            {
                // Get the row handle of the row with the specified visible index.
                var rowHandle = Grid.GetRowHandleByVisibleIndex(i);
                if (Grid.GetRowLevelByRowHandle(rowHandle) == levelCounter)
                {
                    // Check if row is a group row.
                    if (Grid.IsGroupRowHandle(rowHandle))
                        // Add only the level requested group rows to the list.
                        // This list stores the index of all the group rows 
                        // in the corresponding level sequence.
                        groupRowHandles.Add(rowHandle);
                }
            }

            // Iterate and expand all the group rows of the level that were found above.
            foreach (var idx in groupRowHandles)
                // Expand the current group row with the corresponding
                // group row handle, also expanding all the child nodes in the subsequent 
                // groups to the level requested.
                Grid.ExpandGroupRow(idx);
        }
        Grid.EndDataUpdate();
        Grid.RefreshData();
    }

    public void CollapseGroups()
    {
        Grid.CollapseAllGroups();
    }

    /// <summary>
    /// Always returns an array. When the multi-value lookup gives null, the single display value is
    /// wrapped as one element.
    /// </summary>
    public object[] MyGetGroupRowDisplayText(int rowHandle)
    {
        object[] values = this.GetGroupDisplayValues(rowHandle);
        if (values == null)
        {
            return [this.GetGroupDisplayValue(rowHandle)];
        }

        return values;
    }

    /// <summary>
    /// Uses the same fallback as `MyGetGroupRowDisplayText`, applied to group header captions.
    /// </summary>
    public string[] MyGetGroupRowCaptions(int rowHandle)
    {
        string[] values = this.GetGroupRowHeadersCaptions(rowHandle);
        if (values == null)
        {
            return [this.GetGroupRowHeaderCaption(rowHandle)];
        }

        return values;
    }

    /// <summary>
    /// Number of grouping levels: the highest `GroupLevel` + 1 among grouped columns, or 0 with no
    /// grouping. Example: columns grouped at levels 0 and 1 give 2.
    /// </summary>
    public int GroupingLevel
    {
        get
        {
            if (Grid.GroupCount == 0)
            {
                return 0;
            }
            else
            {
                int level = 1;
                foreach (GridColumn column in Grid.Columns)
                {
                    if (column.IsGrouped && column.GroupLevel + 1 > level)
                    {
                        level = Convert.ToInt32(column.GroupLevel + 1);
                    }
                }
                return level;
            }
        }
    }

    #region Filter popup prepopulated values
    /// <summary>
    /// Populate filterpopup with all currently visible values.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void MyTableView_ShowFilterPopup(object sender, FilterPopupEventArgs e)
    {
        // The "EntryExists" column and popups without a combo box keep their default list.
        if (e.Column.Name == "EntryExists" || e.ComboBoxEdit == null)
        {
            return;
        }
        // Nulls are treated like empty strings so blank cells can be filtered.
        Grid.ImplyNullLikeEmptyStringWhenFiltering = true;
        //don't ignore null values in any grouping
        BaseEditSettings edit = e.Column.EditSettings;
        if (edit != null)
        {
            // Columns with these date display formats keep the default popup.
            if (edit.DisplayFormat == "{0:dd/MM/yy H:mm:ss}" || edit.DisplayFormat == "{0:dd/MM/yyyy}" ||
                edit.DisplayFormat == "{0:dd/MM/yy}" || edit.DisplayFormat == "{0:dd/MM/yy HH:mm}")
            {
                return;
            }
        }

        List<object> newColumnValue = [];
        var distinctValues = GetUniqueColumnValues(e.Column);

        // An already filtered column keeps its full default list, so values outside the current
        // filter can still be chosen.
        if (e.Column.IsFiltered)
        {
            e.Handled = false;
            return;
        }

        // Keeps only the items whose value occurs in the visible rows. This assumes `ItemsSource`
        // is a `List<object>` of `CustomComboBoxItem`.
        foreach (CustomComboBoxItem item in ((List<object>)e.ComboBoxEdit.ItemsSource).Cast<CustomComboBoxItem>())
        {
            if (item.EditValue != null)
            {
                if (distinctValues.ContainsKey(item.EditValue))
                {
                    newColumnValue.Add(item);
                }
            }
        }

        // A blank entry is put first when any visible row holds null.
        if (distinctValues.ContainsKey("BlankValue"))
        {
            newColumnValue.Insert(0, "");
        }

        e.ComboBoxEdit.ItemsSource = newColumnValue;
        e.Handled = true;
    }

    /// <summary>
    /// Walks visible rows only, so values inside collapsed groups are not collected. Negative
    /// handles, such as group rows, are skipped. Each distinct non-null value is keyed by itself,
    /// and any null is recorded once under the "BlankValue" key.
    /// </summary>
    private Dictionary<object, object> GetUniqueColumnValues(ColumnBase columnBase)
    {
        Dictionary<object, object?> lst = [];

        for (int i = 0; i <= Grid.VisibleRowCount - 1; i++)
        {
            int rowHandle = Grid.GetRowHandleByVisibleIndex(i);
            if (rowHandle >= 0)
            {
                object? val = Grid.GetCellValue(rowHandle, columnBase.Name);
                if (val != null && !lst.ContainsKey(val))
                {
                    lst.Add(val, val);
                }
                else if (val == null && !lst.ContainsKey("BlankValue"))
                {
                    lst.Add("BlankValue", null);
                }
            }
        }
        return lst;
    }
    #endregion

    public IEnumerable<ColumnBase> GetVisibleColumns()
    {
        return VisibleColumns;
    }

    public void FitColumn(GridColumn col)
    {
        BestFitColumn(col);
    }

    #region IPanelView Members

    /// <summary>
    /// Explicit interface member that forwards to `FitColumn`, which calls the table view's own
    /// `BestFitColumn`.
    /// </summary>
    void IPanelView.BestFitColumn(GridColumn col)
    {
        FitColumn(col);
    }

    #endregion
}
