/*
 * Builds and manages one dockable navigator panel, held in the static NavPanel, with a search box
 * above a navigation bar whose groups each hold a tree view. Restore creates the panel from values
 * under the current user's registry key, fills its groups through the hosting environment and
 * docks it; SaveSettings writes width, dock state, active group and per-group visibility back, and
 * Close undocks the panel and clears NavPanel. Non-blank search text swaps the navigation pane
 * view for an explorer bar view and filters every group's tree, hiding groups with no match; blank
 * text restores the pane view. CollectNodesState and LoadNavigatorNodes turn tree node expansion
 * into a comma-separated string and reapply it.
 */
using QuataVik.SME.Core.UI.Constants;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Layout.Core;
using DevExpress.Xpf.NavBar;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace QuataVik.SME.Core.UI.Navigation;

public class NavigatorPanel : LayoutPanel
{
    /// <summary>
    /// The single live panel; null before the first Restore or after Close, and the static members
    /// all work through it.
    /// </summary>
    static public NavigatorPanel? NavPanel { get; set; }
    private readonly NavBarControl _navBarControl;
    private readonly NavigationPaneView _navPanelView;
    private readonly ExplorerBarView _explorerBarView;
    /// <summary>
    /// Flipped by each group header click; any other click in the view resets it, so the next
    /// header click expands.
    /// </summary>
    private bool _isExpandedAll;
    /// <summary>
    /// Dock state letters: H is saved when the panel is auto-hidden, C when it has no parent or no
    /// panel exists, A otherwise. The first characters of C and E also mark collapsed and expanded
    /// nodes in the node-state string.
    /// </summary>
    private const string _stateH = "H";
    private const string _stateC = "C";
    private const string _stateA = "A";
    private const string _stateE = "E";
    public NavBarControl NavBarControl => _navBarControl;
    /// <summary>
    /// Without a registry key a panel is always built with defaults. With a key, when
    /// considerPanelState is true and the stored state is C, nothing is built and NavPanel keeps
    /// its previous value; for example stored C with considerPanelState false still builds the
    /// panel.
    /// </summary>
    public static void Restore(bool considerPanelState)
    {
        using RegistryKey? rk = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey);
        if (rk == null)
        {
            NavPanel = new NavigatorPanel();
            NavPanel.RestoreSettings(rk);
            return;
        }
        // A missing NavPanelState reads as "0", which never equals C, so the panel is built.
        if (!considerPanelState ||  System.Convert.ToString(rk.GetValue("NavPanelState", "0")) != _stateC)
        {
            NavPanel = new NavigatorPanel();
            NavPanel.RestoreSettings(rk);
        }
    }
    public static void Close()
    {
            if (NavPanel is not null)
            {
                Settings.HostingEnvironment.LayoutManager.DockController.Close(NavPanel);
                NavPanel = null;
            }
    }
    /// <summary>
    /// When no panel exists, C is recorded, so a later Restore(true) leaves the navigator closed.
    /// </summary>
    public static void SaveSettings()
    {
        using RegistryKey rk = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey);
            if (NavPanel is not null)
            {
                NavPanel.SaveSettings(rk);
                return;
            }
            rk.SetValue("NavPanelState", _stateC);
    } 
    /// <summary>
    /// Cleared at the end of every RestoreSettings; while it is still true, a stored C state keeps
    /// a parentless panel undocked.
    /// </summary>
    public static bool FirstCall { get; set; } = true;
    private NavigatorPanel()
    {
        // Provisional width; RestoreSettings replaces it with the saved width or 300.
        ItemWidth = new System.Windows.GridLength(220);
        Caption = Common.Resources.Explorer;
        KeyDown += new SafeEventHandler<KeyEventArgs>(NavigatorPanel_KeyDown).Handler;
        Grid grid = new();
        // Row 0 sizes to the search box, and row 1 gives the navigation bar all remaining height.
        grid.RowDefinitions.Add(new() { Height = GridLength.Auto });
        grid.RowDefinitions.Add(new() { Height = new GridLength(1, GridUnitType.Star) });
        // With delayed posting, EditValueChanged fires 500 ms after typing pauses, so filtering
        // runs once per pause rather than on every keystroke.
        _searchBox = new ButtonEdit
        {
            Margin = new Thickness(5),
            NullText = Common.Resources.Find,
            EditMode = EditMode.InplaceInactive,
            EditValuePostDelay = 500,
            EditValuePostMode = PostMode.Delayed,
            AllowDefaultButton = false
        };
        // The left search glyph is disabled and serves only as decoration.
        _searchBox.Buttons.Add(new ButtonInfo { GlyphKind = GlyphKind.Search, IsLeft = true, IsEnabled = false });
        // The clear button starts disabled and is enabled only while the text is non-blank;
        // emptying the text raises EditValueChanged, which undoes the search.
        ButtonInfo clearButtonInfo = new ButtonInfo { GlyphKind = GlyphKind.Cancel, IsLeft = false, IsEnabled = false };
        clearButtonInfo.Click += (s, e) => _searchBox.Text = "";
        _searchBox.Buttons.Add(clearButtonInfo);
        _searchBox.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(SearchBox_EditValueChanged).Handler;
        _searchBox.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(SearchBox_KeyDown).Handler;
        Grid.SetRow(_searchBox, 0);
        grid.Children.Add(_searchBox);
        _navBarControl = new NavBarControl
        {
            Margin = new Thickness(0),
            UseLayoutRounding = true
        };
        // At most four group headers are shown at first, with the rest in the overflow area;
        // RestoreSettings later applies the saved count.
        _navPanelView = new()
        {
        MaxVisibleGroupCount = 4,
        IsExpandButtonVisible = false,
        OverflowGroupTemplate = (DataTemplate)Settings.GenericResources["OverFlowGroupHeaderButtonTemplate"]
         };
        _navPanelView.Click += new SafeEventHandler<RoutedEventArgs>(NavPanelView_Click).Handler;
        // Used only while search text is non-blank, so all matching groups can be expanded at
        // once.
        _explorerBarView = new() { Orientation = Orientation.Vertical};
        _navPanelView.NavPaneExpandedChanging += new SafeEventHandler<NavPaneExpandedChangingEventArgs>(PreventCollapsing).Handler;
        _navBarControl.View = _navPanelView;
        _navPanelView.ActiveGroupChanged += new SafeEventHandler<NavBarActiveGroupChangedEventArgs>(NavPanelView_ActiveGroupChanged).Handler;
        Grid.SetRow(_navBarControl, 1);
        grid.Children.Add(_navBarControl);
        Content = grid;
        // Position is fixed and set only by RestoreSettings docking.
        AllowFloat = false;
        AllowMove = false;
    }
    /// <summary>
    /// A group header click toggles between expanding and collapsing every node of the active
    /// group's tree. This expects that content to be a TreeViewControl and NavPanel to be this
    /// instance.
    /// </summary>
    private void NavPanelView_Click(object sender, RoutedEventArgs e)
    {
        if (e.OriginalSource is NavBarGroupHeader)
        {
            if (_isExpandedAll)
            {
                TreeViewControl treeView = (TreeViewControl)NavPanel.NavBarControl.ActiveGroup.Content;
                treeView.CollapseAllNodes();
                _isExpandedAll = false;
            }
            else
            {
                TreeViewControl treeView = (TreeViewControl)NavPanel.NavBarControl.ActiveGroup.Content;
                treeView.ExpandAllNodes();
                _isExpandedAll = true;
            }
        }else _isExpandedAll = false;
    }

    private readonly ButtonEdit _searchBox;

    #region search input
    
    /// <summary>
    /// Down arrow moves focus to the first visible node of the active group's tree. The work is
    /// queued at Input priority so it runs after the current key has been processed.
    /// </summary>
    private void SearchBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        if (e.Key == Key.Down)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                TreeViewControl tree = (TreeViewControl)_navBarControl.ActiveGroup.Content;
                if (tree.VisibleNodeCount > 0)
                {
                    tree.CurrentItem = tree.VisibleItems[0];
                    tree.Focus();
                }
            }), System.Windows.Threading.DispatcherPriority.Input);
        }
    }

    /// <summary>
    /// Focus moves to the newly active group's tree, queued so it runs after the group switch
    /// completes.
    /// </summary>
    private void NavPanelView_ActiveGroupChanged(object sender, NavBarActiveGroupChangedEventArgs e)
    {
        Dispatcher.BeginInvoke(new Action(() =>
        {
            if (e?.Group?.Content is TreeViewControl tree)
            {
                tree.Focus();
            }
        }), System.Windows.Threading.DispatcherPriority.Input);
    }
    private void NavigatorPanel_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        if (HotKeys.WithModifier.Control_F.Matches((object)this, e))
        {
            _searchBox.Focus();
        }
    }
    /// <summary>
    /// For blank text, all groups are unhidden and unfiltered before the pane view returns;
    /// otherwise the explorer view is set once and the search is applied.
    /// </summary>
    private void SearchBox_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {

        if (string.IsNullOrWhiteSpace(_searchBox.Text))
        {
            // The clear button is the only right-aligned button added, so First() finds it.
            _searchBox.RightButtons.First().IsEnabled = false;
            VisibleGroups();
            _navBarControl.View = _navPanelView;
        }
        else
        {
            _searchBox.RightButtons.First().IsEnabled = true;
            if (_navBarControl.View is not ExplorerBarView)
            {
                _navBarControl.View = _explorerBarView;
            }
            ApplyGlobalSearch(_searchBox.Text);
        }
    }
    /// <summary>
    /// Each group is made visible, its tree is filtered and its selection cleared, then the group
    /// is expanded on a match or hidden otherwise. For example, if only one of three groups has a
    /// match, that group also becomes active.
    /// </summary>
    private void ApplyGlobalSearch(string search)
    {
        foreach (NavBarGroup group in _navBarControl.Groups)
        {
            group.IsVisible = true;
            bool hasResult = false;
            if (group.Content is TreeViewControl tree)
            {
                tree.SearchString = search;
                tree.SelectedItem = null;
                hasResult = HasVisibleNodes(tree);
            }
            group.IsExpanded = hasResult;
            if (!hasResult)
            {
                group.IsVisible = false;
            }
        }
        if (_navBarControl.Groups.Count(p => p.ActualIsVisible) == 1)
        {
            _navBarControl.ActiveGroup = _navBarControl.Groups.First(p => p.ActualIsVisible);
        }
    }

    /// <summary>
    /// Clears every tree's filter and shows every group, including any hidden by ApplyGlobalSearch.
    /// </summary>
    private void VisibleGroups()
    {
        foreach (NavBarGroup group in _navBarControl.Groups)
        {
            group.IsVisible = true;
            if (group.Content is TreeViewControl tree)
            {
                tree.SearchString = "";
            }
        }
    }

    /// <summary>
    /// Checks only the top-level nodes and stops at the first one that is visible or has a visible
    /// descendant.
    /// </summary>
    private static bool HasVisibleNodes(TreeViewControl tree)
    {
        foreach (TreeListNode node in tree.Nodes)
        {
            if (NodeIsVisible(node))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A node counts as visible if it passes the filter or any descendant does. For example, a
    /// filtered parent whose filtered child has a matching grandchild returns true through the
    /// recursive call on that child.
    /// </summary>
    private static bool NodeIsVisible(TreeListNode node)
    {
        if (!node.IsFiltered)
        {
            return true;
        }
        foreach (TreeListNode subnode in node.Nodes)
        {
            if (!subnode.IsFiltered)
            {
                return true;
            }
            else if (subnode.HasChildren && NodeIsVisible(subnode))
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Width is saved only when absolute: the pane view's width while auto-hidden, otherwise the
    /// host navigator group's width. SetValue stores a double as text, which RestoreSettings parses
    /// back.
    /// </summary>
    private void SaveSettings(RegistryKey rk)
    {
        if (rk is not null)
        {
            if (ItemWidth.IsAbsolute)
            {
                if (IsAutoHidden)
                {
                    rk.SetValue("NavPanelWidth", _navPanelView.ActualWidth);
                }
                else
                {
                    rk.SetValue("NavPanelWidth", Settings.HostingEnvironment.NavigatorGroup.ActualWidth);
                }
            }
            // Auto-hidden is checked first, so an auto-hidden panel is saved as H regardless of
            // its parent.
            if (IsAutoHidden)
            {
                rk.SetValue("NavPanelState", _stateH);
            }
            else if (Parent is null)
            {
                rk.SetValue("NavPanelState", _stateC);
            }
            else
            {
                rk.SetValue("NavPanelState", _stateA);
            }
            if (_navBarControl.ActiveGroup is not null)
            {
                rk.SetValue("NavPanelCurrent", _navBarControl.ActiveGroup.Name);
            }
            // Saved as an integer and read back with an int cast.
            rk.SetValue("VisibleGroupCount", _navPanelView.MaxVisibleGroupCount);
            foreach (NavBarGroup item in _navBarControl.Groups)
            {
                // Each group's visibility is stored under its name as "1" or "0".
                rk.SetValue(item.Name, item.ActualIsVisible ? "1" : "0");
            }
        }
    }
    /// <summary>
    /// A null key gives defaults: width 0, which becomes 300, state A and four visible groups.
    /// After reading, groups are filled from the access manager, the saved active group is chosen
    /// and the panel is docked by state.
    /// </summary>
    private void RestoreSettings(RegistryKey? rk)
    {
        double w;
        string state;
        string currentGroupName = "";
        NavBarGroup? currentGroup = null;
        int visibleGroupCount;
        if (rk == null)
        {
            w = 0;
            state = _stateA;
            visibleGroupCount = 4;
            foreach (NavBarGroup item in _navBarControl.Groups)
            {
                item.IsVisible = true;
            }
        }
        else
        {
            // A missing or unparseable width becomes 0 and then the 300 fallback.
            if (!double.TryParse((string?)rk.GetValue("NavPanelWidth", "0"), out w))
            {
                w = 0;
            }
            visibleGroupCount = (int)rk.GetValue("VisibleGroupCount", 4);
            state = System.Convert.ToString(rk.GetValue("NavPanelState", "0"));
            currentGroupName = (string?)rk.GetValue("NavPanelCurrent", "");
            foreach (NavBarGroup item in _navBarControl.Groups)
            {
                // Groups with no stored value default to "1", meaning visible.
                string v = System.Convert.ToString(rk.GetValue(item.Name, "1"));
                item.IsVisible = v == "1";
            }
        }

        _navBarControl.BorderBrush = System.Windows.Media.Brushes.Transparent;
        _navBarControl.Margin = new Thickness(5, 0, 0, 0);

        if (w == 0)
        {
            w = 300;
        }
        ItemWidth = new GridLength(w);

        // Loads the groups the user may access; the active group lookup below depends on this.
        Settings.HostingEnvironment.NavigationBarsController.Fill(_navBarControl, Settings.HostingEnvironment.UserAccessManager);
        _navPanelView.MaxVisibleGroupCount = visibleGroupCount;

        foreach (NavBarGroup item in _navBarControl.Groups)
        {
            if (item.Name == currentGroupName)
            {
                currentGroup = item;
                break;
            }
        }
        // The first group is the fallback when the saved name no longer matches. If the user can
        // see no groups, this throws before any docking or activation.
        if (currentGroup is null)
        {
            if (_navBarControl.Groups.Count > 0)
            {
                currentGroup = _navBarControl.Groups[0];
            }
            else
            {
                throw new ASException(Common.Resources.DontExistUserViewAccess);
            }
        }

        Visibility = System.Windows.Visibility.Visible;
        // Docking happens only for a parentless panel, and not on the first call when the stored
        // state is C. A docked recents panel takes precedence; otherwise H docks to the left
        // auto-hide area, and anything else puts the panel first in the navigator group and copies
        // its width.
        if (Parent == null)
        {
            if (state != _stateC || !FirstCall)
            {
                if (Settings.HostingEnvironment.RecentsPanel is not null && Settings.HostingEnvironment.RecentsPanel.Parent != null)
                {
                    // NavPanel is this instance here, because Restore assigns it before calling
                    // RestoreSettings.
                    Settings.HostingEnvironment.LayoutManager.DockController.Dock(NavPanel, Settings.HostingEnvironment.RecentsPanel, DockType.Fill);
                }
                else
            if (state == _stateH)
                {
                    Settings.HostingEnvironment.LayoutManager.DockController.Dock(this, Settings.HostingEnvironment.AutoHideLeft, DockType.Left);
                }
                else
                {
                    Settings.HostingEnvironment.NavigatorGroup.Items.Insert(0, this);
                    Settings.HostingEnvironment.NavigatorGroup.ItemWidth = ItemWidth;
                }
            }
        }
        FirstCall = false;
        Settings.HostingEnvironment.LayoutManager.Activate(this);
        _navBarControl.ActiveGroup = currentGroup;
        currentGroup.Focus();
    }
    /// <summary>
    /// Cancels only collapse requests, so the pane stays expanded.
    /// </summary>
    private void PreventCollapsing(object sender, NavPaneExpandedChangingEventArgs e)
    {
        if (!e.IsExpanded)
        {
            e.Cancel = true;
        }
    }
    /// <summary>
    /// Walks each group's root nodes depth-first and records only nodes with children, each as E or
    /// C followed by its Command. For example, an expanded root 12 with a collapsed child 15 that
    /// has children gives "E12,C15". Returns an empty string when no panel exists.
    /// </summary>
    public static string CollectNodesState()
    {
        if (NavPanel == null)
            return "";
        StringBuilder sb = new StringBuilder();
        bool first = true;
        foreach (NavBarGroup item in NavPanel.NavBarControl.Groups)
        {
            // Each group's ItemsSource must be a List of AsNavigationTreeNode.
            foreach (AsNavigationTreeNode node in ((TreeViewControl)item.Content).ItemsSource as List<AsNavigationTreeNode>)
            {
                if (node.ChildrenList.Count > 0)
                {
                    // The flag prevents a leading comma; child entries always take a comma because
                    // their parent was written before them.
                    if (first)
                        first = false;
                    else
                        sb.Append(',');
                    if (node.IsExpanded)
                        sb.Append(_stateE[0]);
                    else
                        sb.Append(_stateC[0]);
                    sb.Append(node.Command);
                    CollectChildsNodesState(node, sb);
                }
            }
        }
        return sb.ToString();
    }
    static private void CollectChildsNodesState(AsNavigationTreeNode root, StringBuilder sb)
    {
        foreach (AsNavigationTreeNode node in root.ChildrenList)
        {
            if (node.ChildrenList.Count > 0)
            {
                sb.Append(',');
                if (node.IsExpanded)
                    sb.Append(_stateE[0]);
                else
                    sb.Append(_stateC[0]);
                sb.Append(node.Command);
                CollectChildsNodesState(node, sb);
            }
        }
    }
    /// <summary>
    /// Reads the saved node-state string, maps each command to its expanded flag, then sets
    /// expansion and fonts on each group's tree. Blank state leaves the trees unchanged.
    /// </summary>
    static public void LoadNavigatorNodes()
    {
        string state = Common.Parameters.ParametersExtensions.NavigatorState(Settings.ParametersService);
        if (string.IsNullOrWhiteSpace(state))
            return;
        string[] nodes = state.Split(',');
        Dictionary<short, bool> statedNodes = new();
        for (int i = 0; i <= nodes.Length - 1; i++)
        {
            // Entries whose command part is blank are skipped. A non-numeric part or one outside
            // the short range makes Convert.ToInt16 throw.
            if (!string.IsNullOrWhiteSpace(Common.Extensions.StringExtensions.Mid(nodes[i], 2)))
            {
                short command = Convert.ToInt16(Common.Extensions.StringExtensions.Mid(nodes[i], 2));
                bool IsExpanded = Common.Extensions.StringExtensions.Mid(nodes[i], 1, 1) == _stateE;
                // TryAdd keeps the first occurrence when a command appears more than once.
                statedNodes.TryAdd(command, IsExpanded);
            }
        }
        foreach (NavBarGroup item in NavPanel.NavBarControl.Groups)
        {
            TreeViewControl tree = (TreeViewControl)item.Content;
            tree.FontFamily = Settings.FontFamily;
            tree.FontSize = Settings.GetFontSize(false);
            // The bound is re-read on every pass, so if expanding a node raises the visible count,
            // its newly shown children are visited too.
            for (int i = 0; i < tree.VisibleNodeCount; i++)
            {
                int rowHandle = tree.GetRowHandleByVisibleIndex(i);
                AsNavigationTreeNode node = (AsNavigationTreeNode)tree.GetRow(rowHandle);
                TreeListNode rawNode = tree.GetNodeByVisibleIndex(i);
                if (statedNodes.TryGetValue(node.Command, out bool IsExpanded))
                {
                    // The data object and the tree's own node are both set, so the model and the
                    // view agree.
                    node.IsExpanded = IsExpanded;
                    rawNode.IsExpanded = IsExpanded;
                }
            }
        }
    }
}
