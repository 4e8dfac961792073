// Stand-in for DevExpress.Xpf.Ribbon (not served): ribbon, its categories, pages and groups, and the
// ribbon status bar that the project's XAML names. Nothing is drawn.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Ribbon
{
    [ContentProperty(nameof(Categories))]
    public class RibbonControl : Control
    {
        public ObservableCollection<RibbonPageCategoryBase> Categories { get; } = new ObservableCollection<RibbonPageCategoryBase>();
        public bool ShowApplicationButton { get; set; } = true;
    }

    [ContentProperty(nameof(Pages))]
    public abstract class RibbonPageCategoryBase : FrameworkContentElement
    {
        public ObservableCollection<RibbonPage> Pages { get; } = new ObservableCollection<RibbonPage>();
    }

    public class RibbonDefaultPageCategory : RibbonPageCategoryBase { }

    [ContentProperty(nameof(Groups))]
    public class RibbonPage : FrameworkContentElement
    {
        public object Caption { get; set; }
        public ObservableCollection<RibbonPageGroup> Groups { get; } = new ObservableCollection<RibbonPageGroup>();
    }

    [ContentProperty(nameof(Items))]
    public class RibbonPageGroup : FrameworkContentElement
    {
        public object Caption { get; set; }
        public BarItemCollection Items { get; } = new BarItemCollection();
    }

    public class RibbonStatusBarControl : Control
    {
        public BarItemCollection LeftItems { get; } = new BarItemCollection();
        public BarItemCollection RightItems { get; } = new BarItemCollection();
    }
}
