/*
 * Builds and drives the navigator panel: each access-tree group becomes a NavBarGroup holding a
 * TreeViewControl bound to AsNavigationTreeNode items. Double-click, Enter and the context menu
 * all turn a leaf node into a NavigationCommand carrying its subsystem, and ExecuteCommand
 * dispatches that command by id or by the referenced object type to a window, data view or
 * document. Subsystem numbers are stamped on every node by AddSubTree before binding, so later
 * clicks can carry them through. Static helpers find nodes by command, switch groups by header or
 * Ctrl+digit, and push notification flags into the bound nodes.
 */
using QuataVik.SME.Core.UI.DataViews.TreeNodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Core.UI.OtherWindows;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.NavBar;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;
using Keyboard = System.Windows.Input.Keyboard;
using MessageBox = System.Windows.MessageBox;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using DevExpress.Xpf.Core;
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Exchange;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.StandartWindow;

namespace QuataVik.SME.Core.UI.Navigation
{
    /// <summary>
    /// Derived controllers supply the access lookup, the group filling and the access check.
    /// Everything else here is shared event wiring and command dispatch.
    /// </summary>
    public abstract class NavigationBarsControllerBase
    {



        /// <summary>
        /// Result is read through dynamic in ExecuteCommand, so it must expose RefObjectType and
        /// RefObjectId. Null is allowed and makes non-special commands do nothing.
        /// </summary>
        protected abstract object GetUserAccessDefinition(short accessId);

        /// <summary>
        /// Fills the navigator's groups from the program's access tree (NavigatorPanel).
        /// </summary>
        public abstract void Fill(NavBarControl navBar, UserAccessManagerBase userAccessManager);

        /// <summary>
        /// Whether the current user may run the command (favorites and tile commands ask first).
        /// </summary>
        public abstract bool CheckUserAccess(short command);

        public NavigationBarsControllerBase()
        {
        }

        /// <summary>
        /// Entry point for node clicks, Enter and ribbon buttons. The optional cache refresh runs
        /// only on this path; calling the short overload directly skips it.
        /// </summary>
        public void ExecuteCommand(NavigationCommand nc)
        {
            if (Settings.ParametersService.KeepUICacheUpToDate())
            {
                Settings.CacheFunctionsService.RefreshCaches();
            }
            ExecuteCommand(nc.Command, nc.Subsystem);
        }

