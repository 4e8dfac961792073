/*
 * Handles keyboard selection and column sorting in the data grid, exposes view toggles, and
 * registers ribbon and context-menu functions. Key presses are turned into grid selection changes
 * that are kept in step with the selectedRows collection and, in the tree view, with node check
 * boxes. Row toggles, inversion, select-all and deselect-all all go through
 * BeginSelection/EndSelection, and _selectByKeyboard is set while a batch runs. Menu functions are
 * stored in _dwpFunctions under their code, which is also the button Name. Every click goes to
 * ExecuteUserFunction, which looks the entry up by that name and queues its invoker on the
 * dispatcher.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Client;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using Microsoft.Extensions.DependencyInjection;
using System.ComponentModel;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IContextFunctionService = QuataVik.SME.Core.UI.MetaData.IContextFunctionService;

namespace QuataVik.SME.Core.UI.DataViews;

public partial class DataViewPanel : DataViewRibbonSupportedPanel, INotifyPropertyChanged, IDataViewForExtensions
{
    #region Ribbon

    /// <summary>
    /// Runs Grid_KeyEnter first, then lets the key through in several cases: search box focused,
    /// auto-filter row focused, focus outside the view, cell selection mode, or a view that is not
    /// an IPanelView. Otherwise it marks the key handled and runs the matching selection or sort
    /// action.
    /// </summary>
    void Grid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        Grid_KeyEnter(sender, e);

        // While the search box has keyboard focus, Handled is left as it was, so typing reaches
        // the search editor.
        if (Grid.View.SearchControl != null && Grid.View.SearchControl.GetIsKeyboardFocusWithin())
        {
            return;
        }
        // Keys typed in the auto-filter row, or while focus is outside the view, must reach the
        // editors, so they are explicitly left unhandled.
        if (Grid.View.FocusedRowHandle == GridControl.AutoFilterRowHandle || Grid.View.IsKeyboardFocusWithinView == false)
        {
            e.Handled = false;
            return;
        }
        // Row-toggle hotkeys make no sense when single cells are selected, so the grid's own cell
        // handling is kept.
        if (Grid.SelectionMode == MultiSelectMode.Cell)
        {
            e.Handled = false;
            return;
        }
        if (Grid.View is not IPanelView view)
        {
            return;
        }

        // Starts as handled. The last branch sets it back to false for keys none of the branches
        // use.
        e.Handled = true;
        // Insert, Space, Shift+Down, Shift+Up and Shift+Insert each toggle the focused row and
        // then usually move focus one row.
        if (HotKeys.Single.Insert.Matches(this, e) ||
            HotKeys.Single.Space.Matches(this, e) ||
            HotKeys.WithModifier.Shift_Down.Matches(this, e) ||
            HotKeys.WithModifier.Shift_Up.Matches(this, e) ||
            HotKeys.WithModifier.Shift_Insert.Matches(this, e))
        {
            // Opens a selection batch only once per run of toggles. The flag is cleared later by
            // the Multiply path, SelectAll, DeselectAll or a Ctrl+digit sort.
            if (_selectByKeyboard == false)
            {
                Grid.BeginSelection();
                _selectByKeyboard = true;
            }
            // The visible count is taken before the toggle. If a filter depends on selection, the
            // toggled row may disappear, and then focus should stay where it is.
            var prevCount = Grid.VisibleRowCount;
            var rowHandle = Grid.View.FocusedRowHandle;
            var listIndex = Grid.GetListIndexByRowHandle(rowHandle);
            // Negative handles, such as group rows and the filter row, are not toggled.
            if (rowHandle >= 0)
            {
                // In the tree view, the node's check box is the source of truth. The grid
                // selection and selectedRows follow it.
                if (Grid.View == TreeView)
                {
                    var node = TreeView.GetNodeByRowHandle(rowHandle);
                    node.IsChecked = !node.IsChecked;
                    // IsChecked is a nullable bool. Convert.ToBoolean turns null into false, so a
                    // null state counts as unchecked here.
                    if (Convert.ToBoolean(node.IsChecked))
                    {
                        Grid.SelectItem(node.RowHandle);
                        selectedRows.Add(listIndex);
                    }
                    else
                    {
                        selectedRows.Remove(listIndex);
                        Grid.UnselectItem(node.RowHandle);
                    }
                }
                else if (Grid.View.IsRowSelected(rowHandle) == false)
                {
                    selectedRows.Add(listIndex);
                    Grid.SelectItem(rowHandle);
                }
                else
                {
                    selectedRows.Remove(listIndex);
                    Grid.UnselectItem(rowHandle);
                }


                // Only the grid view closes the batch after a single toggle.
                if (Grid.View == GridView)
                {
                    Grid.EndSelection();
                }
                // With a filter active, the row is re-evaluated so that it can leave or enter the
                // filtered set right away.
                if (string.IsNullOrWhiteSpace(Grid.FilterString) == false)
                {
                    Grid.RefreshRow(rowHandle);
                }
                var currCount = Grid.VisibleRowCount;
                // Example: 10 rows are visible and toggling hides the focused one, leaving 9. The
                // next row already takes its place, so focus is not moved. With 10 still visible,
                // Shift+Up and Shift+Insert move up; Insert, Space and Shift+Down move down.
                if (prevCount == currCount)
                {
                    if (HotKeys.WithModifier.Shift_Up.Matches(this, e) || HotKeys.WithModifier.Shift_Insert.Matches(this, e))
                    {
                        Grid.View.MovePrevRow();
                    }
                    else
                    {
                        Grid.View.MoveNextRow();
                    }
                }
            }
        }
        else if (HotKeys.Single.Multiply.Matches(this, e))
        {
            _selectByKeyboard = true;
            Mouse.OverrideCursor = Cursors.Wait;
            Grid.BeginSelection();
            if (Grid.View == GridView)
            {
                // Walks visible indices 0 through VisibleRowCount-1. Group rows are skipped
                // because they have no list index to record.
                for (var i = 0; i <= Grid.VisibleRowCount - 1; i++)
                {
                    var rowHandle = Grid.GetRowHandleByVisibleIndex(i);
                    if (Grid.IsGroupRowHandle(rowHandle))
                    {
                        continue;
                    }

                    var listIndex = Grid.GetListIndexByRowHandle(rowHandle);
                    // Whether a row is inverted to selected or unselected depends on selectedRows,
                    // not on the grid's own selection state.
                    if (selectedRows.Contains(listIndex) == false)
                    {
                        Grid.SelectItem(rowHandle);
                        if (Grid.View == TreeView)
                        {
                            TreeView.GetNodeByVisibleIndex(i).IsChecked = true;
                        }
                        selectedRows.Add(listIndex);
                    }
                    else
                    {
                        Grid.UnselectItem(rowHandle);
                        if (Grid.View == TreeView)
                        {
                            TreeView.GetNodeByVisibleIndex(i).IsChecked = false;
                        }
                        selectedRows.Remove(listIndex);
                    }
                }
            }
            else if (Grid.View == TreeView)
            {
                // Each root node is inverted here; its descendants are inverted by
                // ReverseNodesChecked.
                foreach (TreeListNode node in TreeView.Nodes)
                {
                    node.IsChecked = !node.IsChecked;
                    if (Convert.ToBoolean(node.IsChecked))
                    {
                        Grid.SelectItem(node.RowHandle);
                    }
                    else
                    {
                        Grid.UnselectItem(node.RowHandle);
                    }

                    ReverseNodesChecked(node.Nodes);
                }
            }
            // The batch is closed for both views before the filter is refreshed and the status is
            // updated.
            Grid.EndSelection();
            if (string.IsNullOrWhiteSpace(Grid.FilterString) == false)
            {
                // чтобы перемещались на строки, которые задействованы фильтром и возможно ранее виделеные не видны
                Grid.RefreshData();
                Grid.UpdateTotalSummary();
            }
            UpdateSelectedStatus();
            Mouse.OverrideCursor = null;
            _selectByKeyboard = false;
            Mouse.OverrideCursor = null;
        }
        else if (HotKeys.Single.OemPlus.Matches(this, e) || HotKeys.Single.Add.Matches(this, e))
        {
            SelectAll();
        }
        else if (HotKeys.Single.OemMinus.Matches(this, e) || HotKeys.Single.Subtract.Matches(this, e))
        {
            DeselectAll();
        }
        else if (HotKeys.WithModifier.Control_A.Matches(this, e))
        {
            if (Grid.GetSelectedRowHandles().Length == Grid.VisibleRowCount)
            {
                DeselectAll();
            }
            else
            {
                SelectAll();
            }
        }
        else if (Grid.View is IPanelView panelView)
        {
            if (panelView.GetVisibleColumns().Any())
            {
                // Digits 1 to 9 are accepted from both the numeric keypad and the main key row.
                if (e.Key >= Key.NumPad1 && e.Key <= Key.NumPad9 || e.Key >= Key.D1 && e.Key <= Key.D9)
                {
                    if (Keyboard.Modifiers == ModifierKeys.Control || Keyboard.Modifiers == (ModifierKeys.Shift | ModifierKeys.Control))
                    {
                        _selectByKeyboard = false;
                        if (Grid.View.FocusedRowHandle == GridControl.AutoFilterRowHandle)
                        {
                            e.Handled = false;
                            return;
                        }

                        // Turns the digit into a zero-based column index: 1 gives 0 and 9 gives 8.
                        int key;
                        if (e.Key >= Key.NumPad1 && e.Key <= Key.NumPad9)
                        {
                            key = e.Key - Key.NumPad1;
                        }
                        else
                        {
                            key = e.Key - Key.D1;
                        }
                        // The first visible column is skipped in the grid view, or when it is the
                        // selection column. Example: Ctrl+1 in the grid view gives key 0, raised
                        // to 1, which is the second visible column.
                        if (panelView.GetVisibleColumns().ElementAt(0).Name == _selectedColumnName || Grid.View == GridView)
                        {
                            key++;
                        }

                        // A digit beyond the last column does nothing, but the key still counts as
                        // handled because of the return below.
                        if (panelView.GetVisibleColumns().Count() > key)
                        {
                            var column = (GridColumn)panelView.GetVisibleColumns().ElementAt(key);
                            // The column's order is saved because RemoveSort clears all sorting.
                            // It is restored next, so the cycle continues from the column's
                            // previous state.
                            var currSortOrder = column.SortOrder;

                            if (Keyboard.Modifiers == ModifierKeys.Control)
                            {
                                RemoveSort();
                            }
                            column.SortOrder = currSortOrder;

                            // Cycles the column's sort order: ascending becomes descending,
                            // descending becomes none, and unsorted becomes ascending.
                            if (column.IsSorted && column.SortOrder == ColumnSortOrder.Ascending)
                            {
                                column.SortOrder = ColumnSortOrder.Descending;
                            }
                            else if (column.IsSorted && column.SortOrder == ColumnSortOrder.Descending)
                            {
                                column.SortOrder = ColumnSortOrder.None;
                            }
                            else if (!column.IsSorted)
                            {
                                column.SortOrder = ColumnSortOrder.Ascending;
                            }
                            Grid.RefreshData();
                        }
                        return;
                    }
                }
            }
            // Keys not used by any branch are passed on to the grid.
            e.Handled = false;
        }
    }
    /// <summary>
    /// Selects every row in one batch. In the tree view, every node at every depth is checked and
    /// selected. In the flat grid, every selected non-group row's list index is recorded in
    /// selectedRows.
    /// </summary>
    void SelectAll()
    {
        _selectByKeyboard = true;
        Mouse.OverrideCursor = Cursors.Wait;
        Grid.BeginSelection();
        if (Grid.View == TreeView)
        {
            foreach (TreeListNode node in TreeView.Nodes)
            {
                node.IsChecked = true;
                Grid.SelectItem(node.RowHandle);
                RecursiveNodesCheck(node.Nodes);
                // In the tree path, the node's row handle is what gets recorded here.
                selectedRows.Add(node.RowHandle);
            }
        }
        else
        {
            // After the grid-level SelectAll, the selected handles are copied into selectedRows.
            // Entries already present and group rows are skipped.
            Grid.SelectAll();
            foreach (var rowHandle in Grid.GetSelectedRowHandles())
            {
                var listIndex = Grid.GetListIndexByRowHandle(rowHandle);
                if (selectedRows.Contains(listIndex) == false && Grid.IsGroupRowHandle(rowHandle) == false)
                {
                    selectedRows.Add(listIndex);
                }
            }
        }
        Grid.EndSelection();
        // Under a filter, the data and the totals are refreshed so that rows whose filter state
        // depends on selection show correctly.
        if (string.IsNullOrWhiteSpace(Grid.FilterString) == false)
        {
            // чтобы перемещались на строки, которые задействованы фильтром и возможно ранее виделеные не видны
            Grid.RefreshData();
            Grid.UpdateTotalSummary();
        }
        Mouse.OverrideCursor = null;
        _selectByKeyboard = false;
        UpdateSelectedStatus();
    }
    /// <summary>
    /// Clears the grid selection, the tree check boxes and selectedRows together, so the three stay
    /// consistent.
    /// </summary>
    void DeselectAll()
    {
        _selectByKeyboard = true;
        Mouse.OverrideCursor = Cursors.Wait;
        Grid.BeginSelection();
        Grid.UnselectAll();
        if (Grid.View == TreeView)
        {
            TreeView.UncheckAllNodes();
        }
        selectedRows.Clear();
        Grid.EndSelection();
        if (string.IsNullOrWhiteSpace(Grid.FilterString) == false)
        {
            // чтобы перемещались на строки, которые задействованы фильтром и возможно ранее виделеные не видны
            Grid.RefreshData();
        }
        Mouse.OverrideCursor = null;
        _selectByKeyboard = false;
        // Totals are updated whether or not a filter is active. SelectAll updates them only under
        // a filter.
        Grid.UpdateTotalSummary();
        UpdateSelectedStatus();
    }

    /// <summary>
    /// Depth-first inversion. Each node flips its own state regardless of its parent's, so a
    /// checked child under an unchecked parent ends up unchecked under a checked one.
    /// </summary>
    void ReverseNodesChecked(TreeListNodeCollection nodes)
    {
        if (nodes == null || nodes.Count == 0)
        {
            return;
        }

        foreach (TreeListNode node in nodes)
        {
            node.IsChecked = !node.IsChecked;
            if (node.IsChecked.Value)
            {
                Grid.SelectItem(node.RowHandle);
            }
            else
            {
                Grid.UnselectItem(node.RowHandle);
            }
            ReverseNodesChecked(node.Nodes);
        }
    }

    /// <summary>
    /// Checks and selects every descendant depth-first, adding each node's row handle to
    /// selectedRows after its own subtree.
    /// </summary>
    void RecursiveNodesCheck(TreeListNodeCollection nodes)
    {
        if (nodes == null || nodes.Count == 0)
        {
            return;
        }

        foreach (var node in nodes)
        {
            node.IsChecked = true;
            Grid.SelectItem(node.RowHandle);
            RecursiveNodesCheck(node.Nodes);
            selectedRows.Add(node.RowHandle);
        }
    }

    #endregion

    /// <summary>
    /// Reads false and ignores writes when the current view is not an IPanelView.
    /// </summary>
    public bool ShowFilterRow
    {
        get
        {
            return Grid.View is IPanelView view && view.ShowFilterRow;
        }
        set
        {
            if (Grid.View is IPanelView view)
            {
                view.ShowFilterRow = value;
            }
        }
    }

    /// <summary>
    /// Always acts on GridView, even while the tree view is showing.
    /// </summary>
    public bool ShowGroupPanel
    {
        get
        {
            return GridView.ShowGroupPanel;
        }
        set
        {
            GridView.ShowGroupPanel = value;
        }
    }

    /// <summary>
    /// Only visible columns are checked. A sort on a hidden column does not make this true.
    /// </summary>
    public bool IsSorted
    {
        get
        {
            if (Grid.View is IPanelView view)
            {
                foreach (var column in view.GetVisibleColumns())
                {
                    if (column.SortOrder == ColumnSortOrder.Ascending || column.SortOrder == ColumnSortOrder.Descending)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    public bool IsGrouped
    {
        get
        {
            return Grid.IsGrouped;
        }
    }

    /// <summary>
    /// Groups added here appear on the category ribbon. Context-menu groups use ContextRibbon
    /// instead.
    /// </summary>
    public void AddRibbonMenuGroup(string code, string caption, string smallImage = "")
    {
        CategoryRibbon.AddGroup(code, caption, smallImage);
    }

    public void AddContextMenuGroup(string code, string caption, string smallImage = "")
    {
        ContextRibbon.AddGroup(code, caption, smallImage);
    }

    /// <summary>
    /// An unknown code reads as not allowed.
    /// </summary>
    public bool Get_AllowExecuteContextFunction(string item)
    {
        return _dwpFunctions.TryGetValue(item, out var menuItem) && menuItem.BtnItem.IsEnabled;
    }

    /// <summary>
    /// Only context-menu entries can be enabled or disabled here. Ribbon entries and unknown codes
    /// are left unchanged.
    /// </summary>
    public void Set_AllowExecuteContextFunction(string item, bool isEnabled)
    {
        if (_dwpFunctions.TryGetValue(item, out var menuItem) && menuItem.IsRibbonItem == false)
        {
            menuItem.BtnItem.IsEnabled = isEnabled;
        }
    }

    /// <summary>
    /// Stores the button Name, which AddRibbonFunction and AddContextFunction set equal to the
    /// code.
    /// </summary>
    private void SetDefaultFunction(string item)
    {
        if (_dwpFunctions.TryGetValue(item, out var menuItem))
        {
            _defaultFunction = menuItem.BtnItem.Name;
        }
    }

    /// <summary>
    /// Once the category ribbon has finished filling, further registrations are ignored. The code
    /// becomes both the button Name and the registry key.
    /// </summary>
    internal void AddRibbonFunction(string group, string code, string caption, ButtonClickFunction funcRef, string smallImage = "", string largeImage = "", bool showInContextMenu = false)
    {
        if (CategoryRibbon.FillingCompleted)
        {
            return;
        }
        var btn = new BarButtonItem { Content = caption, Name = code };
        // A missing or unresolved image simply leaves the glyph unset.
        if (string.IsNullOrWhiteSpace(smallImage) == false)
        {
            ImageSource image = ImageService.GetImage(smallImage);
            if (image != null)
            {
                btn.Glyph = image;
            }
        }
        if (string.IsNullOrWhiteSpace(largeImage) == false)
        {
            ImageSource image = ImageService.GetImage(largeImage);
            if (image != null)
            {
                btn.LargeGlyph = image;
            }
        }
        // The true flag marks this entry as a ribbon item, so Set_AllowExecuteContextFunction will
        // not toggle it.
        _dwpFunctions.Add(code, new DwpMenuItem(btn, true, funcRef, showInContextMenu));
        // The click is routed through ExecuteUserFunction, which finds this entry by the button
        // Name.
        btn.ItemClick += new SafeEventHandler<ItemClickEventArgs>(ExecuteUserFunction).Handler;
        CategoryRibbon.AddFunction(group, btn.CreateLink());
    }

    /// <summary>
    /// Builds a context group from the user-defined functions stored for the view's DataViewGroup.
    /// The group is created only if at least one function exists. These buttons call
    /// GetUserDefinedContextFunctionItemHandler directly and are not entered in _dwpFunctions.
    /// </summary>
    private void AddUserDefinedContextFunction(string name, string image)
    {
        if (string.IsNullOrWhiteSpace(IDV.DataViewGroup) == false)
        {
            var functions = Settings.ServiceProvider.GetRequiredService<IContextFunctionService>().Load(IDV.DataViewGroup);
            if (functions != null && functions.Count > 0)
            {
                AddContextMenuGroup(name, QuataVik.SME.Common.Resources.MakeUserOperation, image);
                foreach (var functionName in functions)
                {
                    var contextFunction = Settings.ServiceProvider.GetRequiredService<IContextFunctionService>().Load(IDV.DataViewGroup, functionName);
                    var btn = new BarButtonItem { Content = contextFunction.Caption, Name = contextFunction.Name };
                    btn.ItemClick += (s, e) => GetUserDefinedContextFunctionItemHandler(contextFunction);
                    ContextRibbon.AddFunction(name, btn.CreateLink());
                }
            }
        }
    }

    /// <summary>
    /// Returns the selected rows when any exist. Otherwise it returns a one-item list holding the
    /// focused row cast to T.
    /// </summary>
    public List<T> GetSelectedOrFocusedRows<T>()
    {
        var items = new List<T>();
        if (GetSelectedAny())
        {
            items = this.GetSelectedRows<T>();
        }
        else
        {
            items.Add((T)FocusedRow());
        }
        return items;
    }

    /// <summary>
    /// Context entry drawn with the link template and a fixed link icon. It is registered like
    /// AddContextFunction and always shown in the context menu.
    /// </summary>
    public void AddLinkContextFunction(string group, string code, string caption, ButtonClickFunction funcRef, bool storeOpContext = false, bool isEnabled = true)
    {
        if (ContextRibbon.FillingCompleted)
        {
            return;
        }
        var btn = new BarButtonItem { Content = caption, Name = code, ContentTemplate = (DataTemplate)Resources["LinkFunctionTemplate"] };
        ImageSource image = ImageService.GetImage("open_link_16.svg");
        if (image != null)
        {
            btn.Glyph = image;
        }
        _dwpFunctions.Add(code, new DwpMenuItem(btn, false, funcRef, true, storeOpContext, isEnabled));
        btn.ItemClick += new SafeEventHandler<ItemClickEventArgs>(ExecuteUserFunction).Handler;
        ContextRibbon.AddFunction(group, btn.CreateLink());
    }

    /// <summary>
    /// Ignored once the context ribbon has finished filling. An explicit contentTemplate is applied
    /// after the isNew template, so it wins when both are given.
    /// </summary>
    public void AddContextFunction(string group, string code, string caption, ButtonClickFunction funcRef, string smallImage = "", string largeImage = "", bool storeOpContext = false, bool isEnabled = true, DataTemplate contentTemplate = null, bool isNew = false)
    {
        if (ContextRibbon.FillingCompleted)
        {
            return;
        }
        var btn = new BarButtonItem { Content = caption, Name = code };
        if (isNew)
        {
            btn.ContentTemplate = (DataTemplate)Resources["NewFunctionTemplate"];
        }
        if (contentTemplate != null)
        {
            btn.ContentTemplate = contentTemplate;
        }
        if (string.IsNullOrWhiteSpace(smallImage) == false)
        {
            ImageSource image = ImageService.GetImage(smallImage);
            if (image != null)
            {
                btn.Glyph = image;
            }
        }
        if (string.IsNullOrWhiteSpace(largeImage) == false)
        {
            ImageSource image = ImageService.GetImage(largeImage);
            if (image != null)
            {
                btn.LargeGlyph = image;
            }
        }
        _dwpFunctions.Add(code, new DwpMenuItem(btn, false, funcRef, true, storeOpContext, isEnabled));
        btn.ItemClick += new SafeEventHandler<ItemClickEventArgs>(ExecuteUserFunction).Handler;
        ContextRibbon.AddFunction(group, btn.CreateLink());
    }

    public void AddContextSeparator(string group)
    {
        ContextRibbon.AddSeparator(group);
    }

    /// <summary>
    /// The current view panel is captured first so that it can be restored if the click fails.
    /// Grids bound to a DataTable run no functions.
    /// </summary>
    private void ExecuteUserFunction(object sender, ItemClickEventArgs e)
    {
        var viewPanel = Settings.HostingEnvironment.CurrentViewPanel;
        try
        {
            if (Grid.ItemsSource is System.Data.DataTable)
            {
                return;
            }

            if (sender is BarButtonItem item)
            {
                // An open grid menu is closed and focus returned to the view before the function
                // runs.
                if (_shownGridMenu != null)
                {
                    _shownGridMenu.ClosePopup();
                    Grid.View.Focus();
                }
                // Disabled buttons and names not in _dwpFunctions are ignored. The window caption
                // is set on the entry and the call is recorded before the invoker is queued.
                if (item.IsEnabled && _dwpFunctions.TryGetValue(item.Name, out var menuItem))
                {
                    menuItem.WindowCaption = IDV.Caption;
                    CallsRecordingHelper.RecordCallStep(StatisticTypeSE.ContextFunction, IDV.Name + " - " + item.Name);
                    // The invoker is queued with BeginInvoke, so it runs after the click handler
                    // returns. An exception it throws is not caught by the catch below.
                    Dispatcher.BeginInvoke(menuItem.Invoker());
                }
            }
        }
        catch (Exception exc)
        {
            Settings.HostingEnvironment.CurrentViewPanel = viewPanel;
            Settings.ErrorHandler(exc, true);
        }
    }
}
