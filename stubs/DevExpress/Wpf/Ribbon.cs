// Stand-in for DevExpress.Xpf.Ribbon (not served): ribbon, its categories, pages and groups, and the
// ribbon status bar that the project's XAML names. Nothing is drawn.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Ribbon
{
    /// <summary>
    /// The ribbon types only hold what is set on them. Nothing is drawn, no ribbons are merged, and
    /// the popup-menu event is never raised.
    /// </summary>
    public enum RibbonStyle { Office2007, Office2010, Office2019 }

    public enum RibbonQuickAccessToolbarShowMode { Default, ShowAbove, ShowBelow, AboveRibbon, BelowRibbon, Hide }

    public enum SelectedPageOnMerging { ParentSelectedPage }

    public enum RibbonMergeType { Add, MergeItems, Name, Repeated }

    public delegate void RibbonPopupMenuShowingEventHandler(object sender, RibbonPopupMenuShowingEventArgs e);

    [ContentProperty(nameof(Categories))]
    public class RibbonControl : Control
    {
        /// <summary>
        /// Nothing in this stub adds to this list, so IsMergedChild always gives false. The
        /// library's RibbonControl reports ribbons that were merged into it.
        /// </summary>
        private readonly List<RibbonControl> _mergedChildren = new List<RibbonControl>();

        public ObservableCollection<RibbonPageCategoryBase> Categories { get; } = new ObservableCollection<RibbonPageCategoryBase>();
        public IList<RibbonPageCategoryBase> ActualCategories => Categories;
        public bool ShowApplicationButton { get; set; } = true;
        public BarItemLinkCollection ToolbarItemLinks { get; } = new BarItemLinkCollection();
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public BarItemCollection PageHeaderItems { get; } = new BarItemCollection();
        public bool AllowCustomization { get; set; } = true;
        public bool AllowKeyTips { get; set; } = true;
        public bool AllowSimplifiedRibbon { get; set; }
        public bool IsSimplified { get; set; }
        public bool IsMinimized { get; set; }
        public object ApplicationButtonSmallIcon { get; set; }
        public string ApplicationButtonText { get; set; }
        public object ApplicationMenu { get; set; }
        public RibbonStyle RibbonStyle { get; set; }
        public RibbonQuickAccessToolbarShowMode ToolbarShowMode { get; set; }
        public RibbonPage SelectedPage { get; set; }
        public SelectedPageOnMerging SelectedPageOnMerging { get; set; }

        /// <summary>
        /// This stub never raises this event. The library raises it before a ribbon popup menu
        /// opens.
        /// </summary>
        public event RibbonPopupMenuShowingEventHandler RibbonPopupMenuShowing;
        public bool IsMergedChild(RibbonControl child) => _mergedChildren.Contains(child);
    }

    [ContentProperty(nameof(Pages))]
    public abstract class RibbonPageCategoryBase : FrameworkContentElement
    {
        public ObservableCollection<RibbonPage> Pages { get; } = new ObservableCollection<RibbonPage>();
    }

    public class RibbonDefaultPageCategory : RibbonPageCategoryBase { }

    public class RibbonPageCategory : RibbonPageCategoryBase
    {
        public System.Windows.Media.Color Color { get; set; }
    }

    [ContentProperty(nameof(Groups))]
    public class RibbonPage : FrameworkContentElement
    {
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register(nameof(IsVisible), typeof(bool), typeof(RibbonPage), new FrameworkPropertyMetadata(true));

        public object Caption { get; set; }
        public DataTemplate CaptionTemplate { get; set; }
        public bool IsSelected { get; set; }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public int MergeOrder { get; set; }
        public RibbonMergeType MergeType { get; set; }
        public ObservableCollection<RibbonPageGroup> Groups { get; } = new ObservableCollection<RibbonPageGroup>();
    }

    [ContentProperty(nameof(Items))]
    public class RibbonPageGroup : FrameworkContentElement
    {
        public object Caption { get; set; }
        public System.Windows.Media.ImageSource Glyph { get; set; }
        public bool IsVisible { get; set; } = true;
        public RibbonMergeType MergeType { get; set; }
        public bool AllowCollapse { get; set; } = true;
        public BarItemCollection Items { get; } = new BarItemCollection();
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonStatusBarControl : Control
    {
        public BarItemCollection LeftItems { get; } = new BarItemCollection();
        public BarItemCollection RightItems { get; } = new BarItemCollection();
        public BarItemLinkCollection LeftItemLinks { get; } = new BarItemLinkCollection();
        public BarItemLinkCollection RightItemLinks { get; } = new BarItemLinkCollection();
        public bool IsSizeGripVisible { get; set; } = true;
    }

    public class RibbonPopupMenuShowingEventArgs : RoutedEventArgs
    {
        public PopupMenu Menu { get; }
        public BarItemLinkBase Link { get; }
        public bool Cancel { get; set; }
    }

    public class ApplicationMenu : PopupMenu
    {
        public double RightPaneWidth { get; set; }
    }
}
