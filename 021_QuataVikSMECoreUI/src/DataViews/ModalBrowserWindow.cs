/*
 * Shows a modal dialog that lists the rows of a ModalBrowser's data view in a DevExpress grid, or
 * in a self-referencing tree list when the browser is a tree, and lets the user pick one row or
 * check several. The constructor builds the layout and loads or reloads the data. It then adds a
 * hidden leaf column and an optional unbound selection column, maps the view's columns and
 * conditional formats, and wires the event handlers. In multi-select mode the checks live in
 * _selectedRows, indexed by list-source position and read or written through the unbound-column
 * handlers; ProcessEnter turns them, or the focused row, into SelectedRowsIndexes or
 * SelectedRowIndex, sets DialogResult and fires ClosedDelegate. Window and column sizes are saved
 * under the current user's registry on Closing and restored on Loaded. Pre-checked rows and the
 * lookup value are applied on the first activation, so they must be set before the window is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using MessageBox = System.Windows.MessageBox;
using QuataVik.SME.Common;
using Microsoft.Win32;
using Serilog;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Converters;
using DevExpress.Xpf.Grid.TreeList;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Themed dialog window whose grid, status text and buttons panel are protected, so a derived
    /// window can reach them; all state is built in the constructor and changed only by its event
    /// handlers.
    /// </summary>
    public class ModalBrowserWindow : ThemedWindow
    {
        /// <summary>
        /// Supplies the caption, data view, tree key fields, leaf options and multi-select flag;
        /// every handler reads rows through its DataView.
        /// </summary>
        protected readonly ModalBrowser _mb;
        /// <summary>
        /// One flag per row of DataView.Data, indexed by list-source index rather than visible
        /// position, so sorting or filtering never moves a check to another row. It is created only
        /// when the browser is multi-select, and ClearSelection resizes it to the current row
        /// count.
        /// </summary>
        private readonly List<bool> _selectedRows;
        private readonly HeaderItemControl _exportToCsvHeaderItem;
        private readonly HeaderItemControl _reloadHeaderItem;
        private readonly HeaderItemControl _closedFilterHeaderItem;
        /// <summary>
        /// True means closed rows are shown (empty filter); false means SetClosedFilter hides rows
        /// whose closed column is true. It starts false, so the constructor's call applies the
        /// hiding filter.
        /// </summary>
        private bool _closedFilterIsChecked;
        private readonly DXImage _closedFilterIsCheckedImage;
        private readonly DXImage _closedFilterIsUncheckedImage;
        private readonly bool _isMultiSelect;
        /// <summary>
        /// Activated fires each time the window regains focus; this flag limits best fit,
        /// pre-checking and lookup positioning to the first time.
        /// </summary>
        private bool _firstActivateCall;
        /// <summary>
        /// Stays -1 until a single-select confirmation on a data row stores that row's list index.
        /// </summary>
        private int _selectedRowIndex = -1;
        /// <summary>
        /// LoadRegistrySettings clears this when it applies a stored column width, and the first
        /// activation only best-fits the columns while it is still true.
        /// </summary>
        private bool _useBestFits;
        private readonly Button _okButton;
        private readonly Button _cancelButton;
        protected readonly TextBlock _txtStatus;
        protected readonly GridControl _grid;
        private readonly TableView _view;
        protected readonly Grid _buttonsPanel;
        private readonly MyTreeView _treeView;

        /// <summary>
        /// Set by SetClosedFilter just before it changes the filter, so Grid_FilterChanged can tell
        /// that change apart from one made by the user; Grid_FilterChanged resets it.
        /// </summary>
        private bool _changeFilterAuto;
        /// <summary>
        /// Text matched against each row's ValueMember on the first activation to focus the closest
        /// row; always stored normalised by the LookUpValue setter.
        /// </summary>
        private String _lookUpValue;

        /// <summary>
        /// Works in both directions: before showing, the caller sets the list indexes to pre-check
        /// in multi-select mode; after confirmation it holds the indexes that were checked. It is
        /// null until set.
        /// </summary>
        public List<Int32> SelectedRowsIndexes { get; set; }

        /// <summary>
        /// Remembers the index when exactly one row was pre-checked. ProcessEnter uses it so that
        /// unchecking that row and confirming with nothing checked does not bring the row back
        /// through the focused-row fallback.
        /// </summary>
        private int _onlyOneSelectedRowIndex = -1;


        /// <summary>
        /// multiSelect is stored for the MultiSelect property, which drives the keyboard and
        /// double-click behaviour, while mb.MultiSelect decides whether the selection column and
        /// _selectedRows exist. modeSearchPanel opens the search panel pre-filled with
        /// mb.SearchString. A null owner falls back to the hosting environment window.
        /// </summary>
        public ModalBrowserWindow(ModalBrowser mb, bool multiSelect, Window owner, bool modeSearchPanel = false)
        {
            base.Title = "ModalBrowser";
            base.Height = 257;
            base.Width = 393;
            base.WindowStyle = WindowStyle.SingleBorderWindow;
            base.ShowIcon = false;
            base.SizeToContent = SizeToContent.Manual;
            base.WindowState = WindowState.Normal;
            base.TitleAlignment = WindowTitleAlignment.Left;
            base.FontFamily = Settings.FontFamily;
            base.FontSize = Settings.GetFontSize(false);
            base.ControlBoxButtonSet = ControlBoxButtons.Close | ControlBoxButtons.Maximize;
            var _baseGrid = new DockPanel { LastChildFill = true };
            base.Content = _baseGrid;

            // The refresh header button and the Ctrl+R shortcut exist only for data views that can
            // reload; the window's KeyDown handler is subscribed only inside this block.
            if (mb.DataView.ReloadMode != ReloadMode.NotReloadable)
            {
                var _reloadImage = new DXImage
                {
                    Source = ImageService.GetImage(
                        "refresh_small_16.svg",
                        usePalette: false),
                    Width = 18,
                    Height = 18,
                    SnapsToDevicePixels = true,
                    UseLayoutRounding = true,
                    Stretch = Stretch.Uniform,
                };

                _reloadHeaderItem = new HeaderItemControl
                {
                    Name = "Reload",
                    Content = _reloadImage,
                    ToolTip = QuataVik.SME.Common.Resources.RefreshTooltip
                };
                _reloadHeaderItem.Click += new SafeEventHandler<RoutedEventArgs>(ReloadHeaderItem_Click).Handler;
                base.KeyDown += new SafeEventHandler<KeyEventArgs>(ModalBrowserWindow_KeyDown).Handler;
                base.HeaderItems.Add(_reloadHeaderItem);
            }


            // The buttons panel is docked to the bottom and added before the grid, because the
            // DockPanel's LastChildFill gives all remaining space to the grid, which is added
            // last.
            _buttonsPanel = new Grid
            {
                Name = "ButtonsPanel"
            };
            _baseGrid.Children.Add(_buttonsPanel);
            DockPanel.SetDock(_buttonsPanel, Dock.Bottom);

            // Two equal star columns surround two auto-sized button columns, so the status text
            // sits at the left and OK and Cancel stay centred.
            ColumnDefinition _colDefinitionFirst = new ColumnDefinition();
            ColumnDefinition _colDefinitionSecond = new ColumnDefinition();
            ColumnDefinition _colDefinitionThird = new ColumnDefinition();
            ColumnDefinition _colDefinitionFourth = new ColumnDefinition();
            _colDefinitionFirst.Width = new GridLength(1, GridUnitType.Star);
            _colDefinitionSecond.Width = new GridLength(1, GridUnitType.Auto);
            _colDefinitionThird.Width = new GridLength(1, GridUnitType.Auto);
            _colDefinitionFourth.Width = new GridLength(1, GridUnitType.Star);
            _buttonsPanel.ColumnDefinitions.Add(_colDefinitionFirst);
            _buttonsPanel.ColumnDefinitions.Add(_colDefinitionSecond);
            _buttonsPanel.ColumnDefinitions.Add(_colDefinitionThird);
            _buttonsPanel.ColumnDefinitions.Add(_colDefinitionFourth);
            var _rowDefinition = new RowDefinition
            {
                Height = new GridLength(1, GridUnitType.Auto)
            };
            _buttonsPanel.RowDefinitions.Add(_rowDefinition);

            // Shows "position/visible rows", as written by RowChanged.
            _txtStatus = new TextBlock
            {
                Name = "txtStatus",
                Margin = new Thickness(5, 5, 5, 5),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                MinWidth = 150,
                UseLayoutRounding = true,
                Text = ""
            };
            Grid.SetRow(_txtStatus, 0);
            Grid.SetColumn(_txtStatus, 0);
            _buttonsPanel.Children.Add(_txtStatus);


            // IsDefault and IsCancel only take effect when focus is outside the grid; inside the
            // grid, View_PreviewKeyDown handles Enter and Escape first.
            _okButton = new Button
            {
                Name = "OkButton",
                Margin = new Thickness(15, 5, 15, 5),
                HorizontalContentAlignment = HorizontalAlignment.Center,
                MinWidth = 100,
                TabIndex = 2,
                IsDefault = true,
                UseLayoutRounding = true,
                Content = "OK"
            };
            Grid.SetRow(_okButton, 0);
            Grid.SetColumn(_okButton, 1);
            _buttonsPanel.Children.Add(_okButton);


            _cancelButton = new Button
            {
                Name = "CancelButton",
                Margin = new Thickness(15, 5, 15, 5),
                HorizontalContentAlignment = HorizontalAlignment.Center,
                MinWidth = 100,
                TabIndex = 3,
                IsCancel = true,
                UseLayoutRounding = true,
                Content = "Cancel"
            };
            Grid.SetRow(_cancelButton, 0);
            Grid.SetColumn(_cancelButton, 2);
            _buttonsPanel.Children.Add(_cancelButton);


            _grid = new GridControl
            {
                ShowBorder = true,
                TabIndex = 1,
                Name = "Grid"
            };

            // The flat table view; if the browser is a tree, it is replaced as the grid's view
            // further down, but its handlers are still attached.
            _view = new TableView
            {
                Name = "View",
                VerticalScrollbarVisibility = ScrollBarVisibility.Auto,
                SearchPanelParseMode = DevExpress.Xpf.Editors.SearchPanelParseMode.Mixed,
                SearchPanelPosition = SearchPanelPosition.Top
            };

            _grid.View = _view;

            _baseGrid.Children.Add(_grid);
            _mb = mb;
            if (owner == null)
            {
                // Without an explicit owner, the hosting environment from Settings is cast to
                // Window and used as the owner.
                base.Owner = (Window)Settings.HostingEnvironment;
            }
            else
            {
                base.Owner = owner;
            }


            _firstActivateCall = true;
            _selectedRowIndex = -1;
            _lookUpValue = "";
            _isMultiSelect = multiSelect;
            SelectedRowsIndexes = null;

            if (modeSearchPanel)
            {
                _view.SearchString = mb.SearchString;
                _view.ShowSearchPanel(true);
            }

            // Columns are added by hand below, never generated from the data's properties.
            _grid.AutoGenerateColumns = AutoGenerateColumnsMode.None;
            _grid.ClipboardCopyMode = ClipboardCopyMode.IncludeHeader;

            base.Title = mb.Caption;

            _view.IsRowCellMenuEnabled = true;
            // The grid's own row selection is turned off; multi-selection works only through the
            // Selected column and _selectedRows.
            _view.Grid.SelectionMode = MultiSelectMode.None;
            _view.NavigationStyle = GridViewNavigationStyle.Row;
            _view.AllowConditionalFormattingMenu = true;
            _view.ShowFocusedRectangle = true;
            _view.ShowAutoFilterRow = true;
            _view.ShowGroupPanel = false;
            _view.ShowGroupedColumns = true;
            _view.UseLightweightTemplates = UseLightweightTemplates.All;
            // Best fit measures at most 50 rows, which keeps the first activation fast on large
            // lists.
            _view.BestFitMaxRowCount = 50;
            _useBestFits = true;
            _view.ShowIndicator = false;
            _view.AllowGrouping = false;

            _view.AutoFilterRowCellStyle = (Style)Settings.GenericResources["AutoFilterRowCellStyle2"];

            // For tree data, a tree list view builds the hierarchy from the
            // KeyFieldName/ParentFieldName self-reference and becomes the grid's view; only the
            // active view later receives the conditional formats.
            if (mb.IsTree)
            {
                _treeView = new MyTreeView();
                _treeView.ExpandNodesOnFiltering = true;

                _treeView.ShowCheckboxes = false;
                _treeView.ShowColumnHeaders = true;

                _treeView.IsRowCellMenuEnabled = true;
                _treeView.ShowAutoFilterRow = true;
                _treeView.AllowRecursiveNodeChecking = false;
                _treeView.AllowIndeterminateCheckState = false;
                _treeView.UseLightweightTemplates = UseLightweightTemplates.All;
                _treeView.AllowConditionalFormattingMenu = true;
                _treeView.AllowColumnFiltering = true;
                _treeView.AllowColumnMoving = true;
                _treeView.AllowSorting = true;
                _treeView.ScrollingMode = ScrollingMode.Normal;
                _treeView.VerticalScrollbarVisibility = ScrollBarVisibility.Auto;
                _treeView.NavigationStyle = GridViewNavigationStyle.Row;

                _treeView.AllowMoveColumnToDropArea = false;
                _treeView.IsTotalSummaryMenuEnabled = false;
                _treeView.ShowTotalSummary = false;

                _treeView.TreeDerivationMode = TreeDerivationMode.Selfreference;
                _treeView.KeyFieldName = mb.KeyFieldName;
                _treeView.ParentFieldName = mb.ParentFieldName;

                _treeView.SearchPanelHorizontalAlignment = HorizontalAlignment.Left;

                _treeView.AllowFormatConditionFiltersMenu = false;
                _grid.View = _treeView;
            }

            // The hidden IsLeaf column is always added first, so it sits at index 0. In a tree its
            // value comes from Tree_CustomUnboundColumnData; in a flat grid the generic branch of
            // Grid_CustomUnboundColumnData reads its field name. The Ctrl+digit sorting relies on
            // this position when it skips it.
            GridColumn _col = new MyGridColumn() { Name = "IsLeaf", Width = Settings.IsWin11Theme ? 25 : 22, Header = "", FieldName = mb.IdvIsLeafFieldName, ReadOnly = true, UnboundType = DevExpress.Data.UnboundColumnType.Boolean };
            _grid.Columns.Add(_col);
            _col.Visible = false;
            _col.ShowInColumnChooser = false;


            // ReloadAlways refetches each time the window is built, Reloadable fetches only if
            // nothing was loaded yet, and NotReloadable uses whatever rows the view already holds.
            if (_mb.DataView.ReloadMode == ReloadMode.ReloadAlways)
            {
                _mb.DataView.ReloadRows(LoadSource.None);
            }
            else if (_mb.DataView.ReloadMode == ReloadMode.Reloadable)
            {
                if (_mb.DataView.DataLoadedAtLeastOnce == false)
                    _mb.DataView.ReloadRows(LoadSource.None);
            }

            // The Selected checkbox column is pinned to the left and unbound; its values are read
            // from and written to _selectedRows, and it sits at index 1, right after IsLeaf.
            if (mb.MultiSelect)
            {
                _col = new GridColumn();
                _col.Name = "Selected";
                _col.Width = Settings.IsWin11Theme ? 25 : 21;
                _col.Header = "";
                _col.FieldName = "Selected";
                _col.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
                _col.AllowSorting = DefaultBoolean.False;
                _col.AllowGrouping = DefaultBoolean.False;
                _col.AllowResizing = DefaultBoolean.False;
                _col.FilterPopupMode = FilterPopupMode.List;
                _col.Fixed = FixedStyle.Left;
                _col.ColumnChooserHeaderCaption = QuataVik.SME.Common.Resources.RowSelection;

                // The Win11 theme gets its own checkbox templates for both tree and flat grids;
                // the classic theme needs a custom template only for the tree.
                if (Settings.IsWin11Theme)
                {
                    if (mb.IsTree == true)
                        _col.CellTemplate =
                            (DataTemplate)Settings.GenericResources["GridSelectingColumnCellWin11Template"];
                    else
                        _col.CellTemplate = (DataTemplate)Settings.GenericResources["GridBooleanCellWin11Template"];
                }
                else
                {
                    if (mb.IsTree == true)
                        _col.CellTemplate = (DataTemplate)Settings.GenericResources["GridSelectingColumnCellTemplate"];
                }

                _grid.Columns.Add(_col);
            }

            // Each data view column is mapped to a grid column whose header area shows its sort
            // position in small red bold text, bound two-way to Column.ColSortIndex through an
            // integer-to-string converter.
            foreach (var item in mb.DataView.Columns.ViewList)
            {
                MyGridColumn col = Mapper.Convert(item, mb.DataView.GetColumnType);

                Binding bColSortIndex = new Binding("Column.ColSortIndex");
                bColSortIndex.Converter = new IntegerToString();
                bColSortIndex.Mode = BindingMode.TwoWay;
                bColSortIndex.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                FrameworkElementFactory factoryTxt = new FrameworkElementFactory(typeof(TextBlock));
                factoryTxt.SetBinding(TextBlock.TextProperty, bColSortIndex);
                factoryTxt.SetValue(TextBlock.FontStyleProperty, FontStyles.Italic);
                factoryTxt.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);
                factoryTxt.SetValue(TextBlock.FontStretchProperty, FontStretches.Condensed);
                factoryTxt.SetValue(TextBlock.ForegroundProperty, Brushes.Red);
                factoryTxt.SetValue(TextBlock.FontSizeProperty, 10.0);

                var dataTemp = new DataTemplate();
                dataTemp.VisualTree = factoryTxt;

                col.HeaderCustomizationAreaTemplate = dataTemp;

                // This watches SortIndex on every mapped column so SortIndexChanged can keep
                // ColSortIndex in step; ModalBrowserWindow_Unloaded removes the listener.
                DependencyPropertyDescriptor.FromProperty(ColumnBase.SortIndexProperty, typeof(MyGridColumn))
                    .AddValueChanged(col, SortIndexChanged);
                if (Settings.IsWin11Theme == true && item.Type == DataColumnType.Boolean)
                    col.CellTemplate = (DataTemplate)Settings.GenericResources["GridBooleanCellWin11Template"];
                _grid.Columns.Add(col);
            }

            // Conditional formats are converted once and added to whichever view is active, the
            // tree view or the table view.
            if (mb.DataView.ConditionalFormattingList?.Count > 0)
            {
                foreach (FormatConditionBase item in ConditionalFormattingHelper.ConvertConditions(mb.DataView.ConditionalFormattingList))
                {
                    if (mb.IsTree == true)
                    {
                        _treeView.FormatConditions.Add(item);
                    }
                    else
                    {
                        _view.FormatConditions.Add(item);
                    }
                }
            }

            // The data view gets hooks before and after the load so it can adjust the grid around
            // LoadData.
            mb.DataView.BeforeLoadData(_grid);
            ((IView)mb.DataView).LoadData(LoadSource.None);
            mb.DataView.AfterLoadData(_grid);

            if (mb.MultiSelect)
            {
                // The constructor argument only sets capacity; ClearSelection then adds one false
                // per row, so indexing by list-source index is valid.
                _selectedRows = new List<bool>(mb.DataView.Data.Count);
                ClearSelection();
                _okButton.Content = QuataVik.SME.Common.Resources.Ok;
                _cancelButton.Content = QuataVik.SME.Common.Resources.Cancel;
            }
            else
            {
                // In single-select mode the buttons are hidden and a row is chosen with Enter or a
                // double-click.
                _okButton.Visibility = Visibility.Collapsed;
                _cancelButton.Visibility = Visibility.Collapsed;
            }

            // The items source is set only after the columns and data are in place, so the grid
            // binds once against the final column set.
            _grid.ItemsSource = mb.DataView.Data;
            // The closed filter is applied at startup with _closedFilterIsChecked still false, so
            // closed rows start hidden.
            if (_mb.DataView.ClosedFilterSupported)
            {
                SetClosedFilter();
            }

            // Each handler is wrapped in SafeEventHandler before subscribing.
            base.Activated += new SafeEventHandler<EventArgs>(ModalBrowserWindow_Activated).Handler;
            base.Closing += new SafeEventHandler<CancelEventArgs>(ModalBrowserWindow_Closing).Handler;
            base.Loaded += new SafeEventHandler<RoutedEventArgs>(ModalBrowserWindow_Loaded).Handler;
            base.Unloaded += new SafeEventHandler<RoutedEventArgs>(ModalBrowserWindow_Unloaded).Handler;
            _grid.CustomUnboundColumnData += new SafeEventHandler<GridColumnDataEventArgs>(Grid_CustomUnboundColumnData).Handler;
            _grid.PropertyChanged += new SafeEventHandler<PropertyChangedEventArgs>(Grid_PropertyChanged).Handler;


            _okButton.Click += new SafeEventHandler<RoutedEventArgs>(OkButton_Click).Handler;
            _cancelButton.Click += new SafeEventHandler<RoutedEventArgs>(CancelButton_Click).Handler;
            _view.PreviewMouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(View_MouseDoubleClick).Handler;
            _view.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(View_PreviewKeyDown).Handler;
            _view.KeyDown += new SafeEventHandler<KeyEventArgs>(View_KeyDown).Handler;
            _view.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(View_FocusedRowHandleChanged).Handler;

            // The tree view needs its own handlers because it, not _view, is the grid's active
            // view when the browser is a tree.
            if (_treeView != null)
            {
                _treeView.CustomUnboundColumnData += new SafeEventHandler<TreeListUnboundColumnDataEventArgs>(Tree_CustomUnboundColumnData).Handler;
                _treeView.PreviewMouseDoubleClick += new SafeEventHandler<MouseButtonEventArgs>(View_MouseDoubleClick).Handler;
                _treeView.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(View_PreviewKeyDown).Handler;
                _treeView.KeyDown += new SafeEventHandler<KeyEventArgs>(View_KeyDown).Handler;
                _treeView.FocusedRowHandleChanged += new SafeEventHandler<FocusedRowHandleChangedEventArgs>(View_FocusedRowHandleChanged).Handler;
            }
        }



        public bool MultiSelect => _isMultiSelect;

        public int SelectedRowIndex => _selectedRowIndex;

        public string LookUpValue
        {
            get { return _lookUpValue; }
            set
            {
                // Null or whitespace becomes empty and trailing spaces are trimmed, e.g. " AB  "
                // is stored as " AB", so GetLookUpIndex compares only meaningful characters.
                _lookUpValue = String.IsNullOrWhiteSpace(value) ? String.Empty : value.TrimEnd();
            }
        }
        /// <summary>
        /// SortIndex is zero-based, while the header shows a one-based position: the second sort
        /// column (SortIndex 1) gets ColSortIndex 2, and an unsorted column gets -1.
        /// </summary>
        private void SortIndexChanged(object sender, EventArgs args)
        {
            MyGridColumn col = (MyGridColumn)sender;
            if (col.SortIndex >= 0 && col.SortOrder != DevExpress.Data.ColumnSortOrder.None)
                col.ColSortIndex = col.SortIndex + 1;
            else
                col.ColSortIndex = -1;
        }
        /// <summary>
        /// Flat-grid values for unbound columns. Selected reads its flag by list-source index,
        /// skipping reads while the list is still empty, and writes checkbox edits back. Every
        /// other unbound column is read from the row through IDynamicValue by field name.
        /// </summary>
        protected void Grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            if (e.Column.Name == "Selected")
            {
                if (e.IsGetData && _selectedRows.Count != 0)
                {
                    e.Value = _selectedRows[e.ListSourceRowIndex];
                }
                if (e.IsSetData)
                {
                    _selectedRows[e.ListSourceRowIndex] = (bool)e.Value;
                }
            }
            else
            {
                if (e.IsGetData)
                {
                    IDynamicValue dv = (IDynamicValue)_mb.DataView.Data[e.ListSourceRowIndex];
                    e.Value = dv.GetDynamicValue(e.Column.FieldName);
                }
            }
        }

        /// <summary>
        /// Tree version of the unbound handler. Negative row handles, such as the auto-filter row,
        /// and handles with no list index are ignored; otherwise the node's row handle is turned
        /// into the list index used by _selectedRows and DataView.Data.
        /// </summary>
        protected void Tree_CustomUnboundColumnData(object sender, TreeListUnboundColumnDataEventArgs e)
        {
            if (e.Node.RowHandle < 0)
                return;
            var rowIndex = _grid.GetListIndexByRowHandle(e.Node.RowHandle);
            if (rowIndex < 0)
                return;
            if (e.Column.Name == "Selected")
            {
                if (e.IsGetData && _selectedRows.Count != 0)
                {
                    e.Value = _selectedRows[rowIndex];
                }
                if (e.IsSetData)
                {
                    // With SelectLeavesOnly, only leaves can be checked: leafness comes from the
                    // IsLeaf field when one is named, or else from the node having no children. An
                    // attempt to check a parent stores false instead.
                    bool selectLeaves;
                    if (_mb.SelectLeavesOnly == true)
                    {
                        if (string.IsNullOrWhiteSpace(_mb.IdvIsLeafFieldName))
                        {
                            selectLeaves = !e.Node.HasChildren;
                        }
                        else
                        {
                            selectLeaves = Convert.ToBoolean(_grid.GetCellValue(e.Node.RowHandle, _mb.IdvIsLeafFieldName));
                        }
                    }
                    else
                    {
                        selectLeaves = true;
                    }

                    if (selectLeaves == true)
                    {
                        _selectedRows[rowIndex] = Convert.ToBoolean(e.Value);
                    }
                    else
                    {
                        _selectedRows[rowIndex] = false;
                    }
                }
            }
            else if (e.Column.Name == "IsLeaf")
            {
                if (e.IsGetData)
                {
                    // With no leaf field named, a node counts as a leaf when it has no children;
                    // otherwise the named field's cell value is passed through.
                    if (_mb.IdvIsLeafFieldName == "")
                    {
                        e.Value = !e.Node.HasChildren;
                    }
                    else
                    {
                        e.Value = _grid.GetCellValue(e.Node.RowHandle, _mb.IdvIsLeafFieldName);
                    }
                }
            }
            else
            {
                if (e.IsGetData)
                {
                    IDynamicValue dv = (IDynamicValue)_mb.DataView.Data[rowIndex];
                    e.Value = dv.GetDynamicValue(e.Column.FieldName);
                }
            }
        }

        /// <summary>
        /// Rebuilds the flags to exactly one false per current row, e.g. three rows give [false,
        /// false, false]; Reload calls it because the row count and order may have changed.
        /// </summary>
        public void ClearSelection()
        {
            _selectedRows.Clear();
            for (int i = 0; i <= (_mb.DataView.Data.Count - 1); i++)
            {
                _selectedRows.Add(false);
            }
        }

        /// <summary>
        /// On every activation this refreshes the status text and focuses the grid. Only on the
        /// first does it best-fit the columns, check the rows listed in SelectedRowsIndexes, and
        /// focus the row closest to LookUpValue.
        /// </summary>
        protected void ModalBrowserWindow_Activated(object sender, EventArgs e)
        {
            if (_firstActivateCall)
            {
                _firstActivateCall = false;

                if (_useBestFits)
                {
                    if (_grid.View == _view)
                        _view.BestFitColumns();
                    else if (_grid.View == _treeView)
                        _treeView.BestFitColumns();
                }

                if (MultiSelect)
                {
                    foreach (var masterRow in SelectedRowsIndexes)
                    {
                        // Remembered only when exactly one row was pre-checked; see ProcessEnter's
                        // fallback.
                        if (SelectedRowsIndexes.Count == 1)
                        {
                            _onlyOneSelectedRowIndex = masterRow;
                        }
                        _selectedRows[masterRow] = true;

                        // Refresh checkbox
                        _grid.RefreshRow(_grid.GetRowHandleByListIndex(masterRow));
                    }
                }

                // GetLookUpIndex returns a list index: it is used directly as the top row index
                // and turned into a row handle for focusing.
                var lookUpIndex = GetLookUpIndex();
                if (lookUpIndex >= 0)
                {
                    int rowIndex = _grid.GetRowHandleByListIndex(lookUpIndex);
                    _grid.View.TopRowIndex = lookUpIndex;
                    _grid.View.FocusedRowHandle = rowIndex;
                }
            }
            RowChanged();

            _grid.Focus();
        }


        /// <summary>
        /// VisibleRowCount changes when filtering or a reload changes the visible rows, so the
        /// counter in the status text is refreshed.
        /// </summary>
        private void Grid_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(GridControl.VisibleRowCount))
            {
                RowChanged();
            }
        }
        /// <summary>
        /// A filter change that SetClosedFilter did not make flips _closedFilterIsChecked from
        /// false to true and shows the checked image. The flag is cleared on every call, so only
        /// the change right after SetClosedFilter counts as automatic.
        /// </summary>
        private void Grid_FilterChanged(object sender, RoutedEventArgs e)
        {
            if (_changeFilterAuto == false)
            {
                if (_closedFilterIsChecked == false)
                {
                    _closedFilterIsChecked = !_closedFilterIsChecked;
                    _closedFilterHeaderItem.Content =
                        _closedFilterIsChecked ? _closedFilterIsCheckedImage : _closedFilterIsUncheckedImage;
                }
            }

            _changeFilterAuto = false;
        }

        protected void View_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks not over a row, or over the auto-filter row, are ignored; otherwise
            // they toggle the focused row in multi-select mode or confirm it in single-select
            // mode.
            int rowhndle = this._grid.View.GetRowHandleByMouseEventArgs(e);
            if (rowhndle == int.MinValue || rowhndle == DataControlBase.AutoFilterRowHandle)
                return;

            if (MultiSelect)
            {
                ProcessCurrentRowForMultiSelect();
            }
            else
            {
                ProcessEnter();
            }
        }

        /// <summary>
        /// Prefix search that assumes rows ordered by ValueMember. i is one more than the length of
        /// the prefix matched so far: a row that matches the first i characters, ignoring case, is
        /// recorded and i grows without advancing, otherwise the next row is tried. With "BC" and
        /// values AA, BA, BC: BA matches "B" (index 1), BA fails "BC", BC matches and 2 is
        /// returned. With "BZ" the same rows give 1, the longest partial match. A null value ends
        /// the search.
        /// </summary>
        private int GetLookUpIndex()
        {
            int index = -1;
            if (!string.IsNullOrEmpty(_lookUpValue))
            {
                int lookUpLenght = _lookUpValue.Length;
                int i = 1;
                int col = 0;
                while (col < _mb.DataView.Data.Count)
                {
                    var value = _mb.DataView.ValueMember(col);

                    if (value == null)
                        return index;
                    else if (value.Length >= i && String.Compare(value.Substring(0, i), _lookUpValue.Substring(0, i), true) == 0)
                    {
                        index = col;
                        i += 1;
                        if (i > lookUpLenght)
                        {
                            return index;
                        }
                    }
                    else
                    {
                        col++;
                    }
                }
            }
            return index;
        }



        /// <summary>
        /// In multi-select mode the indexes of all checked rows are collected in list order. If
        /// none is checked, the focused data row is used instead, unless it is the single
        /// pre-checked row. DialogResult is then set true, which closes a dialog shown with
        /// ShowDialog, and ClosedDelegate is raised. In single-select mode nothing happens unless a
        /// data row is focused.
        /// </summary>
        private void ProcessEnter()
        {
            if (MultiSelect)
            {
                if (SelectedRowsIndexes == null)
                {
                    SelectedRowsIndexes = new List<Int32>();
                }
                SelectedRowsIndexes.Clear();
                for (int i = 0; i <= (_selectedRows.Count - 1); i++)
                {
                    if (_selectedRows[i])
                    {
                        SelectedRowsIndexes.Add(i);
                    }
                }

                if (SelectedRowsIndexes.Count == 0)
                {
                    int rh = _grid.View.FocusedRowHandle;
                    // E.g. row 4 was the only pre-checked row and the user unchecks it and
                    // confirms while it is still focused: the result is an empty list, not [4].
                    if (_grid.GetListIndexByRowHandle(rh) != _onlyOneSelectedRowIndex)
                    {
                        if (CommonEventHandlers.IsDataRow(rh, _grid))
                        {
                            SelectedRowsIndexes.Add(_grid.GetListIndexByRowHandle(rh));
                        }
                    }
                }
                DialogResult = true;
                RaiseClosed();
            }
            else
            {
                int rh = _grid.View.FocusedRowHandle;
                if (CommonEventHandlers.IsDataRow(rh, _grid))
                {
                    _selectedRowIndex = _grid.GetListIndexByRowHandle(rh);
                    DialogResult = true;
                    RaiseClosed();
                }
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ProcessEnter();
        }

        /// <summary>
        /// Flips the focused data row's flag and refreshes that row so its checkbox redraws; rows
        /// without a list index are ignored.
        /// </summary>
        private void ProcessCurrentRowForMultiSelect()
        {
            int rh = this._grid.View.FocusedRowHandle;
            if (CommonEventHandlers.IsDataRow(rh, this._grid))
            {
                int rowIndex = this._grid.GetListIndexByRowHandle(rh);
                if (rowIndex >= 0)
                {
                    _selectedRows[rowIndex] = !_selectedRows[rowIndex];
                    _grid.RefreshRow(rh);
                }
            }
        }

        /// <summary>
        /// Raises ClosedDelegate only; the IsCancel button itself closes a modal window with a
        /// false result.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseClosed();
        }

        /// <summary>
        /// Writes "visible position/visible count" with a one-based position, e.g. the third
        /// visible row of 40 gives "3/40". Focus on the auto-filter row, an invalid handle or a row
        /// that is not visible gives "0/40".
        /// </summary>
        private void RowChanged()
        {
            int fr = _grid.View.FocusedRowHandle;
            if (GridControl.AutoFilterRowHandle == fr || GridControl.InvalidRowHandle == fr)
            {
                _txtStatus.Text = "0/" + _grid.VisibleRowCount;
            }
            else
            {
                var idx = _grid.GetRowVisibleIndexByHandle(fr);
                if (idx >= 0)
                {
                    _txtStatus.Text = (idx + 1) + "/" + _grid.VisibleRowCount;
                }
                else
                {
                    _txtStatus.Text = "0/" + _grid.VisibleRowCount;
                }
            }
        }

        /// <summary>
        /// Does nothing when no ClosedDelegate is set.
        /// </summary>
        protected void RaiseClosed()
        {
            if (ClosedDelegate != null)
                ClosedDelegate();
        }

        public delegate void ModalBrowserClosedDelegate();
        public ModalBrowserClosedDelegate ClosedDelegate { get; set; }

        public delegate void ModalBrowserRowChangedDelegate(int visibleRowNumber, int totalVisibleRows);

        /// <summary>
        /// Runs in the preview phase, so these keys are taken before the grid's own handling; each
        /// case that sets Handled stops the grid from also acting on the key.
        /// </summary>
        protected void View_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    // Committing first writes an open checkbox edit in the Selected column into
                    // _selectedRows before ProcessEnter reads it.
                    _grid.View.CommitEditing();
                    ProcessEnter();
                    e.Handled = true;
                    break;
                case Key.Escape:
                    e.Handled = true;
                    DialogResult = false;
                    RaiseClosed();
                    break;
                // Tab is taken over only in multi-select mode: plain Tab moves to OK, Shift+Tab to
                // Cancel, and any other combination does nothing. In single-select mode Tab passes
                // on to the grid.
                case Key.Tab:
                    if (MultiSelect)
                    {
                        if (Keyboard.Modifiers == ModifierKeys.None)
                        {
                            _okButton.Focus();
                        }
                        else if (Keyboard.Modifiers == ModifierKeys.Shift)
                        {
                            _cancelButton.Focus();
                        }
                        e.Handled = true;
                    }
                    break;
                // Ctrl+Up and Ctrl+Down replace any sorting with an ascending or descending sort
                // on the current column.
                case Key.Up:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        var col = this._grid.CurrentColumn;
                        if (col != null)
                        {
                            this._grid.ClearSorting();
                            this._grid.SortBy((GridColumn)col, DevExpress.Data.ColumnSortOrder.Ascending);
                            e.Handled = true;
                        }
                    }

                    break;
                case Key.Down:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        var col = this._grid.CurrentColumn;
                        if (col != null)
                        {
                            this._grid.ClearSorting();
                            this._grid.SortBy((GridColumn)col, DevExpress.Data.ColumnSortOrder.Descending);
                            e.Handled = true;
                        }
                    }

                    break;
                case Key.Home:
                    this._grid.View.MoveFirstRow();
                    e.Handled = true;
                    break;
                case Key.End:
                    this._grid.View.MoveLastRow();
                    e.Handled = true;
                    break;
                // Insert toggles the focused row and moves down, so repeated presses check a run
                // of rows; the key is swallowed in both modes.
                case Key.Insert:
                    if (MultiSelect)
                    {
                        if (CommonEventHandlers.IsDataRow(this._grid.View.FocusedRowHandle, this._grid))
                        {
                            ProcessCurrentRowForMultiSelect();
                            this._grid.View.MoveNextRow();
                        }
                    }

                    e.Handled = true;
                    break;
                case Key.Space:
                    if (MultiSelect)
                    {
                        if (CommonEventHandlers.IsDataRow(this._grid.View.FocusedRowHandle, this._grid))
                        {
                            // In the tree's Selected column, an open checkbox editor already
                            // toggles the value, so toggling here too would undo the user's click.
                            if (_mb.IsTree && this._grid.CurrentColumn.Name == "Selected")
                            {
                                if (!this._grid.View.IsEditing)
                                    ProcessCurrentRowForMultiSelect();
                            }
                            else
                                ProcessCurrentRowForMultiSelect();

                            e.Handled = true;
                        }
                    }

                    break;
                // Ctrl+digit cycles the sort of the Nth data column, and Ctrl+Shift+digit adds it
                // to the current sort. colNumber is zero-based, so D1 and NumPad1 both give 0.
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    if (_grid.View != null && _grid.Columns.Count() > 0)
                    {
                        if (Keyboard.Modifiers == ModifierKeys.Control || Keyboard.Modifiers == (ModifierKeys.Control | ModifierKeys.Shift))
                        {
                            int colNumber;
                            if (e.Key >= Key.NumPad1 && e.Key <= Key.NumPad9)
                            {
                                colNumber = e.Key - Key.NumPad1;
                            }
                            else
                            {
                                colNumber = e.Key - Key.D1;
                            }
                            // Columns 0 and 1 are checked for the helper columns so the digit
                            // counts only data columns: with IsLeaf, Selected, A, B, Ctrl+1 moves
                            // from 0 to 2 and sorts A; without a Selected column it lands on 1.
                            for (int i = 0; i <= Math.Min(_grid.Columns.Count(), 1); i++)
                            {
                                if (_grid.Columns[i] != null && _grid.Columns[i].Name.InList("Selected", "IsLeaf"))
                                    colNumber++;
                            }
                            if (_grid.View != null && _grid.Columns.Count() > colNumber)
                            {
                                if (_grid.Columns[colNumber] != null && _grid.Columns[colNumber].Visible == true)
                                {
                                    // The order is saved before ClearSorting and restored, so the
                                    // cycle continues from the column's earlier state: unsorted →
                                    // ascending → descending → none.
                                    var sortOrder = _grid.Columns[colNumber].SortOrder;
                                    if (Keyboard.Modifiers == ModifierKeys.Control)
                                        _grid.ClearSorting();
                                    _grid.Columns[colNumber].SortOrder = sortOrder;
                                    if (_grid.Columns[colNumber].IsSorted && _grid.Columns[colNumber].SortOrder == DevExpress.Data.ColumnSortOrder.Ascending)
                                    {
                                        _grid.Columns[colNumber].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                                    }
                                    else if (_grid.Columns[colNumber].IsSorted && _grid.Columns[colNumber].SortOrder == DevExpress.Data.ColumnSortOrder.Descending)
                                    {
                                        _grid.Columns[colNumber].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                                    }
                                    else if (_grid.Columns[colNumber].IsSorted == false)
                                    {
                                        _grid.Columns[colNumber].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                                    }
                                    _grid.RefreshData();
                                }
                            }
                        }
                    }
                    break;
                // The numeric-pad * inverts the checks of all visible data rows; rows hidden by a
                // filter keep their state. Any open editor is closed first so its value does not
                // overwrite the inverted flag.
                case Key.Multiply:
                    if (MultiSelect)
                    {
                        if (CommonEventHandlers.IsDataRow(this._grid.View.FocusedRowHandle, this._grid))
                        {
                            if (this._grid.View.IsEditing)
                            {
                                this._grid.View.CloseEditor();
                            }
                            for (int rowIndex = 0; rowIndex <= (this._grid.VisibleRowCount - 1); rowIndex++)
                            {
                                var rh = this._grid.GetRowHandleByVisibleIndex(rowIndex);
                                {
                                    if (CommonEventHandlers.IsDataRow(rh, this._grid))
                                    {
                                        var listIndex = this._grid.GetListIndexByRowHandle(rh);
                                        _selectedRows[listIndex] = !_selectedRows[listIndex];
                                        this._grid.RefreshRow(rh);
                                    }
                                }
                            }
                            e.Handled = true;
                        }
                    }

                    break;
                // Plus checks every visible data row, leaving hidden rows unchanged; it works only
                // while a data row is focused.
                case Key.Add:
                case Key.OemPlus:
                    if (MultiSelect)
                    {
                        if (CommonEventHandlers.IsDataRow(this._grid.View.FocusedRowHandle, this._grid))
                        {
                            for (int rowIndex = 0; rowIndex <= (this._grid.VisibleRowCount - 1); rowIndex++)
                            {
                                var rh = this._grid.GetRowHandleByVisibleIndex(rowIndex);
                                {
                                    if (CommonEventHandlers.IsDataRow(rh, this._grid))
                                    {
                                        var listIndex = this._grid.GetListIndexByRowHandle(rh);
                                        _selectedRows[listIndex] = true;
                                        this._grid.RefreshRow(rh);
                                    }
                                }
                            }

                            e.Handled = true;
                        }
                    }

                    break;
                // Minus unchecks every visible data row, leaving rows hidden by the filter as they
                // are.
                case Key.Subtract:
                case Key.OemMinus:
                    if (MultiSelect)
                    {
                        if (CommonEventHandlers.IsDataRow(this._grid.View.FocusedRowHandle, this._grid))
                        {
                            for (int rowIndex = 0; rowIndex <= (this._grid.VisibleRowCount - 1); rowIndex++)
                            {
                                var rh = this._grid.GetRowHandleByVisibleIndex(rowIndex);
                                {
                                    if (CommonEventHandlers.IsDataRow(rh, this._grid))
                                    {
                                        var listIndex = this._grid.GetListIndexByRowHandle(rh);
                                        _selectedRows[listIndex] = false;
                                        this._grid.RefreshRow(rh);
                                    }
                                }
                            }

                            e.Handled = true;
                        }
                    }

                    break;
            }
        }



        /// <summary>
        /// Any key that the preview handler did not take, other than a bare Shift, Ctrl or Alt,
        /// clears the current column's auto-filter value and moves focus to the auto-filter row.
        /// </summary>
        protected void View_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.LeftShift || e.Key == Key.RightShift || e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl || e.Key == Key.LeftAlt || e.Key == Key.RightAlt) == false)
            {
                if (_grid.View.FocusedRowHandle != DataControlBase.AutoFilterRowHandle)
                {
                    if (_grid.CurrentColumn != null)
                        _grid.CurrentColumn.AutoFilterValue = "";
                    _grid.View.FocusedRowHandle = DataControlBase.AutoFilterRowHandle;
                }
            }
        }

        protected void View_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            RowChanged();
        }

        /// <summary>
        /// Sizes are saved only for a named data view and only while the window is in Normal state,
        /// so a maximised size is never stored. Width and Height go under
        /// Settings.RegistryKey\MB\&lt;view name&gt;, and each column's width, except Selected,
        /// goes as a string under Columns, keyed by its trimmed name; a NaN width is skipped.
        /// </summary>
        protected void ModalBrowserWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_mb.DataView.Name) && WindowState == WindowState.Normal)
            {
                using (RegistryKey settingsKey = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\" + "MB" + @"\" + _mb.DataView.Name))
                    if (settingsKey != null)
                    {
                        settingsKey.SetValue("Width", Width);
                        settingsKey.SetValue("Height", Height);
                        using (RegistryKey mbColumnsKey = settingsKey.CreateSubKey("Columns"))
                        {
                            foreach (var col in _grid.Columns)
                            {
                                if (!(col.Name == "Selected"))
                                {
                                    var width = col.ActualWidth.ToString();
                                    if (width != "NaN")
                                    {
                                        mbColumnsKey.SetValue(col.Name.Trim(), width);
                                    }
                                }
                            }
                        }
                    }
            }
        }
        /// <summary>
        /// Sizes are restored after the window is built, once it has loaded.
        /// </summary>
        private void ModalBrowserWindow_Loaded(object sender, RoutedEventArgs e)
        {
            LoadRegistrySettings();
        }


        /// <summary>
        /// Removes the SortIndex listeners added in the constructor, because the property
        /// descriptor keeps them registered until they are removed. Columns that are not
        /// MyGridColumn are logged, and any failure is logged instead of thrown.
        /// </summary>
        private void ModalBrowserWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var col in _grid.Columns)
                {
                    if (!(col.Name == "Selected") && !(col.Name == "IsLeaf"))
                    {
                        MyGridColumn myCol = col as MyGridColumn;
                        if (myCol != null)
                        {
                            DependencyPropertyDescriptor.FromProperty(ColumnBase.SortIndexProperty, typeof(MyGridColumn)).RemoveValueChanged(myCol, SortIndexChanged);
                            DependencyPropertyDescriptor.FromProperty(ColumnBase.SortIndexProperty, typeof(MyGridColumn)).RemoveValueChanged(myCol, SortIndexChanged);
                        }
                        else
                            Log.Warning(" ModalBrowserWindow_Unloaded " + _mb.DataView.Name, "IsNothing(Col) " + col.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warning(" ModalBrowserWindow_Unloaded " + _mb.DataView.Name, "Failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Missing values default to "0", and only positive parsed numbers are applied, so a
        /// missing or corrupt entry leaves the current size. Applying any stored column width turns
        /// off best fit.
        /// </summary>
        public void LoadRegistrySettings()
        {
            using (RegistryKey settingsKey = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\" + "MB" + @"\" + _mb.DataView.Name, false))
                if (settingsKey != null)
                {
                    double num;
                    if (double.TryParse(settingsKey.GetValue("Width", "0").ToString(), out num))
                    {
                        if (num > 0)
                        {
                            Width = num;
                        }
                    }
                    if (double.TryParse(settingsKey.GetValue("Height", "0").ToString(), out num))
                    {
                        if (num > 0)
                        {
                            Height = num;
                        }
                    }

                    using (RegistryKey mbColumnsKey = settingsKey.OpenSubKey("Columns", false))
                    {
                        if (mbColumnsKey != null)
                        {
                            foreach (var col in _grid.Columns)
                            {
                                if (!(col.Name == "Selected"))
                                {
                                    if (double.TryParse(mbColumnsKey.GetValue(col.Name.Trim(), "0").ToString(), out num))
                                    {
                                        if (num > 0)
                                        {
                                            col.Width = num;
                                            _useBestFits = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
        }

        private void ReloadHeaderItem_Click(object sender, RoutedEventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Ctrl+R is a shortcut for the same reload as the header button.
        /// </summary>
        private void ModalBrowserWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (HotKeys.WithModifier.Control_R.Matches(this, e))
            {
                Reload();
            }
        }

        /// <summary>
        /// Refetches with LoadSource.ReloadButton and refreshes the grid; in multi-select mode all
        /// checks are cleared, because old list indexes may now point to other rows.
        /// </summary>
        private void Reload()
        {
            _mb.DataView.ReloadRows(LoadSource.ReloadButton);
            _grid.RefreshData();
            if (MultiSelect)
            {
                ClearSelection();
            }
        }
        /// <summary>
        /// Toggles between showing and hiding closed rows, reapplies the filter, then swaps the
        /// header icon to match.
        /// </summary>
        private void ClosedFilterHeaderItem_Click(object sender, RoutedEventArgs e)
        {
            _closedFilterIsChecked = !_closedFilterIsChecked;
            SetClosedFilter();
            _closedFilterHeaderItem.Content = _closedFilterIsChecked ? _closedFilterIsCheckedImage : _closedFilterIsUncheckedImage;
        }

        /// <summary>
        /// _changeFilterAuto is set first so Grid_FilterChanged treats this change as automatic.
        /// Automatic node expansion is turned off while the tree's filter changes and back on
        /// afterwards. With a closed column named "Closed", hiding closed rows gives the filter
        /// "Closed=false", and showing them gives an empty filter.
        /// </summary>
        private void SetClosedFilter()
        {
            _changeFilterAuto = true;
            if (_treeView != null)
            {
                _treeView.ExpandNodesOnFiltering = false;
            }

            if (!_mb.DataView.ClosedFilterSupported)
                return;

            if (_closedFilterIsChecked == true)
            {
                _mb.DataView.FilterString = "";
            }
            else
            {
                _mb.DataView.FilterString = _mb.DataView.ClosedColumnName + "=false";
            }

            // The data view's filter string is also copied to the grid so the visible rows match
            // it.
            _grid.FilterString = _mb.DataView.FilterString;

            if (_treeView != null)
            {
                _treeView.ExpandNodesOnFiltering = true;
            }
        }
    }
}
