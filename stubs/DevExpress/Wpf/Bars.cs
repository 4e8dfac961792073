// Stand-in for DevExpress.Xpf.Bars (not served): bar manager, toolbar, popup menu, bar items and
// item links that the project's XAML names. Items are plain content elements; nothing is drawn and
// no menu opens.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Bars
{
    /// <summary>What a bar, menu, ribbon group or status bar holds: items and links to items.</summary>
    public interface IBarItem { }

    public class BarItemCollection : ObservableCollection<IBarItem> { }

    public class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) => (Item, Link) = (item, link);
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public abstract class BarItem : FrameworkContentElement, IBarItem
    {
        public object Content { get; set; }
        public object Glyph { get; set; }
        public bool IsEnabled { get; set; } = true;
        public event ItemClickEventHandler ItemClick;
    }

    public class BarButtonItem : BarItem { }

    public class BarCheckItem : BarItem
    {
        public bool? IsChecked { get; set; } = false;
    }

    public class BarStaticItem : BarItem { }

    public class BarEditItem : BarItem
    {
        public double EditWidth { get; set; }
        public BaseEditSettings EditSettings { get; set; }
        public object EditValue { get; set; }
    }

    /// <summary>A place for the item named BarItemName.</summary>
    public abstract class BarItemLink : FrameworkContentElement, IBarItem
    {
        public string BarItemName { get; set; }
    }

    public class BarButtonItemLink : BarItemLink { }

    public class BarCheckItemLink : BarItemLink { }

    public class BarStaticItemLink : BarItemLink { }

    public class BarEditItemLink : BarItemLink { }

    /// <summary>Holds the bar items of a window part and shows its content.</summary>
    public class BarManager : ContentControl
    {
        public BarItemCollection Items { get; } = new BarItemCollection();
    }

    [ContentProperty(nameof(Items))]
    public class ToolBarControl : Control
    {
        public BarItemCollection Items { get; } = new BarItemCollection();
    }

    [ContentProperty(nameof(Items))]
    public class PopupMenu : Control
    {
        public BarItemCollection Items { get; } = new BarItemCollection();
        public event CancelEventHandler Opening;
    }
}
