// Stand-in for DevExpress.Xpf.Docking (not served): dock layout manager, layout groups, layout and
// document panels that the project's XAML names. Panels are headered content controls; nothing
// docks, floats or is drawn.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Docking
{
    [ContentProperty(nameof(LayoutRoot))]
    public class DockLayoutManager : Control
    {
        public LayoutGroup LayoutRoot { get; set; }
    }

    public abstract class BaseLayoutItem : HeaderedContentControl
    {
        public object Caption { get => Header; set => Header = value; }
        public DataTemplate CaptionTemplate { get => HeaderTemplate; set => HeaderTemplate = value; }
    }

    [ContentProperty(nameof(Items))]
    public class LayoutGroup : BaseLayoutItem
    {
        public Orientation Orientation { get; set; }
        public ObservableCollection<BaseLayoutItem> Items { get; } = new ObservableCollection<BaseLayoutItem>();
    }

    public class LayoutPanel : BaseLayoutItem { }

    public class DocumentPanel : LayoutPanel { }
}
