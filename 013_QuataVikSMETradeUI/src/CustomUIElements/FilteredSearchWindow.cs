/*
 * Shows a dialog for picking items from a list that a hierarchical filter tree narrows down. It
 * works in one of two modes: it either returns a single key or builds a basket of rows with
 * quantities. The constructor first builds the layout through ConstructUI. It then creates grid
 * columns from the data views that the FilteredSearch supplies and wires every event handler. On
 * the first activation, and again whenever the focused filter node or the selected tab changes,
 * FilterChanged rebuilds the active search grid from the rows that match the focused node. Enter,
 * a double-click or the Add menu item all route through ProcessEnter, which either closes the
 * dialog with SimpleResult or appends to the results list. OnClosing copies the basket into
 * BasketResult, and StoreSettings/RestoreSettings persist sizes and column widths in a registry
 * key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data;
using static QuataVik.SME.Trade.UI.Documents.Goods.MTInvoiceWindow;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.Common;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    /// <summary>
    /// Modal dialog whose behaviour is fixed at construction by isBasketMode; every grid reads its
    /// columns and data from the FilteredSearch passed in.
    /// </summary>
    public class FilteredSearchWindow : DialogWindow
    {
        /// <summary>
        /// Starts true and is cleared on the first Activated event, so the initial focus and
        /// filtering run once rather than every time the window regains activation.
        /// </summary>
        private bool firstActivateCall;
        private LayoutGroup filterSearchGroup;
        private LayoutGroup filterGroup;
        private GridControl filterGrid;
        private TreeListView filterGridView;
        private GridControl searchGrid;
        private DXTabItem filteredSearchTab;
        private GridControl filteredSearchGrid;
        private TableView filteredSearchTableView;
        private LayoutGroup resultsLayoutGroup;
        private BarButtonItem addToResults;
        private LayoutGroup аdditionalInfoLayoutGroup;
        private GridControl resultsGrid;
        private TableView resultsTableView;
        private BarButtonItem deleteRow;
        private DXTabControl searchTabControl;
        /// <summary>
        /// Supplies the caption, the three data views, the tree key and parent field names, the
        /// results list and the settings name; every handler reads from it.
        /// </summary>
        private readonly FilteredSearch filteredSearch;
        /// <summary>
        /// When checked, PrepareArgsBeforeProcessingEnter prompts for a quantity before each add;
        /// in basket mode its state is saved to and restored from the registry.
        /// </summary>
        private CheckEditExt requestQuantity;

        /// <summary>
        /// Chooses between single-pick mode, where a pick closes the dialog, and basket mode, where
        /// picks accumulate in the results grid; it also affects visibility, closing and which
        /// settings are stored.
        /// </summary>
        private readonly bool isBasketMode;
        /// <summary>
        /// Set to the focused row's FilterKey just before DialogResult becomes true in single-pick
        /// mode; this window never assigns it otherwise.
        /// </summary>
        public object SimpleResult { get; set; }
        /// <summary>
        /// Starts as an empty list in basket mode and is replaced by a copy of
        /// ResultsList.ItemsSource when the dialog closes with OK; in single-pick mode the
        /// constructor leaves it unset.
        /// </summary>
        public List<DocumentGridRow> BasketResult { get; set; }

        public FilteredSearchWindow(FilteredSearch filteredSearch, Window owner, bool isBasketMode) : base(owner)
        {
            firstActivateCall = true;
            this.filteredSearch = filteredSearch;
            this.isBasketMode = isBasketMode;
            // ConstructUI creates every grid, view and layout group touched below, so it must run
            // first, and it must run after filteredSearch is assigned because it reads
            // filteredSearch.Name.
            ConstructUI();
            if (isBasketMode)
            {
                BasketResult = new List<DocumentGridRow>();
            }
            WindowStartupLocation = filteredSearch.WindowStartupLocation;
            Title = filteredSearch.Caption;
            Icon = ((ThemedWindow)Settings.HostingEnvironment).Icon;

            filterGrid.FontWeight = FontWeights.Bold;
            // The filter tree uses self-reference derivation, so these two field names tell the
            // TreeListView how to nest rows into parent and child nodes.
            filterGridView.KeyFieldName = filteredSearch.FilterKeyFieldName;
            filterGridView.ParentFieldName = filteredSearch.FilterParentFieldName;

            // The filter grid and the All grid are always configured; the third tab stays
            // collapsed, as AddFilteredSerachTab leaves it, and its grid gets no columns unless a
            // FilteredSearchDataView is supplied.
            ConfigureGridColumnsAndData(filterGrid, filteredSearch.FilterDataView);
            ConfigureGridColumnsAndData(searchGrid, filteredSearch.SearchDataView);
            if (filteredSearch.FilteredSearchDataView != null)
            {
                filteredSearchTab.Visibility = Visibility.Visible;
                filteredSearchTab.Header = filteredSearch.FilteredSearchDataView.Caption;
                ConfigureGridColumnsAndData(filteredSearchGrid, filteredSearch.FilteredSearchDataView);
            }
            // In single-pick mode the results area, OK/Cancel buttons, quantity checkbox and the
            // All grid's Add menu item are hidden, because ProcessEnter closes the dialog
            // directly.
            if (!isBasketMode)
            {
                resultsLayoutGroup.Visibility = Visibility.Collapsed;
                _okButton.Visibility = Visibility.Collapsed;
                _cancelButton.Visibility = Visibility.Collapsed;
                аdditionalInfoLayoutGroup.Visibility = Visibility.Collapsed;
                addToResults.IsVisible = false;
            }
            else
            {
                if (filteredSearch.ResultsList != null)
                {
                    ConfigureResultListColumns();
                    // The results grid is bound to the same collection that AddToItemsSource
                    // appends to and that OnClosing copies, so additions and deletions act on that
                    // shared list.
                    resultsGrid.ItemsSource = filteredSearch.ResultsList.ItemsSource;
                    deleteRow.Content = CommonResources.Delete + " (Ctrl+D)";
                }
            }
            // Both search grids share the double-click and Enter handlers; those handlers use the
            // active-tab helpers rather than the sender to find the grid they act on.
            Activated += new EventHandler(FilteredSearchWindow_Activated);
            filterGrid.SelectedItemChanged += new SelectedItemChangedEventHandler(FilterGrid_SelectedItemChanged);
            filterGridView.ShowGridMenu += new GridMenuEventHandler(ShowGridMenu);
            filterGridView.PreviewMouseDoubleClick += new MouseButtonEventHandler(FilterGridView_PreviewMouseDoubleClick);
            searchGrid.View.PreviewMouseDoubleClick += new MouseButtonEventHandler(SourceGridView_PreviewMouseDoubleClick);
            searchGrid.View.PreviewKeyDown += new KeyEventHandler(SearchGridView_PreviewKeyDown);
            filteredSearchTableView.PreviewMouseDoubleClick += new MouseButtonEventHandler(SourceGridView_PreviewMouseDoubleClick);
            filteredSearchTableView.PreviewKeyDown += new KeyEventHandler(SearchGridView_PreviewKeyDown);
            resultsTableView.KeyDown += new KeyEventHandler(ResultsGridView_PreviewKeyDown);
            filterGrid.CustomUnboundColumnData += new GridColumnDataEventHandler(FilterGrid_CustomUnboundColumnData);
            searchGrid.CustomUnboundColumnData += new GridColumnDataEventHandler(SearchGrid_CustomUnboundColumnData);
            filteredSearchGrid.CustomUnboundColumnData += new GridColumnDataEventHandler(FilteredSearchGrid_CustomUnboundColumnData);
            resultsGrid.PreviewKeyDown += new KeyEventHandler(ResultsGrid_PreviewKeyDown);
            searchGrid.PreviewKeyDown += new KeyEventHandler(SearchGrid_PreviewKeyDown);
            searchTabControl.SelectionChanged += new TabControlSelectionChangedEventHandler(SearchTabControl_SelectionChanged);
            resultsTableView.CellValueChanged += new CellValueChangedEventHandler(ResultsGridView_CellValueChanged);
        }

        private void FilteredSearchWindow_Activated(object sender, EventArgs e)
        {
            // Runs only on the first activation: it focuses the filter tree and filters the active
            // grid by the node that is focused at that moment.
            if (firstActivateCall)
            {
                firstActivateCall = false;
                filterGrid.Focus();
                FilterChanged();
            }
        }

        private void FilterGrid_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            // Any change of the focused filter node re-filters the currently active search grid.
            FilterChanged();
        }

        private void FilterChanged()
        {
            // With no focused node the method returns early and the active grid keeps whatever
            // ItemsSource it already had.
            object focusedRow = filterGrid.GetFocusedRow();
            if (focusedRow == null)
            {
                return;
            }
            // The focused filter row must implement IFilterKey; its key and path are handed
            // unchanged to every data row's FilterMatched.
            IFilterKey filterRow = (IFilterKey)focusedRow;
            object filterKey = filterRow.FilterKey;
            object filterPath = filterRow.FilterPath;
            List<object> filteredDataSource = new List<object>();
            // Iterates the data view's full Data rather than the grid's current ItemsSource, so
            // each call starts from all loaded rows; e.g. with 10 rows of which 3 match the node,
            // the grid ends up showing those 3. The typed foreach casts each row to
            // IMatchedFilterKey and throws InvalidCastException for a row that lacks it.
            foreach (IMatchedFilterKey matchedRow in GetDataViewFromActiveTab().Data)
            {
                if (matchedRow.FilterMatched(filterKey, filterPath))
                {
                    filteredDataSource.Add(matchedRow);
                }
            }
            // Only the active tab's grid is refiltered; the other grid is updated when
            // SearchTabControl_SelectionChanged calls this method after a tab switch.
            GetGridFromActiveTab().ItemsSource = filteredDataSource;
            GetGridFromActiveTab().RefreshData();
        }

        private void ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Adds a separator and Expand/Collapse items to the filter tree's context menu; new
            // BarButtonItem instances are created each time the menu opens.
            e.Customizations.Add(new BarItemLinkSeparator());
            var expandGroups = new BarButtonItem
            {
                Name = "ExpandGroups",
                Content = CommonResources.ExpandGroups,
                Glyph = ImageService.GetImage("plus_16.svg")
            };
            expandGroups.ItemClick += new ItemClickEventHandler(ExpandGroups_ItemClick);
            e.Customizations.Add(expandGroups);
            var collapseGroups = new BarButtonItem
            {
                Content = CommonResources.CollapseGroups,
                Name = "CollapseGroups",
                Glyph = ImageService.GetImage("minus_16.svg")
            };
            collapseGroups.ItemClick += new ItemClickEventHandler(CollapseGroups_ItemClick);
            e.Customizations.Add(collapseGroups);
            e.Handled = false;
        }

        private void ExpandGroups_ItemClick(object sender, ItemClickEventArgs e)
        {
            filterGridView.ExpandAllNodes();
        }

        private void CollapseGroups_ItemClick(object sender, ItemClickEventArgs e)
        {
            filterGridView.CollapseAllNodes();
        }

        private void SourceGridView_PreviewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Hit-tests the active tab's table view rather than the sender; a double-click whose
            // row handle equals GridControl.InvalidRowHandle or the other listed value is ignored.
            int rowHandle = GetTableViewFromActiveTab().GetRowHandleByMouseEventArgs(e);
            if (rowHandle == GridControl.InvalidRowHandle || rowHandle == -2147483645)
            {
                return;
            }
            // Any other handle behaves like Enter, and ProcessEnter acts on the grid's focused
            // row.
            ProcessEnter();
        }

        private void FilterGridView_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The pattern variable shadows the field of the same name, so the rest of this method
            // works on the view that raised the event.
            if (sender is not TreeListView filterGridView)
            {
                return;
            }
            TreeListNode focusedRow = filterGridView.FocusedNode;
            // Leaf nodes and the no-focus case return without setting Handled, so the double-click
            // keeps its default handling.
            if (focusedRow == null || !focusedRow.HasChildren)
            {
                return;
            }
            if (focusedRow.IsExpanded)
            {
                filterGridView.CollapseNode(focusedRow.RowHandle);
            }
            else
            {
                // Expanding a node also collapses each of its direct children, so only one level
                // opens even though the view auto-expands all nodes.
                filterGridView.ExpandNode(focusedRow.RowHandle);
                foreach (TreeListNode item in focusedRow.Nodes)
                {
                    filterGridView.CollapseNode(item.RowHandle);
                }
            }
            // Marked handled only after a node with children was toggled, which stops the view
            // from applying its own double-click behaviour on top.
            e.Handled = true;
        }

        private void SearchGridView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare Enter triggers a pick; Enter with a modifier falls through to the grid's
            // default handling.
            if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None)
            {
                // Commits any pending cell edit so the focused row is final, and Handled then
                // stops EnterMoveNextColumn from moving focus to another column.
                GetTableViewFromActiveTab().CommitEditing();
                ProcessEnter();
                e.Handled = true;
            }
        }

        private void ProcessEnter()
        {
            // Acts on the active tab's focused row; with no focused row nothing happens in either
            // mode.
            object focusRow = GetGridFromActiveTab().GetFocusedRow();
            if (focusRow != null)
            {
                if (!isBasketMode)
                {
                    // Single-pick mode: the row's FilterKey becomes SimpleResult, and setting
                    // DialogResult closes the modal window.
                    SimpleResult = ((IMatchedFilterKey)focusRow).FilterKey;
                    DialogResult = true;
                    return;
                }
                // A null array means the user cancelled the quantity prompt, so nothing is added.
                object[] data = PrepareArgsBeforeProcessingEnter();
                if (data != null)
                {
                    // Sends the key and the one-element quantity array to the results list; the
                    // returned index is treated as a visible index and -1 means no focus change.
                    int newFocusListItemIndex = filteredSearch.ResultsList.AddToItemsSource(((IMatchedFilterKey)focusRow).FilterKey, data);
                    resultsGrid.RefreshData();
                    if (newFocusListItemIndex != -1)
                    {
                        // The index is converted to a row handle and back to a visible index,
                        // which MoveFocusedRow expects, so that focus lands on the row just added
                        // or updated.
                        int newFocusRowHandle = resultsGrid.GetRowHandleByVisibleIndex(newFocusListItemIndex);
                        resultsTableView.MoveFocusedRow(resultsGrid.GetRowVisibleIndexByHandle(newFocusRowHandle));
                    }
                }
            }
        }

        /// <summary>
        /// Returns a one-element array holding the quantity: { 1m } when the checkbox is unchecked,
        /// the value entered in a small modal prompt when it is checked, or null if that prompt is
        /// cancelled.
        /// </summary>
        private object[] PrepareArgsBeforeProcessingEnter()
        {
            if (requestQuantity.IsChecked.Value)
            {
                DialogWindow quantityWindow = new DialogWindow(this);
                LayoutGroupExt hlg = quantityWindow.AddHorizontalLayoutGroup(null, LayoutGroupView.Default, "");
                ((PopupCalcEdit)quantityWindow.AddNumericControl(hlg, "Quantity", CommonResources.Quantity, 13, 3, false)).Value = decimal.One;
                if (quantityWindow.ShowDialog().Value)
                {
                    return new object[1] { quantityWindow["Quantity"] };
                }
                return null;
            }
            return new object[1] { decimal.One };
        }

        private void AddToResults_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Add context-menu item on either search grid follows the same path as Enter.
            ProcessEnter();
        }

        private void ResultsGridView_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Delete only removes a row when no cell editor is open, so inside an editor the key
            // still deletes text; Ctrl+D deletes the row even while editing.
            if ((e.Key == Key.Delete && !resultsTableView.IsEditing) ||
                (e.Key == Key.D && Keyboard.Modifiers == ModifierKeys.Control))
            {
                e.Handled = true;
                DeleteRowFromResultsGrid();
                return;
            }

            if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None)
            {
                // A bare Enter commits the edit and closes the editor; the event is not marked
                // handled.
                resultsTableView.CommitEditing();
                resultsTableView.HideEditor();
            }
        }

        private IView GetDataViewFromActiveTab()
        {
            // Any selected tab other than filteredSearchTab counts as the All tab; these three
            // helpers share this test and must stay consistent with one another.
            if (!searchTabControl.SelectedContainer.Equals(filteredSearchTab))
            {
                return filteredSearch.SearchDataView;
            }
            return filteredSearch.FilteredSearchDataView;
        }

        private GridControl GetGridFromActiveTab()
        {
            if (!searchTabControl.SelectedContainer.Equals(filteredSearchTab))
            {
                return searchGrid;
            }
            return filteredSearchGrid;
        }

        private TableView GetTableViewFromActiveTab()
        {
            if (!searchTabControl.SelectedContainer.Equals(filteredSearchTab))
            {
                return (TableView)searchGrid.View;
            }
            return filteredSearchTableView;
        }

        private void ConfigureGridColumnsAndData(GridControl grid, IView sourceDataView)
        {
            // Turns off auto-generation so that only columns listed in the view's ViewList appear,
            // in that order, each typed by GetColumnType for its Source.
            grid.AutoGenerateColumns = AutoGenerateColumnsMode.None;
            foreach (ViewColumn viewColumn in sourceDataView.Columns.ViewList)
            {
                grid.Columns.Add(GenerateGridColumn(viewColumn, sourceDataView.GetColumnType(viewColumn.Source)));
            }
            // Loads the view's data and binds the grid to it; FilterChanged later replaces that
            // ItemsSource with a filtered list built from the same Data.
            sourceDataView.LoadData(LoadSource.None);
            grid.ItemsSource = sourceDataView.Data;
        }

        private GridColumn GenerateGridColumn(ViewColumn viewColumn, DataColumnType dataType)
        {
            // Every generated column is read-only and not groupable and uses a checked-list filter
            // popup; the code below only adds binding, unbound type and display settings.
            GridColumn gridColumn = new GridColumn
            {
                Name = viewColumn.Name,
                FieldName = viewColumn.Source,
                Header = viewColumn.Caption,
                Visible = viewColumn.Visible,
                AllowGrouping = DefaultBoolean.False,
                AllowEditing = DefaultBoolean.False,
                ReadOnly = true,
                AllowColumnFiltering = DefaultBoolean.True,
                FilterPopupMode = FilterPopupMode.CheckedList
            };
            // A column with a Converter binds through that converter and returns early, so the
            // type-specific settings in the switch are never applied to it.
            if (viewColumn.Converter != null)
            {
                // The binding path is the column's Name, not its Source, even though FieldName is
                // set from Source above.
                var binding = new Binding(viewColumn.Name) { Converter = viewColumn.Converter, Mode = BindingMode.TwoWay };
                gridColumn.Binding = binding;
                if (viewColumn.Format == "Image")
                {
                    // Uses the "ColumnToImage" template from this window's resources; the as cast
                    // yields null if that resource is absent or is not a DataTemplate.
                    gridColumn.CellTemplate = Resources["ColumnToImage"] as DataTemplate;
                    gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                    gridColumn.AllowEditing = DefaultBoolean.False;
                }
                return gridColumn;
            }
            switch (dataType)
            {
                case DataColumnType.String:
                    // Dynamic columns become unbound with a matching UnboundType, and their cell
                    // values are then supplied by the CustomUnboundColumnData handlers.
                    if (viewColumn.IsDynamic)
                    {
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
                    }
                    // Typing in the auto-filter row matches string values that begin with the
                    // typed text.
                    gridColumn.AutoFilterCriteria = DevExpress.Data.Filtering.Helpers.ClauseType.BeginsWith;
                    break;
                case DataColumnType.DateTime:
                    if (viewColumn.IsDynamic)
                    {
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
                    }
                    gridColumn.EditSettings = new DateEditSettings();
                    // Only an exactly empty Format selects the default pattern of
                    // day/month/two-digit year with 24-hour time; any other value is used as the
                    // display format as is.
                    if (viewColumn.Format == string.Empty)
                    {
                        gridColumn.EditSettings.DisplayFormat = "dd/MM/yy HH:mm:ss";
                    }
                    else
                    {
                        gridColumn.EditSettings.DisplayFormat = viewColumn.Format;
                    }
                    break;
                case DataColumnType.DateOnly:
                    if (viewColumn.IsDynamic)
                    {
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
                    }
                    gridColumn.EditSettings = new DateEditSettings();
                    if (viewColumn.Format == string.Empty)
                    {
                        gridColumn.EditSettings.DisplayFormat = "dd/MM/yy";
                    }
                    else
                    {
                        gridColumn.EditSettings.DisplayFormat = viewColumn.Format;
                    }
                    break;
                case DataColumnType.Decimal:
                    if (viewColumn.IsDynamic)
                    {
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
                    }
                    gridColumn.EditSettings = new TextEditSettings();
                    gridColumn.DisplayTemplate = (ControlTemplate)Settings.GenericResources["ColumnDisplayTemplate"];
                    if (viewColumn.Format == string.Empty)
                    {
                        // An empty Format falls back to the currency pattern that
                        // DecimalExtension.GetCurrencyFormat returns for these arguments.
                        gridColumn.EditSettings.DisplayFormat = DecimalExtension.GetCurrencyFormat(16, 2);
                    }
                    else
                    {
                        gridColumn.EditSettings.DisplayFormat = viewColumn.Format;
                    }
                    break;
                case DataColumnType.Integer:
                    if (viewColumn.IsDynamic)
                    {
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
                    }
                    // Integer columns test with IsNullOrWhiteSpace and, when no format is given,
                    // keep the grid's default editor and template.
                    if (!string.IsNullOrWhiteSpace(viewColumn.Format))
                    {
                        gridColumn.EditSettings = new TextEditSettings();
                        gridColumn.DisplayTemplate = (ControlTemplate)Settings.GenericResources["ColumnDisplayTemplate"];
                        gridColumn.EditSettings.DisplayFormat = viewColumn.Format;
                    }
                    break;
                case DataColumnType.Boolean:
                    if (viewColumn.IsDynamic)
                    {
                        gridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
                    }
                    // Boolean columns hide the criteria selector in the auto-filter row.
                    gridColumn.ShowCriteriaInAutoFilterRow = false;
                    break;
            }
            return gridColumn;
        }

        protected void FilterGrid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            // Only read requests are answered; e.ListSourceRowIndex indexes the filter view's
            // Data, each row must implement IDynamicValue, and the value is looked up by the
            // column's FieldName.
            if (e.IsGetData)
            {
                var gridRow = (IDynamicValue)this.filteredSearch.FilterDataView.Data[e.ListSourceRowIndex];
                e.Value = gridRow.GetDynamicValue(e.Column.FieldName);
            }
        }

        protected void SearchGrid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            // Same lookup as the filter grid, but against SearchDataView.Data.
            if (e.IsGetData)
            {
                var gridRow = (IDynamicValue)this.filteredSearch.SearchDataView.Data[e.ListSourceRowIndex];
                e.Value = gridRow.GetDynamicValue(e.Column.FieldName);
            }
        }

        protected void FilteredSearchGrid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            // Same lookup, against FilteredSearchDataView.Data.
            if (e.IsGetData)
            {
                var gridRow = (IDynamicValue)this.filteredSearch.FilteredSearchDataView.Data[e.ListSourceRowIndex];
                e.Value = gridRow.GetDynamicValue(e.Column.FieldName);
            }
        }

        private void ResultsGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // In basket mode Ctrl+Enter on the results grid commits the current edit and swallows
            // the key.
            if (isBasketMode && e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                resultsTableView.CommitEditing();
            }
        }

        private void SearchGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Q shows or hides the auto-filter row; this handler is attached to the All grid
            // only.
            if (e.Key == Key.Q && Keyboard.Modifiers == ModifierKeys.Control)
            {
                e.Handled = true;
                var tableView = (TableView)searchGrid.View;
                tableView.ShowAutoFilterRow = !tableView.ShowAutoFilterRow;
            }
        }

        private void DeleteRow_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeleteRowFromResultsGrid();
        }

        private void DeleteRowFromResultsGrid()
        {
            // The pending edit is committed and the editor closed first, so an open editor is not
            // left on a row that is about to be deleted; DeleteRow then removes the focused row
            // from the bound results collection.
            resultsTableView.CommitEditing();
            resultsTableView.HideEditor();
            int focusedRowHandle = resultsTableView.FocusedRowHandle;
            resultsTableView.DeleteRow(focusedRowHandle);
        }
        private void SearchTabControl_SelectionChanged(object sender, TabControlSelectionChangedEventArgs e)
        {
            // Switching tabs re-filters the newly active grid with the currently focused filter
            // node.
            FilterChanged();
        }

        private void ResultsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only MTInvoiceSpecificationRow rows get their Summa recomputed; other row types are
            // left unchanged.
            if (resultsGrid.GetRow(e.RowHandle) is not MTInvoiceSpecificationRow row)
            {
                return;
            }
            // The changed field is taken from e.Value and the other field from the row; e.g. with
            // Price 2.50 and Quantity edited to 4, Summa becomes PriceHelper.CalculateSum(2.50,
            // 4).
            switch (e.Column.Name)
            {
                case "Quantity":
                    row.Summa = PriceHelper.CalculateSum(row.Price, Convert.ToDecimal(e.Value));
                    break;
                case "Price":
                    row.Summa = PriceHelper.CalculateSum(Convert.ToDecimal(e.Value), row.Quantity);
                    break;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                // Closing with OK in basket mode snapshots the results collection into
                // BasketResult.
                if (DialogResult.HasValue)
                {
                    if (DialogResult.Value && isBasketMode)
                    {
                        BasketResult = filteredSearch.ResultsList.ItemsSource.ToList();
                    }
                }
                if (isBasketMode)
                {
                    // Closing any other way in basket mode with a non-empty basket may ask for
                    // confirmation, and only when the QuestWhenCloseWind parameter is enabled.
                    if (!DialogResult.HasValue || !DialogResult.Value)
                    {
                        if (filteredSearch.ResultsList.ItemsSource.Any())
                        {
                            // Yes is the default button; answering No sets Cancel, so the window
                            // stays open with its basket intact.
                            if (Settings.ParametersService.QuestWhenCloseWind() && MessageBox.Show(CommonResources.QuestionWhenCloseWindow, filteredSearch.Caption, MessageBoxButton.YesNo,
                                 MessageBoxImage.Question, MessageBoxResult.Yes, this) == MessageBoxResult.No)
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
                // If anything above throws, this base call is skipped and the exception goes to
                // Settings.ErrorHandler instead of escaping the close.
                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        private void ConfigureResultListColumns()
        {
            // Builds one results column per ResultsList column, in that list's order.
            foreach (var column in filteredSearch.ResultsList.Columns)
            {
                var gridColumn = new GridColumn
                {
                    Name = column.FieldName,
                    FieldName = column.FieldName,
                    Header = column.Header,
                    AllowGrouping = DefaultBoolean.False,
                };
                // Non-editable columns also cannot take focus, so keyboard navigation in the
                // editable results grid skips them.
                if (!column.AllowEditing)
                {
                    gridColumn.AllowEditing = DefaultBoolean.False;
                    gridColumn.ReadOnly = true;
                    gridColumn.AllowFocus = false;
                }
                // A CustomWidth of zero or less keeps the grid's default width.
                if (column.CustomWidth > 0)
                {
                    gridColumn.Width = column.CustomWidth;
                }
                gridColumn.AllowColumnFiltering = DefaultBoolean.True;
                gridColumn.FilterPopupMode = FilterPopupMode.CheckedList;

                // A NumericFormat switches the column to a calculator editor whose mask is also
                // its display format, with null input disallowed.
                if (!string.IsNullOrEmpty(column.NumericFormat))
                {
                    gridColumn.DisplayTemplate = (ControlTemplate)Resources["NumericColumnTemplate"];
                    CalcEditSettings gridColumnEditSettings = new CalcEditSettings()
                    {
                        MaskType = MaskType.Numeric,
                        Mask = column.NumericFormat,
                        MaskUseAsDisplayFormat = true,
                        AllowNullInput = false,
                        AllowSpinOnMouseWheel = false,
                        ValidateOnTextInput = false
                    };
                    gridColumn.EditSettings = gridColumnEditSettings;
                    if (column.ShowTotalSummary)
                    {
                        // A sum footer is added only for numeric columns flagged ShowTotalSummary,
                        // and the mask is wrapped as a format string; e.g. a mask "n2" gives
                        // "{0:n2}".
                        resultsGrid.TotalSummary.Add(new GridSummaryItem()
                        {
                            SummaryType = DevExpress.Data.SummaryItemType.Sum,
                            FieldName = gridColumn.FieldName,
                            DisplayFormat = "{0:" + gridColumnEditSettings.Mask + "}"
                        });
                        // The footer row, off by default in AddResultsLayout, is shown once any
                        // column requests a total.
                        resultsTableView.ShowTotalSummary = true;
                    }
                }
                resultsGrid.Columns.Add(gridColumn);
            }
        }

        private void ConstructUI()
        {
            ResizeMode = ResizeMode.CanResize;
            SizeToContent = SizeToContent.Manual;
            ShowInTaskbar = true;
            ShowIcon = true;
            // The starting 900 by 600 size is overridden by RestoreSettings whenever positive
            // stored values exist.
            Height = 600;
            Width = 900;
            // _registryKey is replaced only when the FilteredSearch has a non-blank Name.
            if (!string.IsNullOrWhiteSpace(filteredSearch.Name))
            {
                _registryKey = filteredSearch.Name;
            }
            _layoutControl.Padding = new Thickness(8);
            _layoutControl.ScrollBars = ScrollBars.None;
            // Top horizontal group holding the filter tree on the left and, on the right, a
            // vertical panel with the tab control and the quantity checkbox; its height is what
            // basket mode saves as FilterSearchHeight.
            filterSearchGroup = AddHorizontalLayoutGroup(null, LayoutGroupView.Default, "");
            LayoutControl.SetAllowVerticalSizing(filterSearchGroup, true);
            AddFilterGroup(filterSearchGroup);

            LayoutGroupExt Panel = AddVerticalLayoutGroup(filterSearchGroup, LayoutGroupView.Default, "");
            searchTabControl = AddTabControl(Panel);
            // The All tab is added before the filtered-search tab, and the active-tab helpers
            // treat every tab other than filteredSearchTab as All.
            AddSearchTab(searchTabControl);
            AddFilteredSerachTab(searchTabControl);

            аdditionalInfoLayoutGroup = AddHorizontalLayoutGroup(Panel, LayoutGroupView.Default, "");
            аdditionalInfoLayoutGroup.Height = 40;
            аdditionalInfoLayoutGroup.HorizontalAlignment = HorizontalAlignment.Right;
            requestQuantity = AddBooleanControl(аdditionalInfoLayoutGroup, "RequestQuantity", TradeResources.RequestQuantity);
            // The results group is added at the root, below the filter/search group; the
            // constructor collapses it in single-pick mode.
            AddResultsLayout();
        }

        private void AddResultsLayout()
        {
            // Creates the editable results grid; its columns come later from
            // ConfigureResultListColumns, and its context menu holds the Delete item whose caption
            // the constructor extends with the shortcut.
            resultsLayoutGroup = AddHorizontalLayoutGroup(null, LayoutGroupView.Default, "");
            resultsLayoutGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
            resultsLayoutGroup.VerticalAlignment = VerticalAlignment.Stretch;
            resultsLayoutGroup.Name = "ResultsLayoutGroup";
            resultsGrid = new GridControl
            {
                Name = "resultsGrid",
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                AllowLiveDataShaping = true,
                AutoGenerateColumns = AutoGenerateColumnsMode.None,
            };
            // Editing is allowed here, unlike the search grids, so quantity and price cells can be
            // changed and trigger ResultsGridView_CellValueChanged.
            resultsTableView = new TableView
            {
                Name = "resultsTableView",
                AllowColumnFiltering = false,
                AllowColumnMoving = true,
                AllowEditing = true,
                AllowGrouping = false,
                AllowLeaveFocusOnTab = true,
                AllowMoveColumnToDropArea = false,
                AllowSorting = true,
                EditorButtonShowMode = EditorButtonShowMode.ShowOnlyInEditor,
                EnterMoveNextColumn = true,
                IsGroupPanelMenuEnabled = false,
                IsRowCellMenuEnabled = true,
                IsTotalSummaryMenuEnabled = false,
                ItemsSourceErrorInfoShowMode = ItemsSourceErrorInfoShowMode.None,
                NewItemRowPosition = NewItemRowPosition.None,
                ScrollingMode = ScrollingMode.Immediate,
                ShowColumnHeaders = true,
                ShowFocusedRectangle = false,
                ShowGroupPanel = false,
                ShowGroupedColumns = false,
                ShowTotalSummary = false,
                VerticalScrollbarVisibility = ScrollBarVisibility.Auto
            };
            resultsGrid.View = resultsTableView;
            PopupMenu popup_menu_1 = new PopupMenu();
            deleteRow = new BarButtonItem { Content = CommonResources.Delete, Glyph = ImageService.GetImage("delete_16.svg") };
            deleteRow.ItemClick += new ItemClickEventHandler(DeleteRow_ItemClick);
            popup_menu_1.Items.Add(deleteRow);
            BarManager.SetDXContextMenu(resultsGrid, popup_menu_1);
            AddControlWithoutName(resultsLayoutGroup, resultsGrid);
        }

        private void AddFilteredSerachTab(DXTabControl tabControl)
        {
            // The tab starts collapsed with an empty header; the constructor shows it and sets its
            // caption only when a FilteredSearchDataView is supplied.
            filteredSearchTab = AddTabItem(tabControl, string.Empty);
            filteredSearchTab.Visibility = Visibility.Collapsed;
            filteredSearchGrid = new GridControl
            {
                Name = "filteredSearchGrid",
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                SelectionMode = MultiSelectMode.Row
            };
            filteredSearchTableView = new TableView
            {
                Name = "filteredSearchTableView",
                AllowBestFit = true,
                AllowColumnFiltering = false,
                AllowColumnMoving = true,
                AllowGrouping = false,
                AllowLeaveFocusOnTab = true,
                AllowMoveColumnToDropArea = false,
                AllowSorting = true,
                EditorButtonShowMode = EditorButtonShowMode.ShowOnlyInEditor,
                EnterMoveNextColumn = true,
                IsGroupPanelMenuEnabled = false,
                IsRowCellMenuEnabled = true,
                IsTotalSummaryMenuEnabled = false,
                NavigationStyle = GridViewNavigationStyle.Row,
                NewItemRowPosition = NewItemRowPosition.None,
                ScrollingMode = ScrollingMode.Immediate,
                ShowColumnHeaders = true,
                ShowFocusedRectangle = false,
                ShowGroupPanel = false,
                ShowGroupedColumns = false,
                ShowTotalSummary = false,
                VerticalScrollbarVisibility = ScrollBarVisibility.Auto
            };
            filteredSearchGrid.View = filteredSearchTableView;
            PopupMenu addToResultsPopupMenu = new PopupMenu();
            // This tab gets its own Add menu item, which is not kept in a field.
            BarButtonItem addToResults_PopupItem = new BarButtonItem { Content = CommonResources.NewAdd, Glyph = ImageService.GetImage("add_16.svg") };
            addToResults_PopupItem.ItemClick += new ItemClickEventHandler(AddToResults_ItemClick);
            addToResultsPopupMenu.Items.Add(addToResults_PopupItem);
            BarManager.SetDXContextMenu(filteredSearchGrid, addToResultsPopupMenu);
            AddControlWithoutName((LayoutGroup)filteredSearchTab.Content, filteredSearchGrid);
        }

        private void AddFilterGroup(LayoutGroup lg)
        {
            // A fixed starting width of 320, which the user can resize horizontally and which is
            // saved as FilterWidth.
            filterGroup = AddVerticalLayoutGroup(lg, LayoutGroupView.Default, "");
            filterGroup.Width = 320;
            filterGroup.HorizontalAlignment = HorizontalAlignment.Stretch;
            filterGroup.VerticalAlignment = VerticalAlignment.Stretch;
            filterGroup.Name = "FilterGroup";
            LayoutControl.SetAllowHorizontalSizing(filterGroup, true);
            filterGrid = new GridControl
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                SelectionMode = MultiSelectMode.Row,
                Name = "FilterGrid"
            };
            // The tree view auto-expands all nodes and derives the hierarchy from the key and
            // parent field names the constructor sets.
            filterGridView = new TreeListView
            {
                AllowColumnFiltering = false,
                AllowColumnMoving = true,
                AllowIndeterminateCheckState = false,
                AllowLeaveFocusOnTab = true,
                AllowMoveColumnToDropArea = false,
                AllowRecursiveNodeChecking = false,
                AllowSorting = true,
                AutoExpandAllNodes = true,
                AutoWidth = true,
                EditorButtonShowMode = EditorButtonShowMode.ShowOnlyInEditor,
                EditorShowMode = EditorShowMode.MouseDown,
                EnterMoveNextColumn = true,
                IsRowCellMenuEnabled = false,
                IsTotalSummaryMenuEnabled = false,
                NavigationStyle = GridViewNavigationStyle.Row,
                ScrollingMode = ScrollingMode.Immediate,
                ShowCheckboxes = false,
                ShowColumnHeaders = true,
                ShowFocusedRectangle=false,
                ShowTotalSummary = false,
                TreeDerivationMode = TreeDerivationMode.Selfreference,
                VerticalScrollbarVisibility = ScrollBarVisibility.Auto
            };
            filterGrid.View = filterGridView;
            AddControlWithoutName(filterGroup, filterGrid);
        }

        private void AddSearchTab(DXTabControl tabControl)
        {
            // Tab captioned with CommonResources.All, showing the full SearchDataView filtered
            // only by the tree.
            LayoutGroup lg = AddTabedGroup(tabControl, CommonResources.All);
            lg.Name = "SearchTab";
            searchGrid = new GridControl
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                SelectionMode = MultiSelectMode.Row,
                Name = "SearchGrid"
            };
            PopupMenu addToResultsPopupMenu = new PopupMenu();
            // Kept in a field so the constructor can hide this item in single-pick mode.
            addToResults = new BarButtonItem { Content = CommonResources.NewAdd, Glyph = ImageService.GetImage("add_16.svg") };
            addToResults.ItemClick += new ItemClickEventHandler(AddToResults_ItemClick);
            addToResultsPopupMenu.Items.Add(addToResults);
            BarManager.SetDXContextMenu(searchGrid, addToResultsPopupMenu);
            var searchTableView = new TableView
            {
                AllowBestFit = true,
                AllowColumnFiltering = false,
                AllowColumnMoving = true,
                AllowGrouping = false,
                AllowLeaveFocusOnTab = true,
                AllowMoveColumnToDropArea = false,
                AllowSorting = true,
                EditorButtonShowMode = EditorButtonShowMode.ShowOnlyInEditor,
                EditorShowMode = EditorShowMode.MouseDown,
                EnterMoveNextColumn = true,
                IsGroupPanelMenuEnabled = false,
                IsRowCellMenuEnabled = true,
                IsTotalSummaryMenuEnabled = false,
                NavigationStyle = GridViewNavigationStyle.Row,
                NewItemRowPosition = NewItemRowPosition.None,
                ScrollingMode = ScrollingMode.Immediate,
                ShowColumnHeaders = true,
                ShowCriteriaInAutoFilterRow = true,
                ShowFocusedRectangle = false,
                ShowGroupPanel = false,
                ShowGroupedColumns = false,
                ShowTotalSummary = false,
                VerticalScrollbarVisibility = ScrollBarVisibility.Auto
            };
            searchGrid.View = searchTableView;
            AddControlWithoutName(lg, searchGrid);
        }

        protected override void StoreSettings(RegistryKey rk)
        {
            // Basket mode saves in any state except minimized, while single-pick mode saves only
            // from the Normal state.
            if ((isBasketMode && this.WindowState != WindowState.Minimized) || (!isBasketMode && this.WindowState == WindowState.Normal))
            {
                rk.SetValue("Width", this.Width);
                rk.SetValue("Height", this.Height);
                rk.SetValue("FilterWidth", filterGroup.Width);
                // Only basket mode stores the window state, the top group height and the quantity
                // checkbox.
                if (isBasketMode)
                {
                    rk.SetValue("WindowState", this.WindowState);
                    rk.SetValue("FilterSearchHeight", filterSearchGroup.Height);
                    rk.SetValue("RequestQuantity", requestQuantity.IsChecked);
                }
                // Column widths of all three grids go into separate subkeys named per grid, which
                // LoadColumnWidthsFromRegistry reads back.
                SaveColumnWidthsInRegistry(this.filterGrid.Columns, rk.CreateSubKey("FilterColumns"));
                SaveColumnWidthsInRegistry(this.searchGrid.Columns, rk.CreateSubKey("SearchColumns"));
                SaveColumnWidthsInRegistry(this.filteredSearchGrid.Columns, rk.CreateSubKey("FilteredSearchColumns"));
            }
        }

        protected override void RestoreSettings(RegistryKey rk)
        {
            // A missing value defaults to "0", and unparsable or non-positive values leave the
            // current size unchanged.
            if (double.TryParse(rk.GetValue("Width", "0").ToString(), out double width) && width > 0)
            {
                this.Width = width;
            }
            if (double.TryParse(rk.GetValue("Height", "0").ToString(), out double height) && height > 0)
            {
                this.Height = height;
            }
            if (double.TryParse(rk.GetValue("FilterWidth", "0").ToString(), out double filterWidth) && filterWidth > 0)
            {
                filterGroup.Width = filterWidth;
            }
            if (isBasketMode)
            {
                // A missing or zero stored height sets the top group to 400, while a value that
                // fails to parse leaves it unchanged.
                if (double.TryParse(rk.GetValue("FilterSearchHeight", "0").ToString(), out double searchHeight))
                {
                    if (searchHeight > 0)
                    {
                        filterSearchGroup.Height = searchHeight;
                    }
                    else
                    {
                        filterSearchGroup.Height = 400;
                    }
                }
                if (Enum.TryParse(rk.GetValue("WindowState", WindowState.Normal).ToString(), out WindowState state))
                {
                    // A stored Minimized state is restored as Normal so the dialog never opens
                    // minimized.
                    this.WindowState = state == WindowState.Minimized ? WindowState.Normal : state;
                }
                // A missing value falls back to "False", so the quantity prompt starts off.
                requestQuantity.IsChecked = Boolean.Parse(rk.GetValue("RequestQuantity", "False").ToString());
            }
            else
            {
                // Single-pick mode always opens in the Normal state.
                this.WindowState = WindowState.Normal;
            }
            LoadColumnWidthsFromRegistry(this.filterGrid.Columns, rk.OpenSubKey("FilterColumns"));
            LoadColumnWidthsFromRegistry(this.searchGrid.Columns, rk.OpenSubKey("SearchColumns"));
            LoadColumnWidthsFromRegistry(this.filteredSearchGrid.Columns, rk.OpenSubKey("FilteredSearchColumns"));
        }

        /// <summary>
        /// Writes each column's ActualWidth under its trimmed Name, skips widths that format as
        /// "NaN", closes the subkey, and does nothing when the key is null.
        /// </summary>
        private static void SaveColumnWidthsInRegistry(GridColumnCollection columns, RegistryKey registryKey)
        {
            if (registryKey != null)
            {
                foreach (GridColumn column in columns)
                {
                    string width = column.ActualWidth.ToString();
                    if (width != "NaN")
                    {
                        registryKey.SetValue(column.Name.Trim(), width);
                    }
                }
                registryKey.Close();
            }
        }

        /// <summary>
        /// Applies only positive stored widths; a missing value reads as "0" and is skipped, and a
        /// null subkey skips the whole grid.
        /// </summary>
        private static void LoadColumnWidthsFromRegistry(GridColumnCollection columns, RegistryKey registryKey)
        {
            if (registryKey != null)
            {
                foreach (GridColumn column in columns)
                {
                    if (double.TryParse(registryKey.GetValue(column.Name.Trim(), "0").ToString(), out double width) && width > 0)
                    {
                        column.Width = width;
                    }
                }
                registryKey.Close();
            }
        }
    }
}
