// Stand-in for DevExpress.Xpf.NavBar (not served): the navigation bar, its groups and views that
// the project's navigator fills. Groups are a plain collection with an active group; nothing is
// drawn or animated.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.NavBar
{
    public enum DisplaySource { Items, Content }

    public enum ScrollMode { None, Buttons, ScrollBar, Attached }

    public class NavBarGroup : FrameworkContentElement
    {
        public object Header { get; set; }
        public object Content { get; set; }
        public ImageSource ImageSource { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool ActualIsVisible => IsVisible;
        public bool IsExpanded { get; set; } = true;
        public DisplaySource DisplaySource { get; set; }
        public ScrollMode GroupScrollMode { get; set; }
    }

    public class NavBarGroupHeader : ContentControl { }

    public class NavBarGroupCollection : ObservableCollection<NavBarGroup> { }

    public class NavBarActiveGroupChangedEventArgs : RoutedEventArgs
    {
        public NavBarActiveGroupChangedEventArgs(NavBarGroup group) => Group = group;
        public NavBarGroup Group { get; }
    }

    public class NavPaneExpandedChangingEventArgs : RoutedEventArgs
    {
        public bool IsExpanded { get; }
        public bool Cancel { get; set; }
    }

    public abstract class NavBarViewBase : Control
    {
        public event EventHandler<NavBarActiveGroupChangedEventArgs> ActiveGroupChanged;

        internal void OnActiveGroupChanged(NavBarGroup group) => ActiveGroupChanged?.Invoke(this, new NavBarActiveGroupChangedEventArgs(group));
    }

    public class ExplorerBarView : NavBarViewBase
    {
        public Orientation Orientation { get; set; }
    }

    public class NavigationPaneView : NavBarViewBase
    {
        public bool IsExpandButtonVisible { get; set; } = true;
        public int MaxVisibleGroupCount { get; set; } = -1;
        public DataTemplate OverflowGroupTemplate { get; set; }
        public event RoutedEventHandler Click;
        public bool IsOverflowPanelVisible { get; set; } = true;
        /// <summary>
        /// The stub never raises NavPaneExpandedChanging or Click, unlike the DevExpress
        /// NavigationPaneView, which raises NavPaneExpandedChanging when the pane is about to
        /// expand or collapse.
        /// </summary>
        public event EventHandler<NavPaneExpandedChangingEventArgs> NavPaneExpandedChanging;
    }

    /// <summary>Holds the groups; setting ActiveGroup tells the view.</summary>
    public class NavBarControl : Control
    {
        private NavBarGroup _activeGroup;

        public NavBarGroupCollection Groups { get; } = new NavBarGroupCollection();
        public NavBarViewBase View { get; set; }

        public NavBarGroup ActiveGroup
        {
            get => _activeGroup;
            set
            {
                if (ReferenceEquals(_activeGroup, value)) return;
                _activeGroup = value;
                View?.OnActiveGroupChanged(value);
            }
        }
    }
}
