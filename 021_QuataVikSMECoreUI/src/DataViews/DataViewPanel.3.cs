/*
 * Builds the grid's right-click menu and runs the grid's row and cell commands for the data view
 * panel. GetGridContextMenu assembles the menu in a fixed order: the standard add, edit, document,
 * delete, copy and history buttons, then the category ribbon groups, then the context ribbon, then
 * per-cell copy and filter items. ExecuteDefaultFunction follows the same steps to pick the
 * default command, and a row double-click calls it. Both rebuild the shared ContextRibbon and
 * _dwpFunctions in the same order: ClearContextFunctions first, then IDV.InitContextFunctions and
 * IDV.InitCoreContextFunctions. The rest updates the status bar, grouping, group summaries and
 * column widths.
 */
using DevExpress.Data;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Ribbon;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI.DataViews
{
    public partial class DataViewPanel
    {
        private void TableView_ShowFilterPopup(object sender, FilterPopupEventArgs e)
        {
            // Only the EntryExists column gets a custom filter list; other columns keep the grid's
            // default popup.
            if (e.Column.FieldName == "EntryExists")
            {
                var customComboBoxItems = new List<object>();
                CustomComboBoxItem customComboBoxItem;
                DXImage imageItem;
                // Each icon item gets its own DXImage, because one WPF element cannot be shown in
                // two places at once.
                imageItem = new DXImage {Width = 16, Height = 16};
                var sourceWarningCircle16 = ImageService.GetImage("warning_circle_16.svg");
                imageItem.Source = sourceWarningCircle16;
                // The first entry has no display content and an empty edit value, unlike the three
                // icon entries that follow.
                customComboBoxItem = new CustomComboBoxItem
                {
                    DisplayValue = null, EditValue = ""
                };
                customComboBoxItems.Add(customComboBoxItem);
                customComboBoxItem = new CustomComboBoxItem {DisplayValue = imageItem, EditValue = QuataVik.SME.Common.Resources.EntriesManual};
                customComboBoxItems.Add(customComboBoxItem);
                imageItem = new DXImage {Width = 16, Height = 16};
                var sourceTaskBar16 = ImageService.GetImage("bullet_yellow_16.svg");
                imageItem.Source = sourceTaskBar16;
                customComboBoxItem = new CustomComboBoxItem {DisplayValue = imageItem, EditValue = QuataVik.SME.Common.Resources.EntriesSystemAndDraft};
                customComboBoxItems.Add(customComboBoxItem);
                imageItem = new DXImage {Width = 16, Height = 16};
                var sourceTaskBar161 = ImageService.GetImage("accept_16.svg");
                imageItem.Source = sourceTaskBar161;
                customComboBoxItem = new CustomComboBoxItem {DisplayValue = imageItem, EditValue = QuataVik.SME.Common.Resources.System};
                customComboBoxItems.Add(customComboBoxItem);
                e.ComboBoxEdit.ItemsSource = customComboBoxItems;
            }
        }

        private void GetGridContextMenu()
        {
            // A negative focused handle while rows exist (for example a focused group row) removes
            // the menu entirely. An empty grid still gets a menu, so Add stays reachable.
            if (Grid.View.FocusedRowHandle < 0 && Grid.VisibleRowCount > 0)
            {
                GridContextMenu = null;
                return;
            }
            try
            {
                // Links on the previous menu are cleared before it is replaced; _shownGridMenu
                // then points at the new instance.
                GridContextMenu?.ItemLinks.Clear();
                GridContextMenu = new PopupMenu();
                _shownGridMenu = GridContextMenu;
                GridContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                // With no default function configured, the edit button becomes the default and is
                // stored in _defaultFunction.
                var def = IDV.GetDefaultFunction();
                if (string.IsNullOrWhiteSpace(def))
                {
                    _defaultFunction = DataViewEditBarButtonItem.Name;
                    def = _defaultFunction;
                }
                // In cell selection mode the menu holds only the copy command, and only when some
                // rows are selected; nothing else is added.
                if (Grid.SelectionMode == MultiSelectMode.Cell)
                {
                    if (Grid.GetSelectedRowHandles().Length == 0)
                        return;
                    GridContextMenu.ItemLinks.Add(_cmdCopy.CreateLink());

                    return;
                }

                // Each standard button gets a new link and is shown only when enabled. The one
                // whose name matches the default gets DefButtonTemplate, which sets the template
                // on the shared bar item, not only on this link.
                var bl = (BarButtonItemLink)DataViewAddBarButtonItem.CreateLink();
                if (bl.IsEnabled)
                {
                    if (def == bl.BarItemName)
                        bl.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
                    GridContextMenu.ItemLinks.Add(bl);
                }
                
                bl = (BarButtonItemLink)DataViewEditBarButtonItem.CreateLink();
                if (bl.IsEnabled)
                {
                    if (def == bl.BarItemName)
                        bl.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
                    GridContextMenu.ItemLinks.Add(bl);
                }
                
                bl = (BarButtonItemLink)DataViewDocumentBarButtonItem.CreateLink();
                if (bl.IsEnabled)
                {
                    if (def == bl.BarItemName)
                        bl.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
                    GridContextMenu.ItemLinks.Add(bl);
                }
                
                bl = (BarButtonItemLink)DataViewDeleteBarButtonItem.CreateLink();
                if (bl.IsEnabled)
                {
                    if (def == bl.BarItemName)
                        bl.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
                    GridContextMenu.ItemLinks.Add(bl);
                }
                
                bl = (BarButtonItemLink)DataViewCreateCopyBarButtonItem.CreateLink();
                if (bl.IsEnabled)
                {
                    if (def == bl.BarItemName)
                        bl.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
                    GridContextMenu.ItemLinks.Add(bl);
                }

                // The history button is optional. Its separator is added only when the button
                // itself is enabled, so no dangling separator appears.
                if (DocumentHistoryBarButtonItem != null)
                {
                    bl = (BarButtonItemLink)DocumentHistoryBarButtonItem.CreateLink();
                    if (bl.IsEnabled)
                    {
                        GridContextMenu.ItemLinks.Add(new BarItemLinkSeparator());
                        if (def == bl.BarItemName)
                            bl.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
                        GridContextMenu.ItemLinks.Add(bl);
                    }
                }

                // Category ribbon groups are shown only if AnyVisibleItem finds an enabled button
                // flagged ShowInContextMenu. The existing ribbon links are added directly rather
                // than as new links.
                var customRibbon = CategoryRibbon;
                if (!customRibbon.IsEmpty())
                {
                    foreach (var grp in customRibbon.Groups)
                    {
                        if (AnyVisibleItem(grp))
                        {
                            GridContextMenu.ItemLinks.Add(new BarItemLinkSeparator());
                            foreach (var item in grp.ItemLinks)
                            {
                                if (item.IsEnabled && _dwpFunctions[item.Item.Name].ShowInContextMenu)
                                {
                                    if (def == item.BarItemName)
                                        item.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
                                    GridContextMenu.ItemLinks.Add(item);
                                }
                            }
                        }
                    }
                }
                // The context ribbon is marked as filling while the context functions are rebuilt.
                // This happens only when a view and a current view panel exist; otherwise the
                // previous ribbon and functions stay.
                ContextRibbon.FillingCompleted = false;
                if (Grid.View != null && Settings.HostingEnvironment.CurrentViewPanel != null)
                {
                    ClearContextFunctions();
                    IDV.InitContextFunctions();
                    IDV.InitCoreContextFunctions();
                }
                AddUserDefinedContextFunction("UserOperation", "action_16.svg");
                
                ContextRibbon.FillingCompleted = true;
                customRibbon = ContextRibbon;
                if (!customRibbon.IsEmpty())
                {
                    // The items of the first context group are placed flat in the menu, keeping
                    // their separators as new separators and each item as a fresh link.
                    if (customRibbon.Groups[0].ItemLinks.Any())
                    {
                        GridContextMenu.ItemLinks.Add(new BarItemLinkSeparator());
                        foreach (var item in customRibbon.Groups[0].ItemLinks)
                        {
                            if (item is BarItemLinkSeparator)
                            {
                                GridContextMenu.ItemLinks.Add(new BarItemLinkSeparator());
                                continue;
                            }
                            if (def == item.BarItemName)
                                item.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
                            GridContextMenu.ItemLinks.Add(item.Item.CreateLink());
                        }
                    }
                    // Every group except one named Root and empty groups becomes a submenu with
                    // its caption and glyph. So the first group appears again as a submenu unless
                    // it is named Root.
                    foreach (var grp in customRibbon.Groups)
                    {
                        if (grp.Name == "Root" || !grp.ItemLinks.Any()) continue;
                        GridContextMenu.ItemLinks.Add(new BarItemLinkSeparator());
                        var si = new BarSubItem {Content = grp.Caption, Glyph = grp.Glyph};
                        foreach (var item in grp.ItemLinks)
                        {
                            if (item is BarItemLinkSeparator)
                            {
                                si.ItemLinks.Add(new BarItemLinkSeparator());
                                continue;
                            }
                            si.ItemLinks.Add(item.Item);
                        }
                        GridContextMenu.ItemLinks.Add(si.CreateLink());
                    }
                }

                // Opening the menu on a cell or on the filter panel adds a separator before the
                // location-specific items.
                if (_isInGrid || _isInFilterPanel)
                {
                    GridContextMenu.ItemLinks.Add(new BarItemLinkSeparator());
                }

                // The captions embed the trimmed display text of the clicked cell. For example,
                // for display text "Open" the filter items read as "= Open" and "≠ Open" inside
                // the FilterBy format.
                if (_isInGrid)
                {
                    bl = (BarButtonItemLink) _cmdCopyCurrent.CreateLink();
                    bl.Item.Content = string.Format(QuataVik.SME.Common.Resources.CopyValue, _currentCellDisplayText.Trim());                    
                    bl.Item.ContentTemplate = (DataTemplate) Resources["CopyTemplate"];
                    GridContextMenu.ItemLinks.Add(bl);
                    bl = (BarButtonItemLink) _cmdFilterCurrent.CreateLink();
                    bl.Item.Content = string.Format(QuataVik.SME.Common.Resources.FilterBy, " = ", _currentCellDisplayText.Trim());
                    bl.Item.ContentTemplate = (DataTemplate)Resources["FilterTemplate"];
                    GridContextMenu.ItemLinks.Add(bl);
                    bl = (BarButtonItemLink)_cmdFilterNotEqualCurrent.CreateLink();
                    bl.Item.Content = string.Format(QuataVik.SME.Common.Resources.FilterBy, " ≠ ", _currentCellDisplayText.Trim());
                    bl.Item.ContentTemplate = (DataTemplate)Resources["FilterTemplate"];
                    GridContextMenu.ItemLinks.Add(bl);
                    // _showGridMenu_qnt flips between 0 and 1 on each build, so the location flags
                    // are cleared only on every second build. Trace: first build, qnt 0, flags
                    // kept, qnt becomes 1; second build, qnt 1, flags cleared, qnt back to 0.
                    if (_showGridMenu_qnt != 0)
                        _isInGrid = false;
                }

                if (_isInFilterPanel)
                {
                    bl = (BarButtonItemLink) _cmdCopyFilter.CreateLink();
                    GridContextMenu.ItemLinks.Add(bl);
                    if (_showGridMenu_qnt != 0)
                        _isInFilterPanel = false;
                }
                _showGridMenu_qnt = _showGridMenu_qnt == 0 ? 1 : 0;
                
                // The finished menu is attached to the grid as its DX context menu.
                BarManager.SetDXContextMenu(Grid, GridContextMenu);
            }
            catch (Exception ex)
            {
                // An exception in any step is passed to the global handler, leaving whatever items
                // were added so far.
                Settings.ErrorHandler(ex);
            }
        }

        private void FilterByValue(object sender, ItemClickEventArgs e)
        {
            // Uses the cell value and column name kept in fields; without both, nothing happens.
            if (_currentCellValue != null && !string.IsNullOrEmpty(_currentColumnName))
            {
                // Single quotes are doubled to escape them in the criteria string: it's becomes
                // 'it''s'.
                var value = _currentCellValue.ToString()?.Replace("'", "''");
                // A fresh condition replaces an empty, enabled filter. Otherwise it is appended
                // with And, narrowing the current filter: [Status] ='Open' becomes [Status]
                // ='Open' And [Name] ='x'.
                if (Grid.FilterString == "" && Grid.IsFilterEnabled)
                {
                    Grid.FilterString = "[" + _currentColumnName + "] ='" + value + "'";
                }
                else
                {
                    Grid.FilterString += " And [" + _currentColumnName + "] ='" + value + "'";
                }
            }
        }

        private void FilterByNotEqualValue(object sender, ItemClickEventArgs e)
        {
            // Same as FilterByValue but with !=. The value is always compared as a quoted string
            // literal, whatever the column type.
            if (_currentCellValue != null && !string.IsNullOrEmpty(_currentColumnName))
            {
                var value = _currentCellValue.ToString()?.Replace("'", "''");
                if (Grid.FilterString == "" && Grid.IsFilterEnabled)
                {
                    Grid.FilterString =
                        "[" + _currentColumnName + "] !='" + value + "'";
                }
                else
                {
                    Grid.FilterString +=
                        " And [" + _currentColumnName + "] !='" + value + "'";
                }
            }
        }

        private void CopyByValue()
        {
            // Copies the raw value's ToString, which can differ from the trimmed display text
            // shown in the menu caption.
            if (_currentCellValue != null && !string.IsNullOrEmpty(_currentColumnName))
            {
                Clipboard.SetDataObject(_currentCellValue.ToString());
            }
        }

        private bool AnyVisibleItem(RibbonPageGroup grp)
        {
            // Only BarButtonItemLink entries count. A group qualifies when at least one is enabled
            // and registered with ShowInContextMenu set.
            return grp.ItemLinks.OfType<BarButtonItemLink>().Any(item => item.IsEnabled && _dwpFunctions[item.Item.Name].ShowInContextMenu);
        }

        private void ClearContextFunctions()
        {
            ContextRibbon = null;
            // A fresh AsRibbon replaces the context ribbon, so items registered afterwards start
            // from an empty ribbon.
            ContextRibbon = new AsRibbon();

            if (_dwpFunctions != null)
            {
                // Walks from the last index down, so removing an entry does not shift the
                // positions of entries still to be checked. Entries marked IsRibbonItem survive.
                for (var i = _dwpFunctions.Count-1; i >= 0; i--)
                {
                    if (!_dwpFunctions[_dwpFunctions.Keys.ElementAtOrDefault(i)].IsRibbonItem)
                        _dwpFunctions.Remove(_dwpFunctions.Keys.ElementAtOrDefault(i));
                }
                
            }
        }

        public void FitColumns()
        {
            // Skips a plain refresh and columns whose widths were restored from the register, so
            // saved widths are not overwritten.
            if (InRefresh == RefreshType.Refresh || _columnsWidthRestoredFromRegister) return;

            if (Grid.View is not IPanelView) return;
            foreach (var column in Grid.Columns)
            {
                // Columns with an explicitly specified width keep it; all others are best-fitted.
                if (column is MyGridColumn { IsColumnWidthSpecified: true }) continue;
                ((IPanelView)Grid.View).BestFitColumn(column);
            }
        }

        private void ExecuteDefaultFunction()
        {
            // The current view panel is restored only if an exception occurs.
            var panelViewBackup = Settings.HostingEnvironment.CurrentViewPanel;
            try
            {
                // Resolves the default the same way the menu does, but also stores a configured
                // name in _defaultFunction.
                var def = IDV.GetDefaultFunction();
                if (string.IsNullOrWhiteSpace(def))
                {
                    _defaultFunction = DataViewEditBarButtonItem.Name;
                    def = _defaultFunction;
                }
                else
                {
                    _defaultFunction = def;
                }
                CallsRecordingHelper.RecordCallStep(StatisticTypeSE.ContextFunction, IDV.Name + " - " + _defaultFunction);
                // The context functions are rebuilt before dispatch so that _dwpFunctions holds
                // the current registered functions when the name is looked up.
                ContextRibbon.FillingCompleted = false;
                if (Grid.View != null && Settings.HostingEnvironment.CurrentViewPanel != null)
                {
                    ClearContextFunctions();
                    IDV.InitContextFunctions();
                    IDV.InitCoreContextFunctions();
                }

                ContextRibbon.FillingCompleted = true;
                SetDefaultFunction(def);

                        
                // A registered function runs asynchronously through the dispatcher, and only if
                // its button is enabled. Either way the standard functions below are not tried.
                if (_dwpFunctions.TryGetValue(_defaultFunction, out var dwpMenuItem))
                {
                    if (dwpMenuItem.BtnItem.IsEnabled)
                        Dispatcher?.BeginInvoke(dwpMenuItem.Invoker(),[]);
                    return;
                }
                if (_defaultFunction == AddFunction.Item.Name)
                {
                    Add();
                    return;
                }
                // The edit default falls back to View when editing is not allowed; with neither
                // allowed it does nothing.
                if (_defaultFunction == EditFunction.Item.Name)
                {
                    if (AllowEdit)
                        Edit();
                    else if (AllowView)
                        View();
                    return;
                }
                if (_defaultFunction == DeleteFunction.Item.Name)
                {
                    Delete();
                    return;
                }
                if (_defaultFunction == CreateCopyFunction.Item.Name)
                {
                    CreateCopy();
                    return;
                }
                if (_defaultFunction == PreviewFunction.Item.Name)
                {
                    PrintPreview();
                    return;
                }
                if (_defaultFunction == DocumentHistoryFunction.Item.Name)
                {
                    DocumentHistory();
                }

                
            }
            catch (Exception e)
            {
                Settings.HostingEnvironment.CurrentViewPanel = panelViewBackup;
                Settings.ErrorHandler(e);
            }
        }

        private void GridRow_MouseDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            var rh = e.HitInfo.RowHandle;
            // Invalid and negative handles (such as group rows) are ignored, so double-clicking a
            // group header does not run the default.
            if (rh == GridControl.InvalidRowHandle || rh < 0)
                return;
            // Marking the event handled stops the grid's own double-click behaviour.
            e.Handled = true;
            // Records whether the row was selected before the call and selects it again afterwards
            // if it was.
            var rs = IsRowSelected(rh);
            ExecuteDefaultFunction();
            if (rs)
                SelectItem(rh);
        }

        private void TableView_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            ShowOnStatusBar();
            ShowTotalsPanel();
        }

        public void UpdateSelectedStatus()
        {
            // Refreshes only the selected-row count; ShowOnStatusBar also updates the current-row
            // position.
            _statusBarSelectedRows.Content = string.Format(QuataVik.SME.Common.Resources.StatusSelectedRows, GetSelectedCount());
            // The main window's status bar is updated only when this panel's ribbon is merged into
            // the main ribbon.
            if (Settings.HostingEnvironment.MainWindowRibbon().IsMergedChild(RibbonControl))
                Settings.HostingEnvironment.StatusBarSelectedRows(_statusBarSelectedRows.Content);
        }

        public void ShowOnStatusBar()
        {
            try
            {
                var rh = Grid.View.FocusedRowHandle;
                _statusBarSelectedRows.Content = string.Format(QuataVik.SME.Common.Resources.StatusSelectedRows, GetSelectedCount());
                if (Settings.HostingEnvironment.MainWindowRibbon().IsMergedChild(RibbonControl))
                    Settings.HostingEnvironment.StatusBarSelectedRows(_statusBarSelectedRows.Content);

                
                // For this handle value or the invalid handle, the position shows 0 of the visible
                // count. Otherwise it shows the visible index plus 1: index 4 in 20 rows shows 5
                // of 20.
                if (-2147483645 == rh || GridControl.InvalidRowHandle == rh)
                        _statusBarCurrentRow.Content = string.Format(QuataVik.SME.Common.Resources.StatusRows, 0, Grid.VisibleRowCount);
                else
                    if (Grid.VisibleRowCount == 0)
                        _statusBarCurrentRow.Content = string.Format(QuataVik.SME.Common.Resources.StatusRows, 0, 0);
                    else
                        _statusBarCurrentRow.Content = string.Format(QuataVik.SME.Common.Resources.StatusRows, Grid.GetRowVisibleIndexByHandle(rh) + 1, Grid.VisibleRowCount);

                if (Settings.HostingEnvironment.MainWindowRibbon().IsMergedChild(RibbonControl))
                    Settings.HostingEnvironment.StatusBarCurrentRow(_statusBarCurrentRow.Content);

                // Any exception while updating the status bar is swallowed silently.
                AdjustLevelInBarItem();
            }
            catch (Exception)
            {
            }
        }

        public void Set_ColumnGroupSummary(string fieldName, SummaryItemType value)
        {
            // Adds a summary only when no existing item has the same field and type. The same
            // field with a different type is added as a separate item.
            var t = false;
            foreach (var gs in Grid.GroupSummary)
            {
                if (gs.FieldName != fieldName || gs.SummaryType != value) continue;
                t = true;
                break;
            }
            if (t == false)
            {
                var gridSummaryItem1 = new GridSummaryItem
                {
                    FieldName = fieldName, Visible = true, SummaryType = value
                };
                Grid.GroupSummary.Add(gridSummaryItem1);
            }
        }

        public void GroupByColumns(string columnsNames)
        {
            // Spaces are removed before splitting, so "A, B" groups by A, then B, each merged into
            // the existing grouping.
            columnsNames = columnsNames.Replace(" ", "");
            var columns = columnsNames.Split(",");
            foreach (var t in columns)
                Grid.GroupBy(t, true);
        }

        public void GroupBy(string columnName, bool merge)
        {
            Grid.GroupBy(columnName, merge);
        }

        public void RemoveGrouping()
        {
            // Repeatedly ungroups the last grouped column until none remain. Only the grid and
            // card views are handled; any other view is left as is.
            if (Grid.View == GridView)
            {
                while (GridView.GroupedColumns.Count > 0)
                {
                    var i = GridView.GroupedColumns.Count;
                    Grid.UngroupBy(GridView.GroupedColumns[i-1]);
                }
                return;
            }

            if (Grid.View != CardView) return;

            while (CardView.GroupedColumns.Count > 0)
            {
                var i = CardView.GroupedColumns.Count;
                Grid.UngroupBy(CardView.GroupedColumns[i-1]);
            }
        }

        public bool Get_ColumnVisible(string columnName)
        {
            foreach (GridColumn gc in Grid.Columns)
            {
                // Matches on the column Name, not FieldName, ignoring case in the current culture.
                if (gc.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                    return gc.Visible;
            }

            // An unknown column returns false, the same result as a hidden one.
            return false;
        }
    }
}
