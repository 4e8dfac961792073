// Stand-in for DevExpress.Xpf.LayoutControl (not served): layout control and groups as stacking
// panels, flow and tile layouts as wrapping panels, items and tiles as content controls. No sizing,
// drag or customization logic; nothing is drawn.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.LayoutControl
{
    public enum LayoutGroupView { Default, Group, GroupBox, Tabs }

    public enum LayoutItemLabelPosition { Default, Left, Top }

    public enum TileSize { Small, Large, ExtraSmall, ExtraLarge }

    /// <summary>A group of items stacked in its Orientation.</summary>
    public class LayoutGroup : StackPanel
    {
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register(nameof(Padding), typeof(Thickness), typeof(LayoutGroup));

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public LayoutGroupView View { get; set; }
        public object Header { get; set; }
        public bool IsCollapsible { get; set; }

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

    public class GroupBox : HeaderedContentControl { }

    public class LayoutControl : LayoutGroup
    {
        public static readonly DependencyProperty AllowHorizontalSizingProperty =
            DependencyProperty.RegisterAttached("AllowHorizontalSizing", typeof(bool), typeof(LayoutControl));

        public DevExpress.Xpf.Core.ScrollBars ScrollBars { get; set; }

        public static bool GetAllowHorizontalSizing(UIElement element) => (bool)element.GetValue(AllowHorizontalSizingProperty);
        public static void SetAllowHorizontalSizing(UIElement element, bool value) => element.SetValue(AllowHorizontalSizingProperty, value);

        public static readonly DependencyProperty AllowVerticalSizingProperty =
            DependencyProperty.RegisterAttached("AllowVerticalSizing", typeof(bool), typeof(LayoutControl));

        public static bool GetAllowVerticalSizing(UIElement element) => (bool)element.GetValue(AllowVerticalSizingProperty);
        public static void SetAllowVerticalSizing(UIElement element, bool value) => element.SetValue(AllowVerticalSizingProperty, value);
    }

    public class LayoutItem : ContentControl
    {
        public object Label { get; set; }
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

    public class Tile : ContentControl
    {
        public object Header { get; set; }
        public TileSize Size { get; set; }
    }
}
