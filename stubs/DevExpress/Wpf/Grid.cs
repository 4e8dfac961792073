// Stand-in for DevExpress.Xpf.Grid (not served): the grid and tree controls, their views, columns,
// summaries and event arguments that the project names, derived from WPF's Control. Rows are the
// items of ItemsSource (a row handle is the item's index); it does no grouping, filtering or
// sorting of its own, exports no file and draws nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    /// <summary>
    /// Imitates the DevExpress WPF grid, tree list and tree view API. Its enums, event arguments,
    /// columns, views and controls mostly keep settings as plain properties and do not act on them.
    /// DataControlBase reads rows straight from ItemsSource and treats a row handle as the list
    /// index. GridControl reads and writes cell values through the row's public property named by a
    /// column's FieldName. A view is linked to its control when it is assigned to GridControl.View,
    /// which sets the view's Grid. Tree nodes exist only as they are added to the Nodes
    /// collections, and most declared events are never raised.
    /// </summary>
    public enum AutoGenerateColumnsMode { None, AddNew }

    public enum GridViewNavigationStyle { Row, Cell, None }

    public enum MultiSelectMode { None, Row, Cell, MultipleRow }

    public enum EditorButtonShowMode { ShowOnlyInEditor, ShowForFocusedCell }

    public enum EditorShowMode { Default, MouseDown, MouseDownFocused }

    public enum NewItemRowPosition { None, Top, Bottom }

    public enum ItemsSourceErrorInfoShowMode { None, Row }

    public enum ScrollingMode { Smart, Normal, Immediate }

    public enum ShowSearchPanelMode { Default, Always }

    public enum SearchPanelPosition { Default, Top, OverGroupPanel, Far, Bottom, Column }

    public enum AutoFilterCondition { Default, Like, Contains }

    public enum GroupSummaryDisplayMode { Default, AlignByColumns }

    public enum FilterPopupMode { Default, List, CheckedList, Excel }

    public enum CardLayout { Rows, Columns }

    public enum FixedStyle { None, Left, Right }


    public enum ColumnGroupInterval { Default, Value, Date, DisplayText }

    public enum GridSummaryCalculationMode { AllRows, SelectedRows }

    public enum GridMenuType { Column, RowCell, TotalSummary }

    public enum ClipboardCopyMode { Default, None, ExcludeHeader, IncludeHeader }

    [Flags]
    public enum UseLightweightTemplates { None = 0, Row = 1, GroupRow = 2, SummaryRow = 4, GroupSummaryRow = 8, All = Row | GroupRow | SummaryRow | GroupSummaryRow }

    public enum SelectionState { None, Focused, Selected, FocusedAndSelected }

    public class RowFilterEventArgs : RoutedEventArgs
    {
        public int ListSourceRowIndex { get; }
        public bool Visible { get; set; }
        public new bool Handled { get; set; }
    }

    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class SelectedItemChangedEventArgs : RoutedEventArgs
    {
        public SelectedItemChangedEventArgs(object oldItem, object newItem) => (OldItem, NewItem) = (oldItem, newItem);
        public object OldItem { get; }
        public object NewItem { get; }
    }

    public delegate void SelectedItemChangedEventHandler(object sender, SelectedItemChangedEventArgs e);

    /// <summary>What grid and tree columns share: field, header, editing and sorting settings.</summary>
    public abstract class BaseColumn : FrameworkContentElement
    {
        public static readonly DependencyProperty FixedProperty =
            DependencyProperty.Register(nameof(Fixed), typeof(FixedStyle), typeof(BaseColumn));

        public FixedStyle Fixed { get => (FixedStyle)GetValue(FixedProperty); set => SetValue(FixedProperty, value); }
        public GridColumnWidth Width { get; set; } = double.NaN;
    }

    public abstract class ColumnBase : BaseColumn, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public static readonly DependencyProperty SortIndexProperty =
            DependencyProperty.Register(nameof(SortIndex), typeof(int), typeof(ColumnBase), new FrameworkPropertyMetadata(-1));
        public static readonly DependencyProperty SortOrderProperty =
            DependencyProperty.Register(nameof(SortOrder), typeof(ColumnSortOrder), typeof(ColumnBase), new FrameworkPropertyMetadata(ColumnSortOrder.None));

        public string FieldName { get; set; }
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public DataTemplate HeaderCustomizationAreaTemplate { get; set; }
        public Style TotalSummaryContentStyle { get; set; }
        public object Header { get; set; }
        public object HeaderCaption => Header ?? FieldName;
        public DataTemplate HeaderTemplate { get; set; }
        public HorizontalAlignment HorizontalHeaderContentAlignment { get; set; }
        public DefaultBoolean AllowEditing { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowColumnFiltering { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowGrouping { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSorting { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMoving { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowResizing { get; set; } = DefaultBoolean.Default;
        public bool AllowFocus { get; set; } = true;
        public bool AllowUnboundExpressionEditor { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
        /// <summary>
        /// ActualWidth and ActualDataWidth return the assigned Width, which starts as NaN.
        /// DevExpress reports the width the column was actually laid out with.
        /// </summary>
        public double ActualWidth => Width;
        public double ActualDataWidth => Width;
        public Type FieldType { get; set; }
        public Type UnboundDataType { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public BaseEditSettings EditSettings { get; set; }
        public DataTemplate CellTemplate { get; set; }
        public ControlTemplate DisplayTemplate { get; set; }
        public BindingBase Binding { get; set; }
        public FilterPopupMode FilterPopupMode { get; set; }
        public DevExpress.Data.Filtering.Helpers.ClauseType AutoFilterCriteria { get; set; }
        public object AutoFilterValue { get; set; }
        public bool ShowCriteriaInAutoFilterRow { get; set; }
        public bool ShowInColumnChooser { get; set; } = true;
        public object ColumnChooserHeaderCaption { get; set; }
        public bool IsFiltered { get; set; }
        public int SortIndex { get => (int)GetValue(SortIndexProperty); set => SetValue(SortIndexProperty, value); }
        public ColumnSortOrder SortOrder { get => (ColumnSortOrder)GetValue(SortOrderProperty); set => SetValue(SortOrderProperty, value); }
        public bool IsSorted => SortOrder != ColumnSortOrder.None;
    }

    public class GridTotalSummaryData
    {
        public GridColumn Column { get; }
        public GridSummaryItem Item { get; }
        public object Value { get; }
    }

    public class GridColumn : ColumnBase
    {
        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
        public bool AllowPrinting { get; set; } = true;
        public bool TabStop { get; set; } = true;
        public ColumnGroupInterval GroupInterval { get; set; }
        public int GroupIndex { get; set; } = -1;
        public int GroupLevel => GroupIndex;
        public bool IsGrouped => GroupIndex >= 0;
        public ObservableCollection<GridTotalSummaryData> TotalSummaries { get; } = new ObservableCollection<GridTotalSummaryData>();
        public bool HasTotalSummaries => TotalSummaries.Count > 0;
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        public GridColumn this[string name] => GetColumnByName(name);
        public GridColumn GetColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);
        public GridColumn GetColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class CellValueChangedEventArgs : RoutedEventArgs
    {
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
        public object OldValue { get; }
        public object Row { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowEventArgs : RoutedEventArgs
    {
        public object Row { get; }
    }

    public delegate void FocusedRowHandleChangedEventHandler(object sender, FocusedRowHandleChangedEventArgs e);

    public delegate void ShowingEditorEventHandler(object sender, ShowingEditorEventArgs e);

    public delegate void GridCellValidationEventHandler(object sender, GridCellValidationEventArgs e);

    /// <summary>Turns a true value to false and back.</summary>
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value is bool b ? !b : value;
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => value is bool b ? !b : value;
    }

    /// <summary>A column width in pixels.</summary>
    public readonly struct GridColumnWidth
    {
        public GridColumnWidth(double value) => Value = value;
        public double Value { get; }
        public static implicit operator GridColumnWidth(double value) => new(value);
        public static implicit operator double(GridColumnWidth width) => width.Value;
    }

    public class GridSummaryItemCollection : ObservableCollection<GridSummaryItem> { }

    /// <summary>The view of a tree view control.</summary>
    public class TreeViewControlView : TreeListView { }

    public class TreeListSummaryItem : GridSummaryItem { }

    public static class TreeListSummarySettings
    {
        public static readonly DependencyProperty IsRecursiveProperty =
            DependencyProperty.RegisterAttached("IsRecursive", typeof(bool), typeof(TreeListSummarySettings), new FrameworkPropertyMetadata(true));

        public static void SetIsRecursive(DependencyObject item, bool value) => item.SetValue(IsRecursiveProperty, value);
    }

    /// <summary>The header of a grid column.</summary>
    public class GridColumnHeader : ContentControl { }

    public class FocusedRowHandleChangedEventArgs : RoutedEventArgs { }

    public class ShowingEditorEventArgs : RoutedEventArgs
    {
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Row { get; init; }
        public object Value { get; init; }
        public bool Cancel { get; set; }
    }

    public class ColumnHeaderClickEventArgs : RoutedEventArgs
    {
        public GridColumn Column { get; }
    }

    public delegate void ColumnHeaderClickEventHandler(object sender, ColumnHeaderClickEventArgs e);

    public class GridColumnDataEventArgs : EventArgs
    {
        public GridControl Source { get; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
        public object Value { get; set; }
    }

    public delegate void GridColumnDataEventHandler(object sender, GridColumnDataEventArgs e);

    public abstract class GridMenuInfo
    {
        public GridColumn Column { get; init; }
    }

    public class GridCellMenuInfo : GridMenuInfo
    {
        public RowData Row { get; init; }
    }

    /// <summary>The row a cell menu opened on.</summary>
    public class RowData
    {
        public int? RowHandle { get; init; }
        public object Row { get; init; }
    }

    public class GridMenuEventArgs : RoutedEventArgs
    {
        public GridMenuType MenuType { get; init; }
        public GridMenuInfo MenuInfo { get; init; }
        public Bars.BarItemCollection Customizations { get; } = new Bars.BarItemCollection();
        public Bars.BarItemCollection Items { get; } = new Bars.BarItemCollection();
    }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class GridSummaryItem : FrameworkContentElement
    {
        public string FieldName { get; set; }
        public SummaryItemType SummaryType { get; set; }
        public string DisplayFormat { get; set; }
        public string ShowInColumn { get; set; }
        public GridSummaryCalculationMode? CalculationMode { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class GridSortInfo
    {
        public GridSortInfo() { }
        public string FieldName { get; set; }
    }

    /// <summary>Base of the grid and tree controls: rows are the items of ItemsSource, and a row
    /// handle is the item's index in it. No grouping, sorting or filtering of its own.</summary>
    public abstract class DataControlBase : Control, System.ComponentModel.INotifyPropertyChanged
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int AutoFilterRowHandle = -2147483646;
        public const int NewItemRowHandle = -2147483647;

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(DataControlBase));
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(DataControlBase),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((DataControlBase)d).OnSelectedItemChanged(e.OldValue, e.NewValue)));

        public static bool AllowInfiniteGridSize { get; set; }

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public object CurrentItem { get => SelectedItem; set => SelectedItem = value; }
        public IList SelectedItems { get; } = new ObservableCollection<object>();
        public ClipboardCopyMode ClipboardCopyMode { get; set; }
        public bool ShowBorder { get; set; } = true;

        /// <summary>
        /// A DataTable is neither an IList nor an IEnumerable, so a DataTable ItemsSource gives no
        /// rows here, while DevExpress shows the table's rows.
        /// </summary>
        protected IList Rows => ItemsSource as IList ?? (ItemsSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();

        public IList VisibleItems => Rows;
        public int VisibleRowCount => Rows.Count;
        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < Rows.Count ? Rows[rowHandle] : null;
        public object GetRowByListIndex(int listIndex) => GetRow(listIndex);
        public int GetRowHandleByListIndex(int listIndex) => listIndex;
        public int GetListIndexByRowHandle(int rowHandle) => rowHandle;
        public int GetRowHandleByVisibleIndex(int visibleIndex) => visibleIndex;
        public int GetRowVisibleIndexByHandle(int rowHandle) => rowHandle;
        public int FindRow(object row) => Rows.IndexOf(row);
        public bool IsRowVisible(int rowHandle) => rowHandle >= 0 && rowHandle < Rows.Count;
        /// <summary>
        /// Only raises PropertyChanged for ItemsSource. No data is re-read, regrouped or redrawn
        /// here, unlike DevExpress, which reloads the rows from the source.
        /// </summary>
        public void RefreshData() => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(ItemsSource)));
        public void RefreshRow(int rowHandle) { }
        /// <summary>
        /// SelectItem, UnselectItem, SelectAll and UnselectAll change SelectedItems directly and
        /// leave SelectedItem as it was. They never raise SelectionChanged, which DevExpress raises
        /// when the selection changes.
        /// </summary>
        public void SelectItem(int rowHandle) { if (GetRow(rowHandle) is { } row && !SelectedItems.Contains(row)) SelectedItems.Add(row); }
        public void UnselectItem(int rowHandle) => SelectedItems.Remove(GetRow(rowHandle));
        public void SelectAll() { SelectedItems.Clear(); foreach (var row in Rows) SelectedItems.Add(row); }
        public void UnselectAll() => SelectedItems.Clear();
        public int[] GetSelectedRowHandles() => SelectedItems.Cast<object>().Select(FindRow).Where(h => h >= 0).ToArray();
        public void BeginSelection() { }
        public void EndSelection() { }
        public void BeginDataUpdate() { }
        public void EndDataUpdate() { }
        public void SetFocus() => Focus();

        public event SelectedItemChangedEventHandler SelectedItemChanged;
        public event CurrentItemChangedEventHandler CurrentItemChanged;

        private void OnSelectedItemChanged(object oldItem, object newItem)
        {
            SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(oldItem, newItem));
            CurrentItemChanged?.Invoke(this, new CurrentItemChangedEventArgs(oldItem, newItem));
        }
        public event EventHandler<GridSelectionChangedEventArgs> SelectionChanged;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    public abstract class DataViewBase : Control
    {
        public GridControl Grid { get; internal set; }
        public DataControlBase DataControl => Grid;
        public bool AllowEditing { get; set; } = true;
        public GridViewNavigationStyle NavigationStyle { get; set; }
        /// <summary>
        /// Setting FocusedRowHandle raises no FocusedRowHandleChanged and does not move
        /// SelectedItem or CurrentItem. In DevExpress, focusing a row changes the current item and
        /// raises the event.
        /// </summary>
        public int FocusedRowHandle { get; set; }
        public int TopRowIndex { get; set; }
        public BaseEdit ActiveEditor { get; private set; }
        public bool IsEditing => ActiveEditor != null;
        public bool AllowColumnFiltering { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowGrouping { get; set; } = true;
        public bool AllowSorting { get; set; } = true;
        public bool AllowMoveColumnToDropArea { get; set; } = true;
        public bool AllowScrollToFocusedRow { get; set; } = true;
        public bool FilterEditorShowOperandTypeIcon { get; set; }
        public bool IsColumnMenuEnabled { get; set; } = true;
        public bool IsGroupPanelMenuEnabled { get; set; } = true;
        public bool IsRowCellMenuEnabled { get; set; }
        public bool IsTotalSummaryMenuEnabled { get; set; } = true;
        public bool IsKeyboardFocusWithinView => IsKeyboardFocusWithin;
        public ScrollingMode ScrollingMode { get; set; }
        public SearchControl SearchControl { get; set; }
        public int SearchDelay { get; set; }
        public string SearchString { get; set; }
        public bool SearchPanelAllowFilter { get; set; } = true;
        public HorizontalAlignment SearchPanelHorizontalAlignment { get; set; }
        public string SearchPanelNullText { get; set; }
        public SearchPanelParseMode SearchPanelParseMode { get; set; }
        public SearchPanelPosition SearchPanelPosition { get; set; }
        public ShowSearchPanelMode ShowSearchPanelMode { get; set; }
        public bool ActualShowSearchPanel => ShowSearchPanelMode == ShowSearchPanelMode.Always;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowFocusedRectangle { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public ObservableCollection<GridColumn> GroupedColumns { get; } = new ObservableCollection<GridColumn>();
        public IList<GridColumn> VisibleColumns => Grid?.Columns.Where(c => c.Visible).ToList() ?? new List<GridColumn>();

        public event FocusedRowHandleChangedEventHandler FocusedRowHandleChanged;
        public event EventHandler<UnboundExpressionEditorEventArgs> UnboundExpressionEditorCreated;
        public event GridMenuEventHandler ShowGridMenu;

        /// <summary>Ends the edit of the current cell; the stand-in has no cell editor open.</summary>
        public void CommitEditing() => ActiveEditor = null;
        public void CloseEditor() => ActiveEditor = null;
        public void HideEditor() => ActiveEditor = null;
        public void ShowEditor() { }
        public bool IsRowSelected(int rowHandle) => Grid != null && Grid.SelectedItems.Contains(Grid.GetRow(rowHandle));
        public void MoveFocusedRow(int visibleIndex) => FocusedRowHandle = visibleIndex;
        public void MoveFirstRow() => FocusedRowHandle = 0;
        public void MoveLastRow() => FocusedRowHandle = (Grid?.VisibleRowCount ?? 1) - 1;
        public void MoveNextRow() => FocusedRowHandle = Math.Min(FocusedRowHandle + 1, (Grid?.VisibleRowCount ?? 1) - 1);
        public void MovePrevRow() => FocusedRowHandle = Math.Max(FocusedRowHandle - 1, 0);
        public void MoveNextPage() { }
        public void MovePrevPage() { }
        public void ShowSearchPanel(bool moveFocus) => ShowSearchPanelMode = ShowSearchPanelMode.Always;
        public void ShowFilterEditor(ColumnBase column) { }
        /// <summary>
        /// Always gives InvalidRowHandle, whatever the mouse position, so mapping a click to a row
        /// finds none. DevExpress returns the handle of the row under the pointer.
        /// </summary>
        public int GetRowHandleByMouseEventArgs(MouseEventArgs e) => DataControlBase.InvalidRowHandle;
        public FrameworkElement GetRowElementByRowHandle(int rowHandle) => null;

        /// <summary>The stand-in writes no spreadsheet or text file.</summary>
        public void ExportToXlsx(string filePath, DevExpress.XtraPrinting.XlsxExportOptions options) =>
            throw new NotSupportedException("The DevExpress stand-in writes no spreadsheet file.");
        public void ExportToCsv(string filePath, DevExpress.XtraPrinting.CsvExportOptions options) =>
            throw new NotSupportedException("The DevExpress stand-in writes no text file.");
    }

    public enum TableViewHitTest { None, Row, Indicator, ColumnHeader, FilterPanel }

    public class TableViewHitInfo
    {
        public int RowHandle { get; init; } = DataControlBase.InvalidRowHandle;
        public ColumnBase Column { get; init; }
        public TableViewHitTest HitTest { get; init; }
        public bool InColumnHeader => HitTest == TableViewHitTest.ColumnHeader;
        public bool InFilterPanel => HitTest == TableViewHitTest.FilterPanel;
        public bool InRow => RowHandle != DataControlBase.InvalidRowHandle;
        public bool InRowCell => InRow && Column != null;
    }

    /// <summary>The base of the views that show a grid control's rows.</summary>
    public abstract class GridViewBase : DataViewBase { }

    public class TableView : GridViewBase
    {
        public event RowDoubleClickEventHandler RowDoubleClick;
        public event EventHandler<FilterPopupEventArgs> ShowFilterPopup;
        public DataTemplate CheckBoxSelectorColumnHeaderTemplate { get; set; }
        public bool ShowCheckBoxSelectorColumn { get; set; }
        public bool ShowVerticalLines { get; set; } = true;
        public double CheckBoxSelectorColumnWidth { get; set; }
        public bool ShowCheckBoxSelectorInGroupRow { get; set; }
        public DataTemplate GroupValueTemplate { get; set; }
        public Style GroupRowStyle { get; set; }
        public Style CellStyle { get; set; }
        public Style PrintColumnHeaderStyle { get; set; }
        public DefaultBoolean AllowFixedGroups { get; set; } = DefaultBoolean.Default;
        public bool AllowMergedGrouping { get; set; }
        public bool AllowFixedColumnMenu { get; set; }
        public bool AllowFormatConditionFiltersMenu { get; set; } = true;

        /// <summary>The stand-in groups no rows: a group row has no values or captions.</summary>
        public object GetGroupDisplayValue(int rowHandle) => null;
        public object[] GetGroupDisplayValues(int rowHandle) => Array.Empty<object>();
        public string GetGroupRowHeaderCaption(int rowHandle) => null;
        public string[] GetGroupRowHeadersCaptions(int rowHandle) => Array.Empty<string>();

        /// <summary>The editors these open are dialogs the stand-in does not show.</summary>
        public void ShowGroupSummaryEditor() { }
        public void BestFitColumn(GridColumn column) { }
        public GroupSummaryDisplayMode GroupSummaryDisplayMode { get; set; }
        public void ShowUnboundExpressionEditor(ColumnBase column) { }
        public bool AutoWidth { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool AllowBestFit { get; set; }
        public int BestFitMaxRowCount { get; set; }
        public bool AllowResizing { get; set; } = true;
        public bool AllowLeaveFocusOnTab { get; set; }
        public bool AllowConditionalFormattingMenu { get; set; }
        public bool EnterMoveNextColumn { get; set; }
        public EditorButtonShowMode EditorButtonShowMode { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public ItemsSourceErrorInfoShowMode ItemsSourceErrorInfoShowMode { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public double HeaderPanelMinHeight { get; set; }
        public double RowMinHeight { get; set; }
        public Style RowStyle { get; set; }
        public Style AutoFilterRowCellStyle { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowCriteriaInAutoFilterRow { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowTotalSummary { get; set; }
        public bool UseEvenRowBackground { get; set; }
        public bool IsColumnChooserVisible { get; set; }
        public bool HasValidationError { get; set; }
        public UseLightweightTemplates UseLightweightTemplates { get; set; }
        public ScrollBarVisibility VerticalScrollbarVisibility { get; set; }
        public ObservableCollection<object> FormatConditions { get; } = new ObservableCollection<object>();

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event ColumnHeaderClickEventHandler ColumnHeaderClick;
        public event EventHandler<RowEventArgs> RowUpdated;
        public event ShowingEditorEventHandler ShowingEditor;
        public event EventHandler<EditorEventArgs> HiddenEditor;
        public event GridCellValidationEventHandler ValidateCell;

        /// <summary>
        /// Calls RemoveAt on ItemsSource taken as an IList, so the handle is used as a list index.
        /// A source that is not an IList loses no row, and an array throws NotSupportedException
        /// because it is fixed-size. DevExpress deletes the row from its data source.
        /// </summary>
        public void DeleteRow(int rowHandle) => (Grid?.ItemsSource as IList)?.RemoveAt(rowHandle);
        public void AddFormatCondition(object condition) => FormatConditions.Add(condition);
        public void BestFitColumns() { }
        public void HideColumnChooser() => IsColumnChooserVisible = false;
        public void UnselectCell(int rowHandle, GridColumn column) { }
        /// <summary>
        /// Both overloads ignore their argument and return a hit info with InvalidRowHandle, no
        /// column and HitTest None. As a result InRow, InRowCell and InColumnHeader are all false,
        /// where DevExpress works them out from the element or point.
        /// </summary>
        public TableViewHitInfo CalcHitInfo(DependencyObject d) => new TableViewHitInfo();
        public TableViewHitInfo CalcHitInfo(Point point) => new TableViewHitInfo();
        public FrameworkElement GetCellElementByRowHandleAndColumn(int rowHandle, ColumnBase column) => null;
    }

    public class CardViewHitInfo
    {
        public int RowHandle { get; init; } = DataControlBase.InvalidRowHandle;
        public bool InRow => RowHandle != DataControlBase.InvalidRowHandle;
        public bool InCardRow => InRow;
    }

    public class CardView : GridViewBase
    {
        public CardLayout CardLayout { get; set; }
        public bool AllowCardResizing { get; set; }
        public DataTemplate CardHeaderTemplate { get; set; }
        public DataTemplate CardTemplate { get; set; }
        public DataTemplateSelector CardRowTemplateSelector { get; set; }
        public int MaxCardCountInRow { get; set; }
        public bool PrintAutoCardWidth { get; set; }
        public Thickness PrintCardMargin { get; set; }
        public DataTemplate PrintCardTemplate { get; set; }
        public Style PrintCellStyle { get; set; }
        public bool ShowCardExpandButton { get; set; }
        public double FixedSize { get; set; }
        public Thickness CardMargin { get; set; }
        public double SeparatorThickness { get; set; }
        /// <summary>
        /// As in TableView, the argument is ignored and the result always has InvalidRowHandle, so
        /// InRow and InCardRow are false.
        /// </summary>
        public CardViewHitInfo CalcHitInfo(DependencyObject d) => new CardViewHitInfo();
        public CardViewHitInfo CalcHitInfo(Point point) => new CardViewHitInfo();
    }

    public class RowControl : Control
    {
        public static readonly DependencyProperty SelectionStateProperty =
            DependencyProperty.Register("SelectionState", typeof(SelectionState), typeof(RowControl));
    }

    /// <summary>The part of a view that shows its rows.</summary>
    public class DataPresenter : ContentControl { }

    public class GridControl : DataControlBase
    {
        private DataViewBase _view;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public ObservableCollection<GridControlBand> Bands { get; } = new ObservableCollection<GridControlBand>();
        public DataViewBase View
        {
            get => _view;
            set { _view = value; if (value != null) value.Grid = this; }
        }
        public AutoGenerateColumnsMode AutoGenerateColumns { get; set; } = AutoGenerateColumnsMode.AddNew;
        public bool AllowLiveDataShaping { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool ImplyNullLikeEmptyStringWhenFiltering { get; set; }
        public MultiSelectMode SelectionMode { get; set; }
        public GridSummaryItemCollection TotalSummary { get; } = new GridSummaryItemCollection();
        public ObservableCollection<GridSummaryItem> GroupSummary { get; } = new ObservableCollection<GridSummaryItem>();
        public ObservableCollection<GridSortInfo> SortInfo { get; } = new ObservableCollection<GridSortInfo>();
        public string FilterString { get; set; }
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria { get; set; }
        public bool IsFilterEnabled { get; set; } = true;
        public GridColumn CurrentColumn { get; set; }
        public int GroupCount => Columns.Count(c => c.IsGrouped);
        public bool IsGrouped => GroupCount > 0;

        /// <summary>
        /// Reads only a public property of the row's runtime type whose name matches the field name
        /// exactly. A DataRowView row, a dotted path or an unbound column gives null here, and
        /// CustomUnboundColumnData is never raised for it; DevExpress resolves these cases.
        /// </summary>
        private object FieldValue(int rowHandle, string fieldName) =>
            GetRow(rowHandle) is { } row && fieldName != null ? row.GetType().GetProperty(fieldName)?.GetValue(row) : null;
        private string FieldOf(string columnName) => Columns[columnName]?.FieldName ?? columnName;

        public object GetFocusedRow() => View == null ? SelectedItem : GetRow(View.FocusedRowHandle);
        public object GetCellValue(int rowHandle, string columnName) => FieldValue(rowHandle, FieldOf(columnName));
        public object GetCellValue(int rowHandle, ColumnBase column) => FieldValue(rowHandle, column?.FieldName);
        public string GetCellDisplayText(int rowHandle, string columnName) => GetCellValue(rowHandle, columnName)?.ToString() ?? string.Empty;
        public object GetCellValueByListIndex(int listIndex, string fieldName) => FieldValue(listIndex, fieldName);
        public object GetFocusedValue() => CurrentColumn == null || View == null ? null : GetCellValue(View.FocusedRowHandle, CurrentColumn);
        /// <summary>
        /// Writes through the same reflected property with no type conversion, so a value of
        /// another type makes PropertyInfo.SetValue throw ArgumentException. A row that lacks the
        /// property is left unchanged without any error.
        /// </summary>
        public void SetCellValue(int rowHandle, ColumnBase column, object value) =>
            GetRow(rowHandle)?.GetType().GetProperty(column.FieldName)?.SetValue(GetRow(rowHandle), value);
        public void SetCellValue(int rowHandle, string columnName, object value) =>
            GetRow(rowHandle)?.GetType().GetProperty(FieldOf(columnName))?.SetValue(GetRow(rowHandle), value);
        public void SetFocusedRowCellValue(ColumnBase column, object value) => SetCellValue(View?.FocusedRowHandle ?? -1, column, value);
        public bool IsGroupRowHandle(int rowHandle) => rowHandle < 0 && rowHandle != InvalidRowHandle && rowHandle != AutoFilterRowHandle && rowHandle != NewItemRowHandle;
        /// <summary>
        /// The group queries return fixed answers because no rows are grouped: every group counts
        /// as expanded and has no children. The expand and collapse methods do nothing.
        /// </summary>
        public bool IsGroupRowExpanded(int rowHandle) => true;
        public int GetRowLevelByRowHandle(int rowHandle) => 0;
        public int GetChildRowCount(int groupRowHandle) => 0;
        public int GetChildRowHandle(int groupRowHandle, int childIndex) => InvalidRowHandle;
        public object GetGroupSummaryValue(int rowHandle, GridSummaryItem item) => null;
        public void ExpandGroupRow(int rowHandle) { }
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        public void UngroupBy(GridColumn column) => column.GroupIndex = -1;

        /// <summary>Makes the column the next grouping level (the stand-in draws no merged groups).</summary>
        public void GroupBy(GridColumn column, bool mergeWithPreviousGroup = false)
        {
            // Only the column's GroupIndex changes, and it is set from GroupCount: with two
            // columns already grouped, the new one gets 2. The view's GroupedColumns and the order
            // of the rows stay as they were, and StartGrouping and EndGrouping are not raised.
            if (column != null && !column.IsGrouped) column.GroupIndex = GroupCount;
        }

        public void GroupBy(string fieldName, bool mergeWithPreviousGroup = false) =>
            GroupBy(Columns.GetColumnByFieldName(fieldName) ?? Columns[fieldName], mergeWithPreviousGroup);
        public void ClearSorting() { SortInfo.Clear(); foreach (var c in Columns) c.SortOrder = ColumnSortOrder.None; }
        /// <summary>
        /// Sets the column's SortOrder and appends a GridSortInfo on every call, so sorting the
        /// same column twice lists it twice. SortIndex stays -1 and the rows keep their ItemsSource
        /// order, whereas DevExpress reorders them.
        /// </summary>
        public void SortBy(GridColumn column, ColumnSortOrder order) { column.SortOrder = order; SortInfo.Add(new GridSortInfo { FieldName = column.FieldName }); }
        /// <summary>
        /// Ignores fieldName and clears the whole FilterString, while DevExpress removes only that
        /// column's filter. FilterCriteria is left as it was, and no rows are filtered either way.
        /// </summary>
        public void ClearColumnFilter(string fieldName) => FilterString = null;
        public void UpdateTotalSummary() { }

        /// <summary>The stand-in keeps no layout: saving writes nothing and restoring reads nothing.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream) { }
        public void RestoreLayoutFromStream(System.IO.Stream stream) { }

        public event RowFilterEventHandler CustomRowFilter;
        public event RoutedEventHandler FilterChanged;
        public event GridColumnDataEventHandler CustomUnboundColumnData;
        public event EventHandler<CustomColumnSortEventArgs> CustomColumnSort;
        public event EventHandler<RowEventArgs> GroupRowCollapsed;
        public event EventHandler<RowEventArgs> GroupRowExpanded;
        public event RoutedEventHandler StartGrouping;
        public event RoutedEventHandler EndGrouping;
    }

    public class CustomColumnSortEventArgs : EventArgs
    {
        public ColumnBase Column { get; init; }
        public object Value1 { get; init; }
        public object Value2 { get; init; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public class GridSelectionChangedEventArgs : RoutedEventArgs
    {
        public System.ComponentModel.CollectionChangeAction Action { get; init; }
        public int ControllerRow { get; init; }
    }
}

namespace DevExpress.Xpf.Grid
{
    /// <summary>An item of a combo box with a shown value apart from its edit value.</summary>
    public class CustomComboBoxItem
    {
        public object DisplayValue { get; set; }
        public object EditValue { get; set; }
        public override string ToString() => DisplayValue?.ToString() ?? string.Empty;
    }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
}

namespace DevExpress.Xpf.Grid.Themes
{
    /// <summary>Names a table view's theme resource; the stand-in ships no theme.</summary>
    public class TableViewThemeKeyExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<TableViewThemeKeys> { }

    public enum TableViewThemeKeys { DataPresenterTemplate }

    public class GridRowThemeKeyExtension : DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase<GridRowThemeKeys> { }

    public enum GridRowThemeKeys { BackgroundLight }
}

namespace DevExpress.Xpf.Utils.Themes
{
    /// <summary>A resource key naming a theme resource; two keys of the same kind, resource and theme are equal,
    /// so a resource put under one is found under the other.</summary>
    public abstract class ThemeKeyExtensionBase<T> : System.Windows.Markup.MarkupExtension
    {
        public T ResourceKey { get; set; }
        public bool IsThemeIndependent { get; set; }
        public string ThemeName { get; set; }
        public override object ProvideValue(IServiceProvider serviceProvider) => this;

        public override bool Equals(object obj) => obj is ThemeKeyExtensionBase<T> other && other.GetType() == GetType() &&
            EqualityComparer<T>.Default.Equals(other.ResourceKey, ResourceKey) &&
            (IsThemeIndependent || other.IsThemeIndependent || other.ThemeName == ThemeName);

        public override int GetHashCode() => HashCode.Combine(GetType(), ResourceKey);
    }
}

namespace DevExpress.Xpf.Grid
{
    public enum TreeDerivationMode { Selfreference, ChildNodesSelector }

    public class TreeListNode
    {
        public int RowHandle { get; init; }
        public object Content { get; init; }
        public bool IsExpanded { get; set; }
        public bool? IsChecked { get; set; } = false;
        public bool IsFiltered { get; set; }
        public TreeListNode ParentNode { get; internal set; }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public TreeListNodeCollection Nodes { get; }
        public bool HasChildren => Nodes.Count > 0;

        public TreeListNode() => Nodes = new TreeListNodeCollection(this);
    }

    /// <summary>Child nodes; a node added here gets its parent set.</summary>
    public class TreeListNodeCollection : ObservableCollection<TreeListNode>
    {
        private readonly TreeListNode _owner;
        public TreeListNodeCollection() { }
        internal TreeListNodeCollection(TreeListNode owner) => _owner = owner;

        protected override void InsertItem(int index, TreeListNode item)
        {
            item.ParentNode = _owner;
            base.InsertItem(index, item);
        }
    }

    public enum TreeListFilteringMode { Default }

    public class TreeListNodeEventArgs : RoutedEventArgs
    {
        public TreeListNodeEventArgs(TreeListNode node) => Node = node;
        public TreeListNode Node { get; }
    }


    /// <summary>A table whose rows nest by KeyFieldName and ParentFieldName; the stand-in keeps the
    /// expanded state of the nodes it is given and builds no tree of its own.</summary>
    public class TreeListView : TableView
    {
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public bool AllowIndeterminateCheckState { get; set; }
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool AutoExpandAllNodes { get; set; }
        public bool ShowCheckboxes { get; set; }
        public TreeDerivationMode TreeDerivationMode { get; set; }
        public TreeListNodeCollection Nodes { get; } = new TreeListNodeCollection();
        public TreeListNode FocusedNode { get; set; }
        public bool ExpandNodesOnFiltering { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
        public bool AutoScrollOnSorting { get; set; } = true;

        public event GridMenuEventHandler ShowGridMenu;
        public event EventHandler<DevExpress.Xpf.Grid.TreeList.TreeListUnboundColumnDataEventArgs> CustomUnboundColumnData;
        public event EventHandler<CanSelectRowEventArgs> CanSelectRow;
        public event EventHandler<CanUnselectRowEventArgs> CanUnselectRow;
        public event EventHandler<TreeListNodeEventArgs> NodeCheckStateChanged;

        public TreeListNode GetNodeByRowHandle(int rowHandle) => All(Nodes).FirstOrDefault(n => n.RowHandle == rowHandle);
        private IEnumerable<TreeListNode> Shown(IEnumerable<TreeListNode> nodes) =>
            nodes.SelectMany(n => new[] { n }.Concat(n.IsExpanded ? Shown(n.Nodes) : Enumerable.Empty<TreeListNode>()));

        /// <summary>The node at that place among the rows shown: the nodes whose parents are all expanded.</summary>
        public TreeListNode GetNodeByVisibleIndex(int visibleIndex) => Shown(Nodes).ElementAtOrDefault(visibleIndex);

        private void SetChecked(bool isChecked)
        {
            foreach (var node in All(Nodes).Where(n => n.IsChecked != isChecked))
            {
                node.IsChecked = isChecked;
                NodeCheckStateChanged?.Invoke(this, new TreeListNodeEventArgs(node));
            }
        }

        public void CheckAllNodes() => SetChecked(true);
        public void UncheckAllNodes() => SetChecked(false);


        private IEnumerable<TreeListNode> All(IEnumerable<TreeListNode> nodes) => nodes.SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        private void SetExpanded(int rowHandle, bool expanded)
        {
            foreach (var node in All(Nodes).Where(n => n.RowHandle == rowHandle)) node.IsExpanded = expanded;
        }

        public void ExpandNode(int rowHandle) => SetExpanded(rowHandle, true);
        public void CollapseNode(int rowHandle) => SetExpanded(rowHandle, false);
        public void ExpandAllNodes() { foreach (var node in All(Nodes)) node.IsExpanded = true; }
        public void CollapseAllNodes() { foreach (var node in All(Nodes)) node.IsExpanded = false; }
    }
}

namespace DevExpress.Xpf.Grid
{
    public class RowDoubleClickEventArgs : RoutedEventArgs
    {
        public RowDoubleClickEventArgs(TableViewHitInfo hitInfo) => HitInfo = hitInfo;
        public TableViewHitInfo HitInfo { get; }
    }

    public class CanSelectRowEventArgs : RoutedEventArgs
    {
        public object Row { get; init; }
        public bool CanSelectRow { get; set; } = true;
    }

    public class CanUnselectRowEventArgs : RoutedEventArgs
    {
        public object Row { get; init; }
        public bool CanUnselectRow { get; set; } = true;
    }

    public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);

    public delegate void RowDoubleClickEventHandler(object sender, RowDoubleClickEventArgs e);

    public class CurrentItemChangedEventArgs : RoutedEventArgs
    {
        public CurrentItemChangedEventArgs(object oldItem, object newItem) => (OldItem, NewItem) = (oldItem, newItem);
        public object OldItem { get; }
        public object NewItem { get; }
    }

    public class FilterPopupEventArgs : RoutedEventArgs
    {
        public ColumnBase Column { get; init; }
        public ComboBoxEdit ComboBoxEdit { get; init; }
    }

    public class UnboundExpressionEditorEventArgs : RoutedEventArgs
    {
        public ColumnBase Column { get; init; }
        public DevExpress.Xpf.Editors.ExpressionEditor.ExpressionEditorMode ExpressionEditorMode { get; set; }
        public object AutoCompleteExpressionEditorControl { get; init; }
    }

    public class GridCellValidationEventArgs : DevExpress.Xpf.Editors.ValidationEventArgs
    {
        public GridCellValidationEventArgs(object source, object value, int rowHandle, GridColumn column, object row)
            : base(null, source, value, System.Globalization.CultureInfo.CurrentCulture, DevExpress.Xpf.Editors.Validation.Native.UpdateEditorSource.ValueChanging) =>
            (RowHandle, Column, Row) = (rowHandle, column, row);
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Row { get; }
    }

    public class GridControlBand : FrameworkContentElement
    {
        public object Header { get; set; }
        public DataTemplate HeaderTemplate { get; set; }
        public HorizontalAlignment HorizontalHeaderContentAlignment { get; set; }
        public DefaultBoolean AllowMoving { get; set; }
        public DefaultBoolean AllowResizing { get; set; }
        public bool Visible { get; set; } = true;
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
    }

    public class StartRecordDragEventArgs : RoutedEventArgs
    {
        public DragDropEffects AllowedEffects { get; set; } = DragDropEffects.Move;
        public bool AllowDrag { get; set; } = true;
    }

    public class CompleteRecordDragDropEventArgs : RoutedEventArgs
    {
        public DragDropEffects Effects { get; set; }
    }

    /// <summary>Picks a node's image from the node's row data.</summary>
    public abstract class TreeListNodeImageSelector
    {
        public abstract ImageSource Select(DevExpress.Xpf.Grid.TreeList.TreeListRowData rowData);
    }

    /// <summary>A tree of nodes; the stand-in keeps the nodes it is given and builds no tree of its own.</summary>
    public class TreeViewControl : GridControl
    {
        public TreeListNodeCollection Nodes { get; } = new TreeListNodeCollection();
        /// <summary>
        /// VisibleNodeCount counts every node, including those under collapsed parents. DevExpress
        /// counts only the nodes currently shown.
        /// </summary>
        public int VisibleNodeCount => All(Nodes).Count();
        public string SearchString { get; set; }
        public TreeListNode CurrentNode { get; set; }
        public bool AllowDragDrop { get; set; }
        public bool AllowInitiallyFocusedRow { get; set; }
        public bool ShowDragDropHint { get; set; }
        public bool ExpandNodesOnFiltering { get; set; }
        public bool ShowNodeImages { get; set; }
        public double NodeIndent { get; set; }
        public string ChildNodesPath { get; set; }
        public string ExpandStateFieldName { get; set; }
        public string ImageFieldName { get; set; }
        public string TreeViewFieldName { get; set; }
        public Brush DataAreaBackground { get; set; }
        public DataTemplate NodeContentDisplayTemplate { get; set; }
        public TreeListNodeImageSelector NodeImageSelector { get; set; }
        public TreeDerivationMode TreeDerivationMode { get; set; }
        public TreeListFilteringMode FilteringMode { get; set; }
        public DevExpress.Data.Filtering.FilterCondition SearchPanelFindFilter { get; set; }

        public event EventHandler<DevExpress.Xpf.Grid.TreeList.NodeDoubleClickEventArgs> NodeDoubleClick;
        public event EventHandler<StartRecordDragEventArgs> StartRecordDrag;
        public event EventHandler<CompleteRecordDragDropEventArgs> CompleteRecordDragDrop;

        private static IEnumerable<TreeListNode> All(IEnumerable<TreeListNode> nodes) => nodes.SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        public TreeListNode GetNodeByRowHandle(int rowHandle) => All(Nodes).FirstOrDefault(n => n.RowHandle == rowHandle);
        /// <summary>
        /// Indexes every node in depth-first order, collapsed branches included. This differs from
        /// TreeListView.GetNodeByVisibleIndex here and from DevExpress, which count only nodes
        /// whose parents are all expanded.
        /// </summary>
        public TreeListNode GetNodeByVisibleIndex(int visibleIndex) => All(Nodes).ElementAtOrDefault(visibleIndex);
        public TreeListNode GetNodeByContent(object content) => All(Nodes).FirstOrDefault(n => Equals(n.Content, content));
        public void SelectItem(TreeListNode node) => CurrentNode = node;
        public void ExpandAllNodes() { foreach (var node in All(Nodes)) node.IsExpanded = true; }
        public void CollapseAllNodes() { foreach (var node in All(Nodes)) node.IsExpanded = false; }
    }
}

namespace DevExpress.Xpf.Grid.DragDrop
{
    public class DropEventArgs : RoutedEventArgs
    {
        public object[] DraggedRows { get; init; } = Array.Empty<object>();
    }

    public class GridDropEventArgs : DropEventArgs { }

    public class ListBoxDropEventArgs : DropEventArgs { }

    /// <summary>Turns drag and drop of rows on for the control it is attached to; the stand-in moves nothing.</summary>
    public abstract class DragDropManagerBase
    {
        public FrameworkElement AssociatedObject { get; private set; }
        public DataTemplate DragElementTemplate { get; set; }
        public bool AllowDrag { get; set; }
        public bool AllowDrop { get; set; }
        public void Attach(FrameworkElement element) => AssociatedObject = element;
    }

    public class GridDragDropManager : DragDropManagerBase
    {
        public event EventHandler<GridDropEventArgs> Drop;
    }

    public class ListBoxDragDropManager : DragDropManagerBase
    {
        public event EventHandler<ListBoxDropEventArgs> Drop;
    }
}

namespace DevExpress.Xpf.Grid.TreeList
{
    /// <summary>A tree row as an image selector sees it: the node and the item it shows.</summary>
    public class TreeListRowData
    {
        public TreeListNode Node { get; }
        public object Row => Node?.Content;
    }

    public class TreeListUnboundColumnDataEventArgs : EventArgs
    {
        public TreeListNode Node { get; init; }
        public GridColumn Column { get; init; }
        public bool IsGetData { get; init; }
        public bool IsSetData => !IsGetData;
        public object Value { get; set; }
    }

    public enum TreeListViewHitTest { None, Row, RowBorder }

    public class TreeListViewHitInfo : TableViewHitInfo
    {
        public new TreeListViewHitTest HitTest { get; init; }
    }

    public class NodeDoubleClickEventArgs : RowDoubleClickEventArgs
    {
        public NodeDoubleClickEventArgs(TreeListViewHitInfo hitInfo, TreeListNode node) : base(hitInfo) => Node = node;
        public TreeListNode Node { get; }
    }
}
