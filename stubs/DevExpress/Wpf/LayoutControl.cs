// Stand-in for DevExpress.Xpf.LayoutControl (not served): layout control and groups as stacking
// panels, flow and tile layouts as wrapping panels, items and tiles as content controls. No sizing,
// drag or customization logic; nothing is drawn.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.LayoutControl
{
    public enum LayoutGroupView { Default, Group, GroupBox, Tabs }

    public enum LayoutItemLabelPosition { Default, Left, Top }

    public enum TileSize { Small, Large }

    public enum GroupBoxState { Normal, Maximized }

    public enum GroupBoxDisplayMode { Normal, Header }

    /// <summary>A group of items stacked in its Orientation.</summary>
    public class LayoutGroup : StackPanel
    {
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register(nameof(Padding), typeof(Thickness), typeof(LayoutGroup));

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public LayoutGroupView View { get; set; }
        public object Header { get; set; }
        public bool IsCollapsible { get; set; }
        public double ItemSpace { get; set; } = 4;
        public DevExpress.Xpf.Core.ScrollBars ScrollBars { get; set; }
        public GroupBoxDisplayMode GroupBoxDisplayMode { get; set; }

        /// <summary>The box a GroupBox-view group shows its items in.</summary>
        protected virtual GroupBox CreateGroupBox() => new GroupBox();

        private bool _isCollapsed;
        public bool IsCollapsed
        {
            get => _isCollapsed;
            set
            {
                if (_isCollapsed == value) return;
                _isCollapsed = value;
                (value ? Collapsed : Expanded)?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler Expanded;
        public event EventHandler Collapsed;
    }

    public class GroupBox : HeaderedContentControl
    {
        public GroupBoxState State { get; set; }
        public Visibility MaximizeElementVisibility { get; set; } = Visibility.Collapsed;
        public Visibility MinimizeElementVisibility { get; set; } = Visibility.Collapsed;
    }

    public class LayoutControl : LayoutGroup
    {
        public static readonly DependencyProperty AllowHorizontalSizingProperty =
            DependencyProperty.RegisterAttached("AllowHorizontalSizing", typeof(bool), typeof(LayoutControl));
        public static void SetAllowHorizontalSizing(UIElement element, bool value) => element.SetValue(AllowHorizontalSizingProperty, value);

        public static readonly DependencyProperty AllowVerticalSizingProperty =
            DependencyProperty.RegisterAttached("AllowVerticalSizing", typeof(bool), typeof(LayoutControl));

        public static bool GetAllowVerticalSizing(UIElement element) => (bool)element.GetValue(AllowVerticalSizingProperty);
        public static void SetAllowVerticalSizing(UIElement element, bool value) => element.SetValue(AllowVerticalSizingProperty, value);
    }

    public class LayoutItem : ContentControl
    {
        public object Label { get; set; }
        public DataTemplate LabelTemplate { get; set; }
        public LayoutItemLabelPosition LabelPosition { get; set; }
        public bool IsRequired { get; set; }
        public VerticalAlignment LabelVerticalAlignment { get; set; } = VerticalAlignment.Center;
    }

    public class FlowLayoutControl : WrapPanel
    {
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register(nameof(Padding), typeof(Thickness), typeof(FlowLayoutControl));

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public bool BreakFlowToFit { get; set; } = true;
    }

    public class TileLayoutControl : FlowLayoutControl { }

    /// <summary>A tile: a left click raises Click and runs Command, as a button does.</summary>
    public class Tile : ContentControl
    {
        public object Header { get; set; }
        public DataTemplate HeaderTemplate { get; set; }
        public TileSize Size { get; set; }
        public System.Windows.Input.ICommand Command { get; set; }
        public event EventHandler Click;

        protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            Click?.Invoke(this, EventArgs.Empty);
            if (Command?.CanExecute(null) == true) Command.Execute(null);
        }
    }
}

namespace DevExpress.Xpf.LayoutControl
{
    public static class LayoutItemExtensions
    {
        /// <summary>The LayoutItem that holds the element: its nearest such parent, looked for up to <paramref name="root"/>
        /// (or the top when null), through the visual tree where <paramref name="visualTree"/> is set, else the logical tree.</summary>
        public static LayoutItem GetLayoutItem(this FrameworkElement element, FrameworkElement root, bool visualTree)
        {
            for (DependencyObject current = element; current != null && current != root;
                 current = visualTree ? System.Windows.Media.VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current))
            {
                if (current is LayoutItem item) return item;
            }
            return null;
        }
    }
}
