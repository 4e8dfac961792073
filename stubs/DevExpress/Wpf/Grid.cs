// Stand-in for DevExpress.Xpf.Grid (not served): the grid control, its views, columns and row
// control that the project's XAML names, derived from WPF's Control. It holds columns, view and
// items source; it has no grid logic (no rows, filtering, sorting) and draws nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode { None, AddNew }

    public enum GridViewNavigationStyle { Row, None }

    public enum UnboundColumnType { Bound, Object }

    public class RowFilterEventArgs : RoutedEventArgs
    {
        public RowFilterEventArgs(int listSourceRowIndex) => ListSourceRowIndex = listSourceRowIndex;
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

    public class GridColumn : FrameworkContentElement
    {
        public string FieldName { get; set; }
        public object Header { get; set; }
        public bool AllowEditing { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool Visible { get; set; } = true;
        public double Width { get; set; } = double.NaN;
        public Type UnboundDataType { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public BaseEditSettings EditSettings { get; set; }
        public DataTemplate CellTemplate { get; set; }
    }

    public class GridColumnCollection : ObservableCollection<GridColumn> { }

    public abstract class DataViewBase : Control
    {
        public bool AllowEditing { get; set; } = true;
        public GridViewNavigationStyle NavigationStyle { get; set; }
    }

    public class TableView : DataViewBase
    {
        public bool AutoWidth { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class CardView : DataViewBase { }

    public class RowControl : Control { }

    public class GridControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(GridControl));
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(GridControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((GridControl)d).SelectedItemChanged?.Invoke(d, new SelectedItemChangedEventArgs(e.OldValue, e.NewValue))));

        public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public DataViewBase View { get; set; }
        public AutoGenerateColumnsMode AutoGenerateColumns { get; set; } = AutoGenerateColumnsMode.AddNew;

        public event SelectedItemChangedEventHandler SelectedItemChanged;
        public event RowFilterEventHandler CustomRowFilter;
        public event RoutedEventHandler FilterChanged;
    }
}
