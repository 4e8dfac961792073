// Stand-in for DevExpress.Xpf.Bars (not served): bar manager, toolbar, popup menu, bar items and
// item links that the project's XAML names. Items are plain content elements; nothing is drawn and
// no menu opens.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Bars
{
    /// <summary>What a bar, menu, ribbon group or status bar holds: items and links to items.</summary>
    /// <summary>What a bar manager's customizations hold: items and links.</summary>
    public interface IBarManagerControllerAction { }

    public interface IBarItem : IBarManagerControllerAction
    {
        string Name { get; set; }
        object Tag { get; set; }
        bool IsVisible { get; set; }
    }

    public class BarItemCollection : ObservableCollection<IBarItem> { }

    public class ItemClickEventArgs : RoutedEventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) => (Item, Link) = (item, link);
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public enum BarItemMergeType { Default, Add, AddSeparator, Append, Copy, Replace, Remove, MergeItems, Merge, MergeWithSameItem, Root }

    public enum BarItemAlignment { Default, Far }

    public enum BarItemAutoSizeMode { Default, None, Content, Fill, MinWidth }

    public enum GlyphSize { Default, Small }

    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4 }

    /// <summary>The tooltip of a bar item: its header and content items.</summary>
    public class SuperTip
    {
        public ObservableCollection<SuperTipItemBase> Items { get; } = new ObservableCollection<SuperTipItemBase>();
    }

    public abstract class SuperTipItemBase
    {
        public object Content { get; set; }
    }

    public class SuperTipHeaderItem : SuperTipItemBase { }

    public abstract class BarItem : FrameworkContentElement, IBarItem
    {
        public static readonly DependencyProperty GlyphProperty =
            DependencyProperty.Register(nameof(Glyph), typeof(System.Windows.Media.ImageSource), typeof(BarItem));
        public static readonly DependencyProperty LargeGlyphProperty =
            DependencyProperty.Register(nameof(LargeGlyph), typeof(System.Windows.Media.ImageSource), typeof(BarItem));
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register(nameof(IsVisible), typeof(bool), typeof(BarItem), new FrameworkPropertyMetadata(true));

        public object Content { get; set; }
        public DataTemplate ContentTemplate { get; set; }
        public System.Windows.Media.ImageSource Glyph { get => (System.Windows.Media.ImageSource)GetValue(GlyphProperty); set => SetValue(GlyphProperty, value); }
        public System.Windows.Media.ImageSource LargeGlyph { get => (System.Windows.Media.ImageSource)GetValue(LargeGlyphProperty); set => SetValue(LargeGlyphProperty, value); }
        public KeyGesture KeyGesture { get; set; }
        public ICommand Command { get; set; }
        public string CategoryName { get; set; }
        public object Hint { get; set; }
        public SuperTip SuperTip { get; set; }
        public BarItemMergeType MergeType { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        /// <summary>
        /// Command is stored but never executed: neither PerformClick nor anything else here calls
        /// it. A DevExpress bar item runs its Command when clicked. IsEnabled is likewise not
        /// checked before ItemClick is raised.
        /// </summary>
        public event ItemClickEventHandler ItemClick;

        /// <summary>A new link to this item, for a menu, group or toolbar.</summary>
        public virtual BarItemLink CreateLink() => new BarButtonItemLink { Item = this, BarItemName = Name };

        /// <summary>Raises ItemClick as a click on the item would.</summary>
        public void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this, null));
    }

    public class BarButtonItem : BarItem
    {
        public new BarButtonItemLink CreateLink() => new BarButtonItemLink { Item = this, BarItemName = Name };
    }

    /// <summary>A menu item that holds links to other items.</summary>
    public class BarSubItem : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public BarItemCollection Items { get; } = new BarItemCollection();
    }

    public class BarCheckItem : BarButtonItem
    {
        private bool? _isChecked = false;

        public bool IsThreeState { get; set; }
        public bool? IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public event ItemClickEventHandler CheckedChanged;
    }

    public class BarStaticItem : BarItem
    {
        public BarItemAlignment Alignment { get; set; }
        public BarItemAutoSizeMode AutoSizeMode { get; set; }
        public HorizontalAlignment ContentAlignment { get; set; }
        public GlyphSize GlyphSize { get; set; }
        public double ItemMinWidth { get; set; }
        public bool ShowBorder { get; set; } = true;
        public event ItemClickEventHandler ItemDoubleClick;
    }

    public class BarEditItem : BarItem
    {
        private object _editValue;

        public bool IsReadOnly { get; set; }

        /// <summary>Raised when EditValue changes.</summary>
        public event DevExpress.Xpf.Editors.EditValueChangedEventHandler EditValueChanged;
        public Thickness Padding { get; set; }
        public object Content2 { get; set; }
        public double EditWidth { get; set; }
        public double EditHeight { get; set; }
        public BaseEditSettings EditSettings { get; set; }
        public object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value)) return;
                var old = _editValue;
                _editValue = value;
                EditValueChanged?.Invoke(this, new DevExpress.Xpf.Editors.EditValueChangedEventArgs(old, value));
            }
        }
    }

    public abstract class BarItemLinkBase : FrameworkContentElement, IBarItem
    {
        public bool IsVisible { get; set; } = true;
        public string BarItemName { get; set; }
        public BarItem Item { get; set; }
        public BarItemMergeType MergeType { get; set; }
        public int MergeOrder { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
    }

    public class BarItemLinkCollection : ObservableCollection<BarItemLinkBase>
    {
        /// <summary>Adds a new link to the item.</summary>
        public BarItemLink Add(BarItem item)
        {
            // Every item type gets a BarButtonItemLink here, including check, static, edit and sub
            // items, because only BarItem and BarButtonItem define CreateLink. In DevExpress each
            // item type creates its own link type, such as BarCheckItemLink for a BarCheckItem.
            var link = item.CreateLink();
            Add(link);
            return link;
        }
    }

    public class BarItemLinkSeparator : BarItemLinkBase { }

    /// <summary>A separator between the items of a bar or menu.</summary>
    public class BarItemSeparator : BarItem { }

    public class BarSubItemLink : BarItemLink { }

    /// <summary>The name under which a bar item or group merges with those of a child window.</summary>
    public static class MergingProperties
    {
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.RegisterAttached("Name", typeof(string), typeof(MergingProperties));

        public static void SetName(DependencyObject element, string name) => element.SetValue(NameProperty, name);
        public static string GetName(DependencyObject element) => (string)element.GetValue(NameProperty);
    }

    /// <summary>
    /// Nothing in this stub reads GlobalSkipUniquenessCheck, so setting it changes nothing here.
    /// </summary>
    public static class ElementRegistrator
    {
        /// <summary>When set, bar items of the same name may stand in several places.</summary>
        public static bool GlobalSkipUniquenessCheck { get; set; }
    }

    public enum ContextMenuOpenReason { LeftClick, RightClick }

    public static class ContextMenuManager
    {
        /// <summary>Opens the context menu set on the element with BarManager.SetDXContextMenu.</summary>
        public static void ShowElementContextMenu(object element, ContextMenuOpenReason reason = ContextMenuOpenReason.RightClick) =>
            BarPopupBase.ShowElementContextMenu(element);
    }

    /// <summary>Where a link goes among a menu's links when the menu is merged.</summary>
    public static class BarItemLinkActionBase
    {
        public static readonly DependencyProperty ItemLinkIndexProperty =
            DependencyProperty.RegisterAttached("ItemLinkIndex", typeof(int), typeof(BarItemLinkActionBase), new FrameworkPropertyMetadata(-1));

        public static void SetItemLinkIndex(DependencyObject element, int index) => element.SetValue(ItemLinkIndexProperty, index);
    }

    public static class BarPopupBase
    {
        /// <summary>Opens the context menu set on the element with BarManager.SetDXContextMenu.</summary>
        public static void ShowElementContextMenu(object element)
        {
            if (element is UIElement uiElement) BarManager.GetDXContextMenu(uiElement)?.ShowPopup(uiElement);
        }
    }

    /// <summary>A place for the item named BarItemName.</summary>
    public abstract class BarItemLink : BarItemLinkBase { }

    public class BarButtonItemLink : BarItemLink { }

    public class BarCheckItemLink : BarItemLink { }

    public class BarStaticItemLink : BarItemLink { }

    public class BarEditItemLink : BarItemLink { }

    /// <summary>Holds the bar items of a window part and shows its content.</summary>
    public class BarManager : ContentControl
    {
        public static readonly DependencyProperty DXContextMenuProperty =
            DependencyProperty.RegisterAttached("DXContextMenu", typeof(PopupMenu), typeof(BarManager));

        public static readonly DependencyProperty ShowGlyphsInPopupMenusProperty =
            DependencyProperty.RegisterAttached("ShowGlyphsInPopupMenus", typeof(bool), typeof(BarManager), new FrameworkPropertyMetadata(true));

        public BarItemCollection Items { get; } = new BarItemCollection();
        public UIElement Child { get => Content as UIElement; set => Content = value; }
        public bool AllowCustomization { get; set; } = true;
        public bool AllowHotCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public bool ShowShortcutInScreenTips { get; set; }

        /// <summary>
        /// This event is never raised here: PerformClick raises only the item's own ItemClick. In
        /// DevExpress a BarManager raises ItemClick when any of its items is clicked.
        /// </summary>
        public event ItemClickEventHandler ItemClick;

        public static void SetShowGlyphsInPopupMenus(DependencyObject element, bool value) => element.SetValue(ShowGlyphsInPopupMenusProperty, value);

        public static void SetDXContextMenu(UIElement element, PopupMenu menu) => element.SetValue(DXContextMenuProperty, menu);
        public static PopupMenu GetDXContextMenu(UIElement element) => (PopupMenu)element.GetValue(DXContextMenuProperty);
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
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public bool IsOpen { get; set; }
        public System.Windows.Controls.Primitives.PlacementMode Placement { get; set; }
        public UIElement PlacementTarget { get; set; }
        /// <summary>
        /// Opening is never raised here: ShowPopup sets IsOpen without it. In DevExpress, Opening
        /// fires before the menu shows, and setting Cancel keeps the menu closed.
        /// </summary>
        public event CancelEventHandler Opening;

        /// <summary>Opens the menu for the element; the stand-in only records that it is open.</summary>
        public void ShowPopup(UIElement placementTarget)
        {
            PlacementTarget = placementTarget;
            IsOpen = true;
        }

        public void ClosePopup() => IsOpen = false;
    }

    public class BarContainerControl : ContentControl
    {
        public Orientation Orientation { get; set; }
    }

    public class BarItemMenuHeader : BarItem
    {
        public bool ShowContentHeader { get; set; } = true;
        public BarItemCollection Items { get; } = new BarItemCollection();
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public delegate void BarMergeEventHandler(object sender, BarMergeEventArgs e);

    public class BarMergeEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }
}