        /// <summary>
        /// Handles special command ids first, then falls back to the object the access definition
        /// refers to. Any exception, including the permission ASException thrown below, is caught
        /// and passed to Settings.ErrorHandler with true, so callers never see it.
        /// </summary>
        public virtual void ExecuteCommand(short command, short? subsystem = null)
        {
            try
            {
                // Fetched before the special ids are checked, so the lookup also runs for commands
                // that never use it.
                dynamic userAccess = GetUserAccessDefinition(command);

                if (command == UserAccessIdSE.RefreshServiceCaches)
                {
                    if (System.Windows.MessageBox.Show(Common.Resources.RefreshCacheInService,
                            Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // The wait cursor is set only in this branch, but the finally block always
                        // clears it.
                        Mouse.OverrideCursor = Cursors.Wait;
                        Settings.CacheFunctionsService.ReloadServiceCaches();
                    }
                }
                else if (command == UserAccessIdSE.ImportData)
                {
                    // Import opens modeless with Show, while export below blocks with ShowDialog.
                    ImportWindow importWindow = new();
                    importWindow.Show();
                }
                else if (command == UserAccessIdSE.ExportData)
                {
                    ExportWindow exportWindow = new();
                    exportWindow.ShowDialog();
                }
                else if (command == UserAccessIdSE.ImportExtensions)
                {
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    openFileDialog.DefaultExt = ".xml";
                    openFileDialog.Filter = "XML documents (.xml)|*.xml";

                    if (openFileDialog.ShowDialog() == true)
                    {
                        // A fresh Environment is filled by Load, and Store's boolean chooses
                        // between the success message and the error message.
                        var env = new QuataVik.SME.Core.UI.MetaData.Environment();

                        if (ExtensionsProcessor.Load(openFileDialog.FileName, env).Store())
                        {
                            MessageBox.Show(Common.Resources.ExtensionsSuccessfullyImported);
                        }
                        else
                        {
                            MessageBox.Show(String.Format(Common.Resources.ImportCompletedWithErrors, 0, 0));
                        }
                    }
                }
                else if (command == UserAccessIdSE.Databases)
                {
                    // Only admins may open the database list. The exception is caught by this
                    // method's own catch and reported via ErrorHandler with code 20008.
                    if (!Settings.LoginService.IsAdmin)
                    {
                        throw new ASException(
                            String.Format(Common.Resources.DontHavePermissionToExecuteData, Common.Resources.Databases), 20008);
                    }

                    var databases = new DataViews.Databases();
                    databases.Show(false, false, null, true);
                }
                else if (command == UserAccessIdSE.DebugChangeDBVersion)
                {
                    // Only constructed here; nothing further is called on the instance in this
                    // method.
                    new ChangeVersionsWindow();
                }
                else if (command == UserAccessIdSE.DebugExpPrintSubstitutions)
                {
                    new ExportTemplatesSubstitutionsWindow();
                }
                else
                {
                    // A RefObjectId of zero or below, or a missing type, means the command opens
                    // nothing.
                    if (userAccess != null && userAccess.RefObjectType != null && userAccess.RefObjectId > 0)
                    {
                        // 009's Directory kind names a data-provider type, as 023's DataProvider does.
                        if (userAccess.RefObjectType == NavigationCommandRefObjectType.DataProvider
                            || userAccess.RefObjectType == NavigationCommandRefObjectType.Directory)
                        {
                            // The window is dynamic because CreateDataView's result is used only
                            // through AllowOperation and Show(openAsChild:).
                            dynamic window = Settings.DataViewService.CreateDataView(userAccess.RefObjectId);
                            // A null subsystem, or one equal to 100, leaves AllowOperation at
                            // whatever the view set itself. Any other value takes the node
                            // permission for that subsystem and command.
                            if (subsystem != null && subsystem != 100)
                            {
                                window.AllowOperation = Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command)
                                    .AllowOperation;
                            }
                            window.Show(openAsChild: false);
                        }
                        else if (userAccess.RefObjectType == NavigationCommandRefObjectType.Document)
                        {
                            var currentWindow = Settings.DocumentService.CreateWindow(userAccess.RefObjectId);
                            currentWindow.Show();
                        }
                        else if (userAccess.RefObjectType == NavigationCommandRefObjectType.TreeNodesDataProvider)
                        {
                            // The provider enum's name is expected to begin with "Tree_", and the
                            // first five characters are cut off to get the tree name. For example,
                            // a name "Tree_Abc" gives "Abc".
                            DataViews.TreeNodes.TreeNodes window =
                                new(((string)SmartEnumHelper.GetName(typeof(DataProviderTypeSE), userAccess.RefObjectId)).Substring(
                                    "Tree_".Length));
                            if (subsystem != null && subsystem != 100)
                            {
                                window.AllowOperation = Settings.UserAccessService.GetNavigatorNodePermission(subsystem.Value, command)
                                    .AllowOperation;
                            }
                            window.Show(false, false, null, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Searches each access-tree entry in enumeration order and returns the first node whose
        /// Command equals cmd. subSystem receives that entry's Key only on a match. With no match
        /// it keeps its incoming value and null is returned.
        /// </summary>
        public static AsNavigationTreeNode GetTreeNodeByCommand(short cmd, UserAccessManagerBase userAccessManager, ref short subSystem)
        {
            AsNavigationTreeNode retVal = null;
            foreach (var item in userAccessManager.AccessTree)
            {
                retVal = GetTreeNodeByCommand(cmd, item.Value.ChildrenList);
                if (retVal != null)
                {
                    subSystem = item.Key;
                    return retVal;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Pre-order depth-first search: a node is tested before its children, and the first hit
        /// anywhere ends the walk. Duplicate commands therefore resolve to the earliest one in tree
        /// order.
        /// </summary>
        private static AsNavigationTreeNode GetTreeNodeByCommand(short cmd, List<AsNavigationTreeNode> list)
        {
            foreach (var item in list)
            {
                if (item.Command == cmd)
                {
                    return item;
                }

                if (item.ChildrenList.Count != 0)
                {
                    var retVal = GetTreeNodeByCommand(cmd, item.ChildrenList);
                    if (retVal != null)
                    {
                        return retVal;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Every node, not only the roots, gets the subsystem before binding, because
        /// ExecuteCommandInner copies node.Subsystem into the command it runs.
        /// </summary>
        protected static void AddSubTree(TreeViewControl treeView, List<AsNavigationTreeNode> list, short subSystem)
        {
            foreach (AsNavigationTreeNode item in list)
            {
                SetSubsystemRecursive(item, subSystem);
            }

            treeView.ItemsSource = list;
        }

        private static void SetSubsystemRecursive(AsNavigationTreeNode node, short subSystem)
        {
            // Recursion depth equals tree depth; children are reached through ChildrenList, the
            // same path the tree view binds to.
            node.Subsystem = subSystem;
            foreach (AsNavigationTreeNode child in node.ChildrenList)
            {
                SetSubsystemRecursive(child, subSystem);
            }
        }

        /// <summary>
        /// Configures the group passed by ref, builds its tree view, wires the handlers and appends
        /// the group to navBar. The caller still has to set ItemsSource, e.g. through AddSubTree.
        /// </summary>
        protected TreeViewControl AddGroup(NavBarControl navBar, ref NavBarGroup group, String name, String header, String imageUri)
        {
            // A group named "5000" is renamed "UserAPW"; every other name is used as given.
            group.Name = name == ((short)5000).ToString() ? "UserAPW" : name;
            group.Header = header;
            // An empty or whitespace imageUri leaves the group without an image instead of asking
            // ImageService.
            ImageSource image = null;
            if (!string.IsNullOrWhiteSpace(imageUri))
            {
                image = ImageService.GetImage(imageUri);
            }

            group.Style = (Style)Settings.GenericResources["NavBarGroupStyle"];

            group.ImageSource = image;
            group.DisplaySource = DisplaySource.Content;
            // The field names Header, ChildrenList, Image and IsExpanded must match
            // AsNavigationTreeNode properties, or nodes lose their text, children, icons or expand
            // state.
            var treeView = new TreeViewControl
            {
                Background = Settings.GetBackgroundBrush(),
                UseLayoutRounding = true,
                DataAreaBackground = Settings.GetBackgroundBrush(),
                FontFamily = Settings.FontFamily,
                FontSize = Settings.GetFontSize(),

                TreeViewFieldName = "Header",
                ChildNodesPath = "ChildrenList",
                ImageFieldName = "Image",
                ShowNodeImages = true,
                NodeImageSelector = new SolutionNodeImageSelector(),
                Margin = new Thickness(0, 0, 5, 0),
                BorderBrush = Brushes.Transparent,
                BorderThickness = new Thickness(0),
                VerticalAlignment = VerticalAlignment.Stretch,
                ExpandStateFieldName = "IsExpanded",
                FilteringMode = TreeListFilteringMode.Default,
                ExpandNodesOnFiltering = true,
                SearchPanelFindFilter = DevExpress.Data.Filtering.FilterCondition.Contains,
                NodeIndent = 18e0,
                TreeDerivationMode = TreeDerivationMode.ChildNodesSelector,
                MaxHeight = SystemParameters.PrimaryScreenHeight,
                AllowInitiallyFocusedRow = true,
                NodeContentDisplayTemplate = (DataTemplate)Settings.GenericResources["NavigationTreeNodeTemplate"]

            };
            ScrollBarExtensions.SetScrollBarMode(treeView, ScrollBarMode.TouchOverlap);

            // All handlers are wrapped in SafeEventHandler. AllowDragDrop is switched on only so
            // StartRecordDrag fires; the handlers below keep the tree from being rearranged.
            treeView.NodeDoubleClick += new SafeEventHandler<DevExpress.Xpf.Grid.TreeList.NodeDoubleClickEventArgs>(TreeView_NodeDoubleClick).Handler;
            treeView.KeyDown += new SafeEventHandler<KeyEventArgs>(KeyDown).Handler;
            treeView.ContextMenuOpening += new SafeEventHandler<ContextMenuEventArgs>(TreeView_ContextMenuOpening).Handler;
            treeView.StartRecordDrag += new SafeEventHandler<StartRecordDragEventArgs>(TreeView_StartRecordDrag).Handler;
            treeView.CompleteRecordDragDrop += new SafeEventHandler<CompleteRecordDragDropEventArgs>(TreeView_CompleteRecordDragDrop).Handler;
            treeView.AllowDragDrop = true;
            treeView.ShowDragDropHint = false;

            group.Content = treeView;
            group.GroupScrollMode = ScrollMode.Attached;
            navBar.Groups.Add(group);

            return treeView;
        }

        /// <summary>
        /// Starts a plain WPF copy drag whose payload is the TreeListNode under the
        /// "MyTreeViewItem" format, so drop targets elsewhere can receive navigation nodes.
        /// </summary>
        private void TreeView_StartRecordDrag(object sender, StartRecordDragEventArgs e)
        {
            var treeView = sender as TreeViewControl;
            var draggedNode = treeView?.CurrentNode;
            if (draggedNode != null)
            {
                var data = new DataObject("MyTreeViewItem", draggedNode);
                // DoDragDrop runs synchronously until the drop ends. Only afterwards is the grid's
                // own drag refused below, so rows never move inside the tree.
                DragDrop.DoDragDrop(treeView, data, DragDropEffects.Copy);
            }
            e.AllowedEffects = DragDropEffects.None;
            e.AllowDrag = false;
        }

        /// <summary>
        /// Forcing None on completion stops any drop onto the tree from changing it.
        /// </summary>
        private void TreeView_CompleteRecordDragDrop(object sender, CompleteRecordDragDropEventArgs e)
        {
            e.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// Builds a one-command popup for a leaf node. Parents and nodes with Command 0 get no menu
        /// at all, because setting Handled suppresses the default one.
        /// </summary>
        private void TreeView_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            TreeViewControl tw = (TreeViewControl)sender;
            DataViewBase view = (DataViewBase)((TreeViewControlView)e.Source);
            DevExpress.Xpf.Grid.DataViewBase data = view;
            FrameworkElement element = data.GetRowElementByRowHandle(data.FocusedRowHandle);
            AsNavigationTreeNode nbc = tw.CurrentItem as AsNavigationTreeNode;
            TreeListNode currentNode = tw.CurrentNode;

            PopupMenu pm = new PopupMenu();
            if (currentNode.HasChildren || nbc.Command == 0)
            {
                e.Handled = true;
                return;
            }
            tw.SelectItem(currentNode);

            // The button's Tag carries the full NavigationCommand, so the click handler and the
            // favorites logic can run the command without the tree.
            BarButtonItem item = new()
            {
                Content = nbc.Header,
                Tag = new NavigationCommand()
                {
                    Command = nbc.Command,
                    Subsystem = nbc.Subsystem,
                    CommandType = nbc.CommandType,
                    CommandTag = nbc.CommandTag
                },
                Name = Settings.HostingEnvironment.UserAccessManager.GetCommandName(nbc.Command),
                Glyph = ImageService.GetImage(nbc.Image)
            };
            // The BarManager gets this item only if no item with the same command name is
            // registered yet, so the favorites lookup by name keeps finding one entry.
            BarButtonItem barButtonItem = item;
            var existingItem = MainFunctionsHelper.FindBarItemByName(Settings.HostingEnvironment.MainRibbonPanel.BarManager, barButtonItem.Name);
            if (existingItem == null)
            {
                Settings.HostingEnvironment.MainRibbonPanel.BarManager.Items.Add(barButtonItem);
            }
            barButtonItem.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarButton_Click).Handler;
            pm.ItemLinks.Add(barButtonItem.CreateLink());

            // The command link itself is hidden, so the visible entry is the favorites link that
            // AdjustMenu appends when the menu opens.
            pm.ItemLinks[0].IsVisible = false;
            pm.Opening += new SafeEventHandler<System.ComponentModel.CancelEventArgs>(AdjustMenu).Handler;

            BarManager.SetDXContextMenu(element, pm);
            BarPopupBase.ShowElementContextMenu(nbc);
            pm.ShowPopup(element);
        }

        /// <summary>
        /// Runs only ActionAWP commands. It goes through the hosting environment's controller, not
        /// necessarily this instance.
        /// </summary>
        private void BarButton_Click(object sender, ItemClickEventArgs e)
        {
            NavigationCommand navigationCommand = (NavigationCommand)((BarButtonItem)sender).Tag;
            if (navigationCommand.CommandType == QuataVik.SME.Common.MetaData.AWPCommandType.ActionAWP)
                Settings.HostingEnvironment.NavigationBarsController.ExecuteCommand(navigationCommand);
        }

        /// <summary>
        /// Runs on every opening. Dropping link 1 first keeps exactly one favorites entry after the
        /// hidden command link.
        /// </summary>
        private void AdjustMenu(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PopupMenu pm = (PopupMenu)sender;
            BarButtonItem item = (BarButtonItem)pm.ItemLinks[0].Item;

            if (pm.ItemLinks.Count > 1)
            {
                pm.ItemLinks.RemoveAt(1);
            }
            // A missing favorite offers "add", but only for ActionAWP commands. An existing
            // favorite offers "remove", with the found link as its Tag.
            var foundLink = MainFunctionsHelper.FindBarItemByNameInFavorites(item.Name);
            if (foundLink == null)
            {
                if (((NavigationCommand)item.Tag).CommandType == QuataVik.SME.Common.MetaData.AWPCommandType.ActionAWP)
                {
                    // The add and remove buttons are single shared ribbon items, so their Tag is
                    // overwritten each time and refers to the most recently opened menu.
                    Settings.HostingEnvironment.MainRibbonPanel.AddToFavoritesBarButtonItem.Tag = item.Tag;
                    pm.ItemLinks.Add(Settings.HostingEnvironment.MainRibbonPanel.AddToFavoritesBarButtonItem.CreateLink());
                }
            }
            else
            {
                Settings.HostingEnvironment.MainRibbonPanel.RemoveFromFavoritesBarButtonItem.Tag = foundLink;
                pm.ItemLinks.Add(Settings.HostingEnvironment.MainRibbonPanel.RemoveFromFavoritesBarButtonItem.CreateLink());
            }
        }

        /// <summary>
        /// Handled is set first so the grid's default double-click expand never also runs. Clicks
        /// on a row border are ignored.
        /// </summary>
        private void TreeView_NodeDoubleClick(object sender, DevExpress.Xpf.Grid.TreeList.NodeDoubleClickEventArgs e)
        {
            e.Handled = true;
            if (e.HitInfo is DevExpress.Xpf.Grid.TreeList.TreeListViewHitInfo ti && ti.HitTest == DevExpress.Xpf.Grid.TreeList.TreeListViewHitTest.RowBorder)
            {
                return;
            }

            // Parents toggle their expansion, and leaves run their command; hits outside rows do
            // nothing.
            if (e.HitInfo.InRow)
            {
                TreeViewControl grid = (TreeViewControl)sender;
                var nbc = (AsNavigationTreeNode)grid.GetRow(e.HitInfo.RowHandle);
                if (nbc.ChildrenList.Count > 0)
                {
                    TreeListNode node = grid.GetNodeByRowHandle(e.HitInfo.RowHandle);
                    node.IsExpanded = !node.IsExpanded;
                }
                else
                {
                    ExecuteCommandInner(nbc);
                }
            }
        }

        /// <summary>
        /// Plain Enter acts like a double-click on the selected node. Ctrl with a main-row or
        /// numpad digit 1–9 jumps to a navigator group. Every other key is left unhandled.
        /// </summary>
        private void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && Keyboard.Modifiers == ModifierKeys.None)
            {
                TreeViewControl grid = (TreeViewControl)sender;
                var nbc = (AsNavigationTreeNode)grid.SelectedItem;
                if (nbc.ChildrenList.Count > 0)
                {
                    TreeListNode node = grid.GetNodeByContent(nbc);
                    node.IsExpanded = !node.IsExpanded;
                }
                else
                {
                    ExecuteCommandInner(nbc);
                }
                e.Handled = true;
                return;
            }
            else if ((e.Key >= Key.D1 && e.Key <= Key.D9) || (e.Key >= Key.NumPad1 && e.Key <= Key.NumPad9))
            {
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    // Digits map to zero-based group indexes. For example, Ctrl+D1 gives 0, the
                    // first group, and Ctrl+NumPad3 gives 2, the third group.
                    int num;
                    if (e.Key >= Key.D1 && e.Key <= Key.D9)
                    {
                        num = e.Key - Key.D1;
                    }
                    else
                    {
                        num = e.Key - Key.NumPad1;
                    }
                    FocusNavBarGroup(NavigatorPanel.NavPanel.NavBarControl, num);
                    e.Handled = true;
                    return;
                }
            }
            e.Handled = false;
        }

        /// <summary>
        /// Copies the node's fields into a NavigationCommand. Only ActionAWP types are executed;
        /// other command types are ignored silently.
        /// </summary>
        private void ExecuteCommandInner(AsNavigationTreeNode nbc)
        {
            var nc = new NavigationCommand()
            {
                Command = nbc.Command,
                Subsystem = nbc.Subsystem,
                CommandType = nbc.CommandType,
                CommandTag = nbc.CommandTag
            };
            switch (nc.CommandType)
            {
                case AWPCommandType.ActionAWP:
                    ExecuteCommand(nc);
                    break;
            }
        }

        /// <summary>
        /// An index at or beyond the group count, e.g. Ctrl+5 with four groups, does nothing.
        /// Otherwise the group becomes active and its first row is selected.
        /// </summary>
        private static void FocusNavBarGroup(NavBarControl navBar, int navBarGroupRowNumber)
        {
            var groups = navBar.Groups;
            if (groups.Count > navBarGroupRowNumber)
            {
                NavBarGroup group = groups[navBarGroupRowNumber];
                navBar.ActiveGroup = group;
                navBar.ActiveGroup.Focus();
                FocusActiveBarFirstRow(navBar);
            }
        }

        /// <summary>
        /// Same Ctrl+digit group switch as KeyDown, without the Enter handling.
        /// </summary>
        private void KeyDownShort(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.D1 && e.Key <= Key.D9) || (e.Key >= Key.NumPad1 && e.Key <= Key.NumPad9))
            {
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    int num;
                    if (e.Key >= Key.D1 && e.Key <= Key.D9)
                    {
                        num = e.Key - Key.D1;
                    }
                    else
                    {
                        num = e.Key - Key.NumPad1;
                    }
                    FocusNavBarGroup(NavigatorPanel.NavPanel.NavBarControl, num);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Expects the active group's content to be a tree view with at least one visible item. It
        /// selects that item and then activates the navigator panel in the layout manager.
        /// </summary>
        private static void FocusActiveBarFirstRow(NavBarControl navBar)
        {
            TreeViewControl treeView = (TreeViewControl)navBar.ActiveGroup.Content;
            AsNavigationTreeNode nbc = (AsNavigationTreeNode)treeView.VisibleItems[0];
            treeView.SelectedItem = nbc;
            Settings.HostingEnvironment.LayoutManager.Activate(NavigatorPanel.NavPanel);
        }


        /// <summary>
        /// Matches group headers by their string form, and the first match becomes active. With no
        /// match the active group is left unchanged. It throws when the navigator panel is not yet
        /// created.
        /// </summary>
        public static void SelectGroup(string groupName)
        {
            if (NavigatorPanel.NavPanel == null || NavigatorPanel.NavPanel.NavBarControl == null)
            {
                throw new ASException("Navigator Panel not Activated");
            }
            foreach (NavBarGroup item in NavigatorPanel.NavPanel.NavBarControl.Groups)
            {
                if (item.Header.ToString() == groupName)
                {
                    NavigatorPanel.NavPanel.NavBarControl.ActiveGroup = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the node bound to commandId in every group's tree and refreshes only the
        /// returned row. Groups whose content is not a tree view are skipped.
        /// </summary>
        public static void UpdateNavigatorPanelNotificationState(short commandId, bool hasNotification)
        {
            if (NavigatorPanel.NavPanel != null)
            {
                foreach (NavBarGroup navBarGroup in NavigatorPanel.NavPanel.NavBarControl.Groups)
                {
                    if (navBarGroup.Content is TreeViewControl treeViewControl)
                    {
                        var updatedTreeViewRowHandle = UpdateTreeViewNotificationState(treeViewControl, treeViewControl.Nodes, commandId, hasNotification);
                        if (updatedTreeViewRowHandle != -1)
                        {
                            treeViewControl.RefreshRow(updatedTreeViewRowHandle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the row handle of a matching node at this level right away. Matches inside
        /// subtrees do not stop the loop, so the last subtree hit is returned; -1 means no match.
        /// </summary>
        private static int UpdateTreeViewNotificationState(TreeViewControl treeView,
            TreeListNodeCollection treeViewCollection, short commandId, bool hasNotification)
        {
            var retVal = -1;
            foreach (var currentNode in treeViewCollection)
            {
                if (currentNode is TreeListNode sourceNode && currentNode is TreeListNode currentTreeNode)
                {
                    if (treeView.GetRow(currentTreeNode.RowHandle) is AsNavigationTreeNode nbc && nbc.Command == commandId)
                    {
                        // Extra work happens only when a notification is cleared on a node that
                        // had one: the matching new Recents item is marked read.
                        if (nbc.HasNotification && !hasNotification)
                        {
                            // Проверка был ли прочитан пункт из списка Recents

                            HistoryController recentsController = Settings.HostingEnvironment.RecentsController;
                            List<HistoryItem> newRecentsList = recentsController.ItemsList.Where(e => e.IsNewItem).ToList();
                            HistoryItem recentsListItem = newRecentsList.FirstOrDefault(el => el.NavigationCommandId == commandId);
                            if (recentsListItem != null)
                            {
                                recentsListItem.IsNewItem = false;
                                // The count is taken before the flag is cleared, so a count of 1
                                // means this was the last new item, and the recents new-items mode
                                // is switched off.
                                if (newRecentsList.Count == 1)
                                {
                                    recentsController.NewItemsMode = false;
                                }
                                if (Settings.HostingEnvironment.RecentsPanel != null)
                                {
                                    Settings.HostingEnvironment.RecentsPanel.RefreshGrid();
                                }
                            }
                        }
                        // The flag is written whether or not it changed; the row refresh in the
                        // caller makes the tree redraw it.
                        nbc.HasNotification = hasNotification;

                        return currentTreeNode.RowHandle;
                    }

                    if (currentTreeNode.HasChildren)
                    {
                        var treeViewInnerGroupUpdateValue = UpdateTreeViewNotificationState(treeView, sourceNode.Nodes, commandId, hasNotification);
                        if (treeViewInnerGroupUpdateValue != -1)
                        {
                            retVal = treeViewInnerGroupUpdateValue;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Supplies tree node icons from each node's Image string. Rows that are not
        /// AsNavigationTreeNode get no image.
        /// </summary>
        public class SolutionNodeImageSelector : TreeListNodeImageSelector
        {
            /// <summary>
            /// Static cache shared by all selectors and trees, keyed by the image string. Each key
            /// is loaded at most once per process.
            /// </summary>
            private static readonly Dictionary<string, ImageSource> _imageCache = new Dictionary<string, ImageSource>();
            public override ImageSource Select(DevExpress.Xpf.Grid.TreeList.TreeListRowData rowData)
            {
                AsNavigationTreeNode NbcBase = rowData.Row as AsNavigationTreeNode;
                return NbcBase != null ? GetImageByTypeNode(NbcBase.Image) : null;
            }

            /// <summary>
            /// Whatever ImageService.GetImage returns for a key, including null, is stored. Later
            /// calls for that key return it without asking the service again.
            /// </summary>
            public static ImageSource GetImageByTypeNode(string typeNode)
            {
                if (_imageCache.TryGetValue(typeNode, out var cachedImage))
                {
                    return cachedImage;
                }

                var imageSource = GetImagePathByTypeNode(typeNode);
                _imageCache.Add(typeNode, imageSource);
                return imageSource;
            }

            /// <summary>
            /// Passes the string straight to ImageService; GetImageByTypeNode adds the caching.
            /// </summary>
            public static ImageSource GetImagePathByTypeNode(string typeNode)
            {
                return ImageService.GetImage(typeNode);
            }

        }
    }
}
