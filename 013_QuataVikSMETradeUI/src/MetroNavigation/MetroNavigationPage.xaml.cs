/*
 * Builds a subsystem home page of grouped command links from a navigation tree, and turns clicks
 * into navigation commands. Setting SubSystem fetches the tree and calls FillGroups. FillGroups
 * walks each top-level group with FillSubGroups (permission-checked) or
 * FillSubGroupsWithoutAccessCheck (admins) to collect leaf NavigationNode items, then renders them
 * as link rows inside expanders placed in two columns. _subSystem is shared state: every command
 * built by the click, context-menu and list handlers carries it, so it must be set before the user
 * interacts. Right-clicking a link builds a popup whose hidden first item is the command and whose
 * visible item adds it to or removes it from favorites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Navigation;
using QuataVik.SME.Common;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Core.UI.SmartEnums;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Navigation;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.MetroNavigation
{
	/// <summary>
	/// Interaction logic for MetroNavigationPage.xaml
	/// </summary>
	public partial class MetroNavigationPage
	{
		/// <summary>
		/// Set only through SubSystem; read by the handlers to stamp each command with its
		/// subsystem.
		/// </summary>
		private Trade.Client.Enums.SubSystemTypes _subSystem;

		public MetroNavigationPage()
		{
			InitializeComponent();
			ASFontHelper.SetFontSettings(this);
		}

		/// <summary>
		/// Write-only; assigning a value rebuilds the whole page. SystemUI is looked up by the
		/// fixed tree id 5000 rather than by its own enum value. Any exception from the lookup or
		/// the rendering goes to Settings.ErrorHandler instead of reaching the caller.
		/// </summary>
		public Trade.Client.Enums.SubSystemTypes SubSystem
		{
			set
			{
				try
				{
					_subSystem = value;
					AsNavigationTreeNode subSysTree;
					if (_subSystem != Trade.Client.Enums.SubSystemTypes.SystemUI)
						subSysTree = HostingEnvironment.UserAccessManager.GetSubSysTree((short) _subSystem);
					else
						subSysTree = HostingEnvironment.UserAccessManager.GetSubSysTree(5000);

					FillGroups(subSysTree);
				}
				catch (Exception exc)
				{
					Settings.ErrorHandler(exc, true);
				}
			}
		}

		/// <summary>
		/// Recursively flattens a group into arr, depth-first in tree order. A child the user may
		/// not view is skipped together with its whole subtree. A permitted leaf becomes a
		/// NavigationNode, and a permitted inner node adds only its descendants' leaves, never
		/// itself. Assumes t.ChildrenList is non-null, though children may have null lists.
		/// </summary>
		private void FillSubGroups(AsNavigationTreeNode t, List<NavigationNode> arr)
		{
			foreach (AsNavigationTreeNode st in t.ChildrenList)
				if (Settings.UserAccessService.GetNavigatorNodePermission((short) _subSystem, st.Command).AllowView)
				{
					if (st.ChildrenList == null || st.ChildrenList.Count == 0)
					{
						var selectedCommand = new NavigationNode
						{
							Command = UserAccessIdSE.FromValue(st.Command),
						};
						
						// Only swaps Header for the tax-service commands; Image and TreeNodeType
						// are set afterwards.
						FillNodeHeader(st, ref selectedCommand);
						selectedCommand.Image = ImageService.GetImage(st.Image, false, null, default(Size), true);
						selectedCommand.TreeNodeType = st.TreeNodeType;
						arr.Add(selectedCommand);
					}
					else
					{
						FillSubGroups(st, arr);
					}
				}
		}
		/// <summary>
		/// Admin variant of FillSubGroups: children at this level are not permission-checked, and
		/// headers come straight from st.Header with no FillNodeHeader override.
		/// </summary>
		private void FillSubGroupsWithoutAccessCheck(AsNavigationTreeNode t, List<NavigationNode> arr)
		{
			foreach (AsNavigationTreeNode st in t.ChildrenList)
			{
				if (st.ChildrenList == null || st.ChildrenList.Count == 0)
				{
					var selectedCommand = new NavigationNode
					{
						Command = UserAccessIdSE.FromValue(st.Command),
						Header = st.Header,
						Image = ImageService.GetImage(st.Image, false, null, default(Size), true),
						TreeNodeType = st.TreeNodeType,
					};
					arr.Add(selectedCommand);
				}
				else
				{
					// Nested groups below this level go through FillSubGroups, so they do get the
					// permission check and the header overrides.
					FillSubGroups(st, arr);
				}
			}
		}
		
		/// <summary>
		/// Fills UI item's node header with custom values different from AsNavigationTreeNode_SUBSYS.Name values.
		/// </summary>
		private static void FillNodeHeader(AsNavigationTreeNode node, ref NavigationNode item)
		{

			// Six tax-service commands get localized headers from CommonResources; any other
			// command keeps the tree's header.
			short cmdFromNode = node.Command;
			if (cmdFromNode == UserAccessIdSE.TaxServiceTaxInvoicesSubmitted.Value)
				item.Header = CommonResources.EInvoicingSubmittedInvoices;
			else if (cmdFromNode == UserAccessIdSE.TaxServiceTaxInvoicesReceived.Value)
				item.Header = CommonResources.EInvoicingReceivedInvoices;
			else if (cmdFromNode == UserAccessIdSE.TaxServiceTaxInvoicesDraft.Value)
				item.Header = CommonResources.EInvoicingDraftInvoices;
			else if (cmdFromNode == UserAccessIdSE.TaxServiceAccDocsSubmitted.Value)
				item.Header = CommonResources.EInvoicingSubmittedAccDocs;
			else if (cmdFromNode == UserAccessIdSE.TaxServiceAccDocsReceived.Value)
				item.Header = CommonResources.EInvoicingReceivedAccDocs;
			else if (cmdFromNode == UserAccessIdSE.TaxServiceAccDocsDraft.Value)
				item.Header = CommonResources.EInvoicingDraftAccDocs;
			else
				item.Header = node.Header;
		}
		/// <summary>
		/// Rebuilds FlowList from scratch, so calling it again replaces all earlier content.
		/// Top-level groups are sorted by Command ascending, so within each column expanders appear
		/// in that order. A group with no visible leaves gets no expander at all.
		/// </summary>
		public void FillGroups(AsNavigationTreeNode t)
		{
			FlowList.Children.Clear();
			
			// Create two FlowLayoutControls for vertical arrangement
			var leftColumn = new FlowLayoutControl 
			{ 
				Orientation = System.Windows.Controls.Orientation.Vertical,
				BreakFlowToFit = false,
				Padding = new System.Windows.Thickness(0, 0, 0, 0)
			};
			var rightColumn = new FlowLayoutControl 
			{ 
				Orientation = System.Windows.Controls.Orientation.Vertical,
				BreakFlowToFit = false,
				Padding = new System.Windows.Thickness(0, 0, 0, 0)
			};
			
			FlowList.Children.Add(leftColumn);
			FlowList.Children.Add(rightColumn);
			
			IOrderedEnumerable<AsNavigationTreeNode> sortedNodes = from x in t.ChildrenList
				orderby x.Command
				select x;
			
			foreach (AsNavigationTreeNode u in sortedNodes)
			{
				var parentPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical };

				var arr = new List<NavigationNode>();
				// For admins only the first level below the group skips the permission check; see
				// FillSubGroupsWithoutAccessCheck.
				if (Settings.LoginService.IsAdmin)
				{
					FillSubGroupsWithoutAccessCheck(u, arr);
				}
				else
				{
					FillSubGroups(u, arr);
				}

				if (arr.Count > 0)
				{
					// Children
					foreach (NavigationNode c in arr)
					{
						var h = new Hyperlink();
						var sp = new System.Windows.Controls.TextBlock 
						{ 
							VerticalAlignment = System.Windows.VerticalAlignment.Center 
						} ;		
						var img = new DXImage
						{
							Width = 16, Height = 16, Source = c.Image, Stretch = Stretch.Fill, Margin = new Thickness(0, 2, 5, -5),
						};

						// Nearest-neighbor scaling avoids interpolation smoothing on the 16x16
						// icons.
						RenderOptions.SetBitmapScalingMode(img, BitmapScalingMode.NearestNeighbor);
					
						var inlineText = new Run(c.Header);
						h.TextDecorations = null;
						h.Inlines.Add(inlineText);
						sp.Inlines.Add(img);
						sp.Inlines.Add(h);
						// WPF raises RequestNavigate only for a Hyperlink with a NavigateUri.
						// NavigateToCommand turns that event into a command and marks it handled.
						h.NavigateUri = new Uri("http://www.vendor.example");
						// The hyperlink carries the command for NavigateToCommand, and the row
						// carries the whole node for CommandContextMenuOpening.
						h.Tag = c.Command;
						sp.Tag = c;
						h.Foreground = Settings.GetForegroundBrush();
						h.FontSize = Settings.GetFontSize(false);
						// Handlers are attached per row, so each rebuild creates fresh rows with
						// their own handlers.
						sp.ContextMenuOpening += new SafeEventHandler<ContextMenuEventArgs>(CommandContextMenuOpening).Handler;
						h.RequestNavigate += new SafeEventHandler<RequestNavigateEventArgs>(NavigateToCommand).Handler;
						sp.Margin = new Thickness(5);
						
						// Create status badge
						var border = new System.Windows.Controls.Border
						{
							Margin = new Thickness(8, 0, 0, -3),
							Padding = new Thickness(4, 2, 4, 2),
							VerticalAlignment = System.Windows.VerticalAlignment.Center,
							Background = c.TreeNodeType.BadgeColor,
							CornerRadius = new CornerRadius(6)
						};
						
						var statusText = new System.Windows.Controls.TextBlock
						{
							FontSize = 9,
							FontFamily = Settings.FontFamily,
							Foreground = Brushes.White,
							FontWeight = FontWeights.Regular,
							Text = c.TreeNodeType.Caption
						};
						
						border.Child = statusText;
						sp.Inlines.Add(border);
						
						parentPanel.Children.Add(sp);
					}

					// Parent
					var header = new Expander();
					header.Header = u.Header;
					header.Foreground = Brushes.DarkGray;
					header.ExpandDirection = ExpandDirection.Down;
					header.IsExpanded = true;
					header.Margin = new Thickness(0, 0, 0, 5);
					header.Content = parentPanel;
					header.FontSize = header.FontSize + 2;
					
					RenderOptions.SetBitmapScalingMode(header, BitmapScalingMode.Fant);

					// The first-column flag is checked first, so a group with both flags goes
					// left. A group with neither flag is added to FlowList itself, after the two
					// columns.
					if (u.IsInFirstColumnInHomePage)
					{
						leftColumn.Children.Add(header);
					}
					else if (u.IsInSecondColumnInHomePage)
					{
						rightColumn.Children.Add(header);
					}
					else
					{
						FlowList.Children.Add(header);
					}
				}
			}
		}

		/// <summary>
		/// Builds a new popup on every right-click. Its only initial item is a BarButtonItem
		/// describing the command, which is added to the ribbon's BarManager only if no item of
		/// that Name exists, and then hidden. Assumes the sender is a row TextBlock whose Tag is a
		/// NavigationNode.
		/// </summary>
		private void CommandContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			var cm = new PopupMenu();
			var sp = sender as System.Windows.Controls.TextBlock;
			var c = sp.Tag as NavigationNode;

			var button = new BarButtonItem
			{
				Content = c.Header,
				Tag = new NavigationCommand
				{
					Command = c.Command,
					Subsystem = (short)_subSystem,
					CommandType = AWPCommandType.UserCommand,
					CommandTag = c.Header
				},
				Name = HostingEnvironment.UserAccessManager.GetCommandName(c.Command),
				Glyph = c.Image
			};

			sp.FontFamily = Settings.FontFamily;
			sp.FontSize = Settings.GetFontSize(false);

			if (MainFunctionsHelper.FindBarItemByName(HostingEnvironment.MainRibbonPanel.BarManager, button.Name) == null)
			{
				HostingEnvironment.MainRibbonPanel.BarManager.Items.Add(button);
			}

			// Attached to this freshly created button, not to any same-named item already held by
			// the BarManager.
			button.ItemClick += new SafeEventHandler<ItemClickEventArgs>(Btn_click).Handler;

			cm.ItemLinks.Add(button.CreateLink());
			// The command item stays in the menu for AdjustMenu to read but is not shown.
			cm.ItemLinks[0].IsVisible = false;
			cm.Opening += AdjustMenu;

			BarManager.SetDXContextMenu(sp, cm);
			BarPopupBase.ShowElementContextMenu(sp);
		}
		/// <summary>
		/// Runs only commands of type UserCommand; other types are ignored.
		/// </summary>
		private void Btn_click(object sender, ItemClickEventArgs e)
		{
			var cmd = (NavigationCommand)((BarButtonItem)sender).Tag;
			if (cmd.CommandType == AWPCommandType.UserCommand)
			{
				HostingEnvironment.NavigationBarsController.ExecuteCommand(cmd);
			}
		}

		/// <summary>
		/// Runs each time the popup opens, and link 0 is the hidden command item. A link at index 1
		/// left from an earlier opening is removed first, so the favorites action is not added
		/// twice. A command that is not yet a favorite and is a UserCommand tags the shared
		/// Add-to-favorites ribbon item with the command. An existing favorite tags the Remove item
		/// with its favorites link. These ribbon items are shared, so their Tag points to the most
		/// recently opened menu.
		/// </summary>
		private void AdjustMenu(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var pm = (PopupMenu)sender;

			var btn = (BarButtonItem)((BarButtonItemLink)pm.ItemLinks[0]).Item;
			if (pm.ItemLinks.Count > 1)
				pm.ItemLinks.RemoveAt(1);
			
			BarButtonItemLink favItem = MainFunctionsHelper.FindBarItemByNameInFavorites(btn.Name);
			if (favItem == null)
			{
				if (((NavigationCommand)btn.Tag).CommandType == AWPCommandType.UserCommand)
				{
					HostingEnvironment.MainRibbonPanel.AddToFavoritesBarButtonItem.Tag = btn.Tag;
					pm.ItemLinks.Add(HostingEnvironment.MainRibbonPanel.AddToFavoritesBarButtonItem.CreateLink());
				}
			}
			else
			{
				HostingEnvironment.MainRibbonPanel.RemoveFromFavoritesBarButtonItem.Tag = favItem;                
				pm.ItemLinks.Add(HostingEnvironment.MainRibbonPanel.RemoveFromFavoritesBarButtonItem.CreateLink());
			}
		}

		/// <summary>
		/// Runs the command of the selected list item; does nothing when nothing is selected or the
		/// item has no Command.
		/// </summary>
		private void ExecuteNavCommand(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			var lb = (ListBoxEdit)sender;
			if (lb.SelectedItem != null)
			{
				var nn = (NavigationNode)lb.SelectedItem;
				if (nn.Command != null)
				{
					var cmd = new NavigationCommand
					{
						Command = nn.Command, Subsystem = (short)_subSystem
					};
					HostingEnvironment.NavigationBarsController.ExecuteCommand(cmd);
				}
			}
		}
		/// <summary>
		/// Tag holds the UserAccessIdSE set in FillGroups, and its numeric value becomes the
		/// command. Handled stops further navigation processing of the hyperlink.
		/// </summary>
		private void NavigateToCommand(object sender, RequestNavigateEventArgs e)
		{
			var h = (Hyperlink)sender;
			var cmd = new NavigationCommand {Command = ((UserAccessIdSE)h.Tag).Value, Subsystem = (short) _subSystem};
			HostingEnvironment.NavigationBarsController.ExecuteCommand(cmd);
			e.Handled = true;
		}

		/// <summary>
		/// Sets the hyperlink's Foreground to red; UnSetHyperlinkColor sets it to orange.
		/// </summary>
		private void SetHyperlinkColor(object sender, System.Windows.Input.MouseEventArgs e)
		{
			var hyper = (Hyperlink)sender;
			hyper.Foreground = Brushes.Red;
		}

		private void UnSetHyperlinkColor(object sender, System.Windows.Input.MouseEventArgs e)
		{
			var hyper = (Hyperlink)sender;
			hyper.Foreground = Brushes.Orange;
		}
	}

	/// <summary>
	/// Flattened leaf of the navigation tree, stored in a row's Tag and read back by the
	/// context-menu handler. TreeNodeType supplies the badge color and caption.
	/// </summary>
	public class NavigationNode
	{
		public UserAccessIdSE Command { get; set; }
		public string Header { get; set; }
		public ImageSource Image { get; set; }
		public FeatureStatusTypeSE TreeNodeType { get; set; }
	}
}
