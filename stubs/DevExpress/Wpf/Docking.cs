// Stand-in for DevExpress.Xpf.Docking (not served): dock layout manager, layout groups, layout and
// document panels that the project names. Panels are headered content controls kept in their
// groups; the controller moves, activates and closes them; nothing floats or is drawn.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Docking
{
    using DevExpress.Xpf.Docking.Base;
    using DevExpress.Xpf.Layout.Core;

    public enum ClosingBehavior { Default, ImmediatelyRemove }

    public enum MDIMergeStyle { Default, Always }

    public enum FloatingMode { Window, Desktop }

    public enum DockingViewStyle { Default, Light, VS2010 }

    public enum CaptionAlignMode { Default }

    public enum ClosePageButtonShowMode { Default, InAllTabPageHeaders }

    public enum MDIStyle { Default, Tabbed }

    public enum TabHeaderLayoutType { Default, Stretch, SingleLine }

    /// <summary>Docks, activates and closes the manager's items; the stand-in moves items between
    /// groups and keeps the active one, with no floating or drawing.</summary>
    public class DockController
    {
        private readonly DockLayoutManager _manager;
        internal DockController(DockLayoutManager manager) => _manager = manager;

        public void Dock(BaseLayoutItem item) => _manager.LayoutRoot?.Add(item);

        /// <summary>
        /// The DockType argument is ignored in this stub: the item leaves its group and is appended
        /// to the target when that is a group, or else to the root. DevExpress instead places it
        /// beside or inside the target, on the side that the type names.
        /// </summary>
        public void Dock(BaseLayoutItem item, BaseLayoutItem target, DockType type)
        {
            item.Parent?.Items.Remove(item);
            if (target is LayoutGroup group) group.Add(item); else _manager.LayoutRoot?.Add(item);
        }

        public void Activate(BaseLayoutItem item) => _manager.Activate(item);

        /// <summary>Hides the item in place (no auto-hide bar is drawn); Restore shows it again.</summary>
        public bool Hide(BaseLayoutItem item) { item.Visibility = Visibility.Collapsed; return true; }
        public bool Restore(BaseLayoutItem item) { item.Visibility = Visibility.Visible; return true; }

        /// <summary>
        /// This stub removes the item from the first group that holds it. It raises neither
        /// DockItemClosing nor DockItemClosed, and it does not look at AllowClose or
        /// ClosingBehavior. DevExpress raises both events and lets a DockItemClosing handler cancel
        /// the close.
        /// </summary>
        public bool Close(BaseLayoutItem item)
        {
            foreach (var group in _manager.GetItems().OfType<LayoutGroup>().Append(_manager.LayoutRoot).Where(g => g != null))
            {
                if (group.Items.Remove(item)) return true;
            }
            return false;
        }
    }

    [ContentProperty(nameof(LayoutRoot))]
    public class DockLayoutManager : Control
    {
        public DockLayoutManager() => DockController = new DockController(this);

        public LayoutGroup LayoutRoot { get; set; }
        public BaseLayoutItem ActiveItem { get; private set; }
        public DockController DockController { get; }
        public ObservableCollection<AutoHideGroup> AutoHideGroups { get; } = new ObservableCollection<AutoHideGroup>();
        public ObservableCollection<FloatGroup> FloatGroups { get; } = new ObservableCollection<FloatGroup>();
        public ClosingBehavior ClosingBehavior { get; set; }
        public FloatingMode FloatingMode { get; set; }
        public MDIMergeStyle MDIMergeStyle { get; set; }
        public DockingViewStyle ViewStyle { get; set; }

        public event DockItemActivatedEventHandler DockItemActivated;
        public event DockItemCancelEventHandler DockItemActivating;
        public event DockItemClosedEventHandler DockItemClosed;
        public event DockItemCancelEventHandler DockItemClosing;
        public event DockItemEventHandler DockItemHidden;
        public event DevExpress.Xpf.Bars.BarMergeEventHandler UnMerge;
        public event EventHandler<ShowingMenuEventArgs> ShowingMenu;

        /// <summary>Every item under the root and the auto-hide and float groups.</summary>
        public BaseLayoutItem[] GetItems()
        {
            static IEnumerable<BaseLayoutItem> All(BaseLayoutItem item) =>
                new[] { item }.Concat(item is LayoutGroup g ? g.Items.SelectMany(All) : Enumerable.Empty<BaseLayoutItem>());
            var roots = new BaseLayoutItem[] { LayoutRoot }.Concat(AutoHideGroups).Concat(FloatGroups).Where(r => r != null);
            return roots.SelectMany(All).ToArray();
        }

        /// <summary>
        /// This stub raises only DockItemActivated and does not check AllowActivate. DevExpress
        /// first raises DockItemActivating, whose handlers may cancel the activation.
        /// </summary>
        public void Activate(BaseLayoutItem item)
        {
            var old = ActiveItem;
            if (old != null) old.IsActive = false;
            ActiveItem = item;
            if (item != null) item.IsActive = true;
            DockItemActivated?.Invoke(this, new DockItemActivatedEventArgs(item, old));
        }
    }

    public abstract class BaseLayoutItem : HeaderedContentControl
    {
        /// <summary>The group that holds the item.</summary>
        public new LayoutGroup Parent { get; internal set; }
        public object Caption { get => Header; set => Header = value; }
        public System.Windows.Media.ImageSource CaptionImage { get; set; }
        public bool AllowRestore { get; set; } = true;
        public DataTemplate CaptionTemplate { get => HeaderTemplate; set => HeaderTemplate = value; }
        public bool AllowActivate { get; set; } = true;
        public bool AllowClose { get; set; } = true;
        public bool AllowContextMenu { get; set; } = true;
        public bool AllowDock { get; set; } = true;
        public bool AllowDockToDocumentGroup { get; set; } = true;
        public bool AllowDrag { get; set; } = true;
        public bool AllowFloat { get; set; } = true;
        public bool AllowHide { get; set; } = true;
        public bool AllowMaximize { get; set; } = true;
        public bool AllowMinimize { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSizing { get; set; } = true;
        public ClosingBehavior ClosingBehavior { get; set; }
        public bool FloatOnDoubleClick { get; set; } = true;
        public bool IsActive { get; set; }
        /// <summary>
        /// Hide in this stub collapses the item where it stands instead of moving it into an
        /// AutoHideGroup, so IsAutoHidden stays false after it. In DevExpress, hiding moves the
        /// item into an auto-hide group.
        /// </summary>
        public bool IsAutoHidden => Parent is AutoHideGroup;
        public bool IsFloating => Parent is FloatGroup;
        public GridLength ItemHeight { get; set; } = new GridLength(1, GridUnitType.Star);
        public GridLength ItemWidth { get; set; } = new GridLength(1, GridUnitType.Star);
        public bool ShowBorder { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool ShowCaptionImage { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowExpandButton { get; set; } = true;
    }

    /// <summary>A group of items; an item added here gets the group as its parent.</summary>
    [ContentProperty(nameof(Items))]
    public class LayoutGroup : BaseLayoutItem
    {
        private BaseLayoutItem _selectedItem;

        public LayoutGroup() => Items.CollectionChanged += (_, e) =>
        {
            foreach (BaseLayoutItem item in e.OldItems ?? Array.Empty<BaseLayoutItem>()) item.Parent = null;
            foreach (BaseLayoutItem item in e.NewItems ?? Array.Empty<BaseLayoutItem>()) item.Parent = this;
        };

        public Orientation Orientation { get; set; }
        public ObservableCollection<BaseLayoutItem> Items { get; } = new ObservableCollection<BaseLayoutItem>();
        public bool DestroyOnClosingChildren { get; set; } = true;
        public CaptionAlignMode CaptionAlignMode { get; set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public MDIStyle MDIStyle { get; set; }
        public bool ShowTabForSinglePage { get; set; } = true;
        public TabHeaderLayoutType TabHeaderLayoutType { get; set; }

        public BaseLayoutItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (ReferenceEquals(_selectedItem, value)) return;
                var old = _selectedItem;
                _selectedItem = value;
                SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(value, old));
            }
        }

        public event SelectedItemChangedEventHandler SelectedItemChanged;

        public void Add(BaseLayoutItem item) => Items.Add(item);
        public void Insert(int index, BaseLayoutItem item) => Items.Insert(index, item);
    }

    public class LayoutPanel : BaseLayoutItem { }

    public class DocumentPanel : LayoutPanel { }

    public class AutoHideGroup : LayoutGroup
    {
        public Dock DockType { get; set; }
    }

    public class DocumentGroup : LayoutGroup { }

    public class TabbedGroup : LayoutGroup { }

    public class FloatGroup : LayoutGroup { }
}

namespace DevExpress.Xpf.Docking.Base
{
    public class ItemEventArgs : RoutedEventArgs
    {
        public ItemEventArgs(BaseLayoutItem item) => Item = item;
        public BaseLayoutItem Item { get; }
    }

    public class ItemCancelEventArgs : ItemEventArgs
    {
        public ItemCancelEventArgs(BaseLayoutItem item) : base(item) { }
        public bool Cancel { get; set; }
    }

    public class DockItemActivatedEventArgs : ItemEventArgs
    {
        public DockItemActivatedEventArgs(BaseLayoutItem item, BaseLayoutItem oldItem) : base(item) => OldItem = oldItem;
        public BaseLayoutItem OldItem { get; }
    }

    public class DockItemClosedEventArgs : ItemEventArgs
    {
        public DockItemClosedEventArgs(BaseLayoutItem item) : base(item) { }
    }

    public delegate void DockItemEventHandler(object sender, ItemEventArgs e);

    public delegate void DockItemCancelEventHandler(object sender, ItemCancelEventArgs e);

    public delegate void DockItemActivatedEventHandler(object sender, DockItemActivatedEventArgs e);

    public delegate void DockItemClosedEventHandler(object sender, DockItemClosedEventArgs e);

    public class SelectedItemChangedEventArgs : RoutedEventArgs
    {
        public SelectedItemChangedEventArgs(BaseLayoutItem item, BaseLayoutItem oldItem) => (Item, OldItem) = (item, oldItem);
        public BaseLayoutItem Item { get; }
        public BaseLayoutItem OldItem { get; }
    }

    public delegate void SelectedItemChangedEventHandler(object sender, SelectedItemChangedEventArgs e);

    public class ShowingMenuEventArgs : RoutedEventArgs
    {
        public DevExpress.Xpf.Bars.PopupMenu Menu { get; }
        public object TargetElement { get; }
        public DevExpress.Xpf.Bars.BarItemCollection ActionList { get; } = new DevExpress.Xpf.Bars.BarItemCollection();
        public bool Cancel { get; set; }
    }
}

namespace DevExpress.Xpf.Layout.Core
{
    public enum DockType { None, Left, Top, Right, Bottom, Fill }
}

namespace DevExpress.Xpf.Docking.VisualElements
{
    /// <summary>The context menu of a dock item.</summary>
    public class ItemContextMenu : DevExpress.Xpf.Bars.PopupMenu { }
}
