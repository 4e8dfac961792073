/*
 * Builds a modal options dialog where a menu tree selects which options panel is visible, and OK,
 * Ctrl+Enter or Enter in a grid runs Save. Derived windows add menu items and panels and fill them
 * when shown. Each parameter editor is named Param_ plus its id, seeded from the static
 * ParametersFromService map and recorded per panel with that starting value. Save validates every
 * recorded control, compares the panels in _loadedPanels and every grid with their starting
 * values, and sends all differences in one SetValues call unless offline. Theme, page setup, CEIP
 * and cloud backup settings are saved beside them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Core.UI.Helpers;
using Convertor = QuataVik.SME.Common.Parameters.Convertor;
using LayoutGroup = DevExpress.Xpf.LayoutControl.LayoutGroup;

namespace QuataVik.SME.Core.UI.Controls
{
	/// <summary>
	/// Abstract base for options dialogs. A derived window adds items with AddMenuTreeViewItem and
	/// panels with AddMenuLayoutControl, and overrides the virtual Fill and Init methods. The
	/// MnuTree_SelectedItemChanged and Panel*_IsVisibleChanged handlers are protected and nothing
	/// in this class subscribes them, so the derived window has to attach them to its tree and
	/// panels.
	/// </summary>
	public abstract class OptionsWindowBase : ThemedWindow
	{
		protected DockLayoutManager _dockLayoutManager1;
		protected TreeView _mnuTree;
		protected Button _okButton;
		protected Button _cancelButton;
		protected LayoutPanel _panelOptions;
		protected LayoutGroup _optionsPanels;
		/// <summary>
		/// True until the first Activated event, which then clears Mouse.OverrideCursor; the flag
		/// makes that reset happen only once.
		/// </summary>
		protected bool _firstActivation;
		/// <summary>
		/// Collects every parameter change found during StoreOptions; the whole list goes to
		/// ParametersService.SetValues in a single call at the end.
		/// </summary>
		protected readonly List<ParameterStoreRequestModel> _parameterStoreRequest = new();
		/// <summary>
		/// Names of panels whose content has been built. StoreOptions walks only these, so a panel
		/// the user never opened sends nothing, and the Fill methods check it so they don't build a
		/// panel twice.
		/// </summary>
		protected readonly HashSet<string> _loadedPanels = [];
		/// <summary>
		/// Parameter controls keyed by the Name of the panel given to AddControl;
		/// StoreOptionsControlsInner looks a panel up here by the same name.
		/// </summary>
		protected readonly Dictionary<string, List<ControlDesc>> _controlsByPanels = [];
		/// <summary>
		/// Help id per tree item Name, filled by AddMenuTreeViewItem and read on selection to set
		/// _helpId for F1.
		/// </summary>
		protected readonly Dictionary<string /*name*/, string /*helpId*/> _treeViewItemsHelpIds = [];
		/// <summary>
		/// Grids created through AddGrid; each one is validated and has its rows compared on every
		/// Save.
		/// </summary>
		protected readonly List<GridControlDesc> _loadedGridControls = [];
		/// <summary>
		/// Set while storing when a changed value belongs to a parameter flagged for use from
		/// cache, or when an admin changed per-user values through a users button; it is public so
		/// the caller can read it after the dialog closes.
		/// </summary>
		public bool ChangedParamWhichAffectAfterNextRun;
		/// <summary>
		/// Prefix of every parameter control Name. AddControl strips it and parses the rest as the
		/// parameter id, so parameter controls must be named Param_ followed by a number.
		/// </summary>
		protected const string _controlNamePrefix = "Param_";
		/// <summary>
		/// Help id of the selected menu item, passed to ShowHelp when F1 is pressed; null until the
		/// first selection.
		/// </summary>
		private string? _helpId;
		/// <summary>
		/// Computed once per window from the login contract type; FillDocNumPanel uses it to let
		/// non-admins edit document numbers.
		/// </summary>
		protected readonly bool _tradeShop = Settings.LoginService.ContractType == 1;
		/// <summary>
		/// Set from the result of AsFontsPanel.SaveSettings when the themes panel is stored.
		/// </summary>
		public bool FontOrThemeChanged { get; set; }

		/// <summary>
		/// Checkbox on the system configs panel whose state Set_CEIP_status writes to the registry
		/// when that panel is stored, so it must exist by then.
		/// </summary>
		protected CheckEditExt? _participateCEIP;

		protected LayoutControl? _panelPrintTemplates;
		protected LayoutControl? _panelDocNumbers;
		protected LayoutControl? _panelSystemConfigs;
		protected LayoutControl? _panelB2B;
		protected LayoutControl? _panelGeneral;
		protected LayoutControl? _panelCompany;
		protected AsFontsPanel _panelThemes;
		protected AsPageSetup _panelPageSetup;
		
		protected CheckEditExt? _localBackUp;
		protected DropDownCommentControl? _localBackUpPath;
		protected CheckEditExt? _dailyBackupEnabled;
		protected SpinEditExt? _dailyBackupCount;
		protected CheckEditExt? _monthlyBackupEnabled;
		protected SpinEditExt? _monthlyBackupDay;
		protected SpinEditExt? _monthlyBackupCount;
		protected CheckEditExt? _annualBackupEnabled;
		protected SpinEditExt? _annualBackupDay;
		protected SpinEditExt? _annualBackupMonth;
		protected SpinEditExt? _annualBackupCount;
		protected CheckEditExt? _createOnExistedLogin;
		protected Button? _restoreAutoBackupDefaultValues;

		protected TreeViewItem? _menuItemGeneral;
		protected TreeViewItem? _menuItemComp;
		protected TreeViewItem? _menuItemPrintOptions;
		protected TreeViewItem? _menuItemPrintTemplates;
		protected TreeViewItem? _menuItemDocNum;
		protected TreeViewItem? _menuItemB2B;
		protected TreeViewItem? _menuItemThemesAndFonts;
		protected TreeViewItem? _menuItemSystemConfigs;
		/// <summary>
		/// Parameter values by id, shared by all instances. Every parameter-bound Add* helper and
		/// the GridParamValueRow constructors index it directly, so it must be filled before panels
		/// are built, and an id missing from it throws KeyNotFoundException.
		/// </summary>
		public static Dictionary<short, string> ParametersFromService { get; set; }


		/// <summary>
		/// Builds the whole frame in code: row 0 of the root grid holds a dock layout with the menu
		/// tree beside the options panel, and row 1 holds the OK and Cancel buttons. The panels
		/// themselves are left to derived classes.
		/// </summary>
		public OptionsWindowBase()
		{
			this.Name = "OptionsWindow";
			this.Title = QuataVik.SME.Common.Resources.Options;
			// Owned by the hosting environment's window; the cast requires the host to be a
			// Window.
			this.Owner = (Window) Settings.HostingEnvironment;
			this._firstActivation = true;
			this.FontFamily = Settings.FontFamily;
			this.FontSize = Settings.GetFontSize(false);
			this.Width = 1100.0;
			this.Height = 760.0;
			// Caps the height at the primary screen's working area, so the 760 pixel default
			// cannot extend beyond it on a smaller screen.
			this.MaxHeight = (double) System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			this.UseLayoutRounding = true;
			this.TitleAlignment = WindowTitleAlignment.Center;
			this.ControlBoxButtonSet = ControlBoxButtons.Default;
			// Fant scaling gives smoother results when bitmaps in the dialog are scaled down.
			RenderOptions.SetBitmapScalingMode((DependencyObject) this, BitmapScalingMode.Fant);
			Grid grid1 = new Grid();
			this.Content = (object) grid1;
			BooleanToVisibilityConverter visibilityConverter = new BooleanToVisibilityConverter();
			// BindVisibility looks this converter up by key with FindResource, so it has to be
			// registered before any panel is bound.
			this.Resources.Add((object) "VisibilityOfBool", (object) visibilityConverter);
			grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition()
			{
				Height = new GridLength(1.0, GridUnitType.Star)
			});
			grid1.RowDefinitions.Add(new System.Windows.Controls.RowDefinition()
			{
				Height = GridLength.Auto
			});
			// The dock manager fills the star-sized first row, leaving the auto-sized second row
			// to the buttons.
			this._dockLayoutManager1 = new DockLayoutManager()
			{
				Name = "DockLayoutManager1",
				Margin = new Thickness(0.0, 0.0, 0.0, 0.0)
			};
			Grid.SetRow((UIElement) this._dockLayoutManager1, 0);
			grid1.Children.Add((UIElement) this._dockLayoutManager1);
			DevExpress.Xpf.Docking.LayoutGroup layoutGroup = new DevExpress.Xpf.Docking.LayoutGroup() { Name = "LayoutRoot"};
			this._dockLayoutManager1.LayoutRoot = layoutGroup;
			LayoutPanel mnuCaption = new LayoutPanel()
			{
				Name = "MenuCaption",
				AllowClose = false,
				AllowDrag = false,
				AllowFloat = false,
				AllowHide = false,
				FloatOnDoubleClick = false,
				ShowCaption = false,
				ItemWidth = GridLength.Auto
			};

			// Tree of menu items; each item decides through BindVisibility which options panel is
			// shown.
			this._mnuTree = new TreeView()
			{
				Name = "MnuTree",
				BorderThickness = new Thickness(0.0),
				Background = Settings.GetBackgroundBrush(),
				Padding = new Thickness(0.0, 2.0, 0.0, 0.0)
			};

			mnuCaption.Content = (UIElement) this._mnuTree;
			// Right-hand panel taking the remaining width; MnuTree_SelectedItemChanged replaces
			// its caption with the selected item's header.
			this._panelOptions = new LayoutPanel()
			{
				Name = "PanelOptions",
				AllowClose = false,
				AllowDrag = false,
				AllowFloat = false,
				AllowHide = false,
				FloatOnDoubleClick = false,
				ItemWidth = new GridLength(1.0, GridUnitType.Star)
			};
			// Layout group that AddMenuLayoutControl fills with one panel per menu item; the
			// KeyDown handler searches its children for the visible one.
			this._optionsPanels = new LayoutGroup
			{
				Name = "OptionsPanels"
			};

			this._panelOptions.Content = (UIElement) this._optionsPanels;
			// The menu is added first and the options panel second, so the tree sits on the left
			// and the options panel takes the star width.
			layoutGroup.Items.Add((BaseLayoutItem) mnuCaption);
			layoutGroup.Items.Add((BaseLayoutItem) this._panelOptions);
			Grid grid2 = new Grid();
			Grid.SetRow((UIElement) grid2, 1);
			// Both button columns share the size group Buttons, so OK and Cancel get the width of
			// the wider one, and the star columns on either side center the pair.
			Grid.SetIsSharedSizeScope((UIElement) grid2, true);
			grid1.Children.Add((UIElement) grid2);
			grid2.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition()
			{
				Width = new GridLength(1.0, GridUnitType.Star)
			});
			grid2.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition()
			{
				Width = GridLength.Auto,
				SharedSizeGroup = "Buttons"
			});
			grid2.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition()
			{
				Width = GridLength.Auto,
				SharedSizeGroup = "Buttons"
			});
			grid2.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition()
			{
				Width = new GridLength(1.0, GridUnitType.Star)
			});
			// OK runs Save through OkButton_Click; on success Save sets DialogResult to true,
			// which closes the modal window.
			this._okButton = new Button()
			{
				Name = "OkButton",
				Content = (object) QuataVik.SME.Common.Resources.Ok,
				Margin = new Thickness(15.0, 5.0, 15.0, 5.0),
				UseLayoutRounding = true
			};
			this._okButton.Click += OkButton_Click;
			Grid.SetColumn((UIElement) this._okButton, 1);
			grid2.Children.Add((UIElement) this._okButton);
			// IsCancel ties this button to Esc; its click closes the window without storing
			// anything.
			this._cancelButton = new Button()
			{
				Name = "CancelButton",
				Content = (object) QuataVik.SME.Common.Resources.Cancel,
				Margin = new Thickness(15.0, 5.0, 15.0, 5.0),
				IsCancel = true,
				UseLayoutRounding = true
			};
			this._cancelButton.Click += CancelButton_Click;
			Grid.SetColumn((UIElement) this._cancelButton, 2);
			grid2.Children.Add((UIElement) this._cancelButton);
			// Window-level handlers are wrapped in SafeEventHandler before subscribing, while the
			// two button handlers are attached directly.
			this.Activated += new SafeEventHandler<EventArgs>(OptionsWindow_Activated).Handler;
			this.Closing += new SafeEventHandler<CancelEventArgs>(OptionsWindow_Closing).Handler;
			this.KeyDown += new SafeEventHandler<KeyEventArgs>(OptionsWindow_KeyDown).Handler;
		}

		/// <summary>
		/// Clears Mouse.OverrideCursor on the first activation only; later activations leave the
		/// cursor as it is.
		/// </summary>
		private void OptionsWindow_Activated(object sender, EventArgs e)
		{
			if (this._firstActivation)
			{
				Mouse.OverrideCursor = (Cursor) null;
				this._firstActivation = false;
			}
		}

		/// <summary>
		/// A failed Save sets DialogResult to false, which begins closing the window; cancelling
		/// here keeps the dialog open so the input can be corrected. Null from a plain close and
		/// true from a successful save both let it close.
		/// </summary>
		private void OptionsWindow_Closing(object sender, CancelEventArgs e)
		{
			if (this.DialogResult.HasValue && !Convert.ToBoolean((object) this.DialogResult))
				e.Cancel = true;
		}

		/// <summary>
		/// Keyboard map: Ctrl+F4 or Esc with no modifiers closes, Ctrl+Enter saves, Enter with no
		/// modifiers on a menu item moves focus into the visible panel, and F1 with no modifiers
		/// opens help for the selected menu item.
		/// </summary>
		private void OptionsWindow_KeyDown(object sender, KeyEventArgs e)
		{
			// && binds tighter than ||, so this reads as Ctrl+F4, or Esc with no modifiers held.
			if (e.Key == Key.F4 && Keyboard.Modifiers == ModifierKeys.Control || (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Escape))
			{
				e.Handled = true;
				this.Close();
			}
			else if (e.Key == Key.Return)
			{
				if (Keyboard.Modifiers == ModifierKeys.Control)
				{
					// The key is marked handled only when saving succeeds, so after a failed save
					// the Enter key keeps routing.
					if (this.Save())
						e.Handled = true;
				}
				else if (Keyboard.Modifiers == ModifierKeys.None)
				{
					// Takes the first visible LayoutControl among the panels; because visibility
					// is bound to tree selection, that is the panel of the selected menu item.
					LayoutControl layoutControl = (LayoutControl) null;
					foreach (UIElement child in this._optionsPanels.Children)
					{
						if (child is LayoutControl && ((UIElement) (LayoutControl) child).Visibility == Visibility.Visible)
						{
							layoutControl = (LayoutControl) child;
							break;
						}
					}
					// Only Enter pressed on a tree item jumps into the panel; Enter inside an
					// editor is left to that editor.
					if (e.OriginalSource is TreeViewItem)
					{
						// With no visible LayoutControl, focus goes to the page setup panel
						// instead, and that branch does not mark the key handled.
						if (layoutControl != null)
						{
							layoutControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
							e.Handled = true;
						}
						else
							this._panelPageSetup.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
					}
				}
			}
			else if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.F1)
				Settings.HostingEnvironment.ShowHelp(this._helpId);
		}

		/// <summary>
		/// Validates every registered control, stores the options, then sets DialogResult to true,
		/// which closes the modal window. Any exception from validation or storing sets
		/// DialogResult to false, goes to the shared error handler and makes the method return
		/// false; the Closing handler then keeps the window open.
		/// </summary>
		protected bool Save()
		{
			try
			{
				this.Validate();
				this.StoreOptions();
				this.DialogResult = new bool?(true);
				return true;
			}
			catch (Exception ex)
			{
				this.DialogResult = new bool?(false);
				Settings.ErrorHandler(ex, true);
				return false;
			}
		}

		/// <summary>
		/// Runs the validation helper over every parameter control of every panel and over every
		/// grid. It is virtual so derived windows can add checks, and any exception thrown from
		/// here stops Save before StoreOptions runs.
		/// </summary>
		protected virtual void Validate()
		{
			string message;
			foreach (List<ControlDesc> controlDescList in this._controlsByPanels.Values)
			{
				foreach (ControlDesc controlDesc in controlDescList)
					ControlsHelper.DoValidateAndSetFocus(controlDesc.Control, out message, false, true);
			}
			foreach (GridControlDesc loadedGridControl in this._loadedGridControls)
				ControlsHelper.DoValidateAndSetFocus((Control) loadedGridControl.Control, out message, false, true);
		}

		/// <summary>
		/// Collects the changes of built panels first, then of grids, then sends them together.
		/// Offline, the request list is still built and panel-specific saves such as themes, page
		/// setup, CEIP and auto-backup still run, but no parameter values are sent.
		/// </summary>
		protected void StoreOptions()
		{
			foreach (string loadedPanel in this._loadedPanels)
				this.StoreOptionsControlsInner(loadedPanel);
			foreach (GridControlDesc loadedGridControl in this._loadedGridControls)
				this.StoreOptionsGridInner(loadedGridControl);
			if (Settings.IsOffline)
				return;
			Settings.ParametersService.SetValues(this._parameterStoreRequest);
		}

		/// <summary>
		/// Compares each control of the panel with the service string it was created from and
		/// queues a request for every difference, then runs the save that belongs to the panel
		/// itself.
		/// </summary>
		protected virtual void StoreOptionsControlsInner(string panelName)
		{
			List<ControlDesc> controlDescList;
			if (this._controlsByPanels.TryGetValue(panelName, out controlDescList))
			{
				foreach (ControlDesc controlDesc in controlDescList)
				{
					string controlValue = OptionsWindowBase.GetControlValue(controlDesc.Control);
					// This is plain string equality, so the control value must be rendered the
					// same way as the service string; dates, for example, are turned back into
					// text by GetControlValue before this check.
					if (controlValue != controlDesc.ValueFromService)
					{
						if (controlDesc.ParamUseFromCache)
							this.ChangedParamWhichAffectAfterNextRun = true;
						// UserId -1 stores a global value: a non-user parameter always, and a user
						// parameter when an admin edits it outside show-only-user mode. Example: a
						// user parameter edited by an admin with ShowOnlyUserValue false gives -1;
						// the same parameter edited by a non-admin gives that user's id.
						this._parameterStoreRequest.Add(new ParameterStoreRequestModel()
						{
							Id = controlDesc.ParamId,
							Value = controlValue,
							IsDefault = false,
							UserId = !controlDesc.UserParam || Settings.LoginService.IsAdmin && !controlDesc.ShowOnlyUserValue ? -1 : Settings.LoginService.UserId
						});
					}
					// For admins, each per-user value changed through the users button becomes a
					// request of its own with that row's user id and default flag, and always sets
					// ChangedParamWhichAffectAfterNextRun.
					if (Settings.LoginService.IsAdmin && controlDesc.UsersParamButton != null)
					{
						foreach (UsersParamButton.UsersParamRow changedParam in controlDesc.UsersParamButton.ChangedParams)
						{
							this.ChangedParamWhichAffectAfterNextRun = true;
							this._parameterStoreRequest.Add(new ParameterStoreRequestModel()
							{
								Id = controlDesc.ParamId,
								Value = changedParam.ParamValue,
								IsDefault = changedParam.IsDefault,
								UserId = changedParam.UserId
							});
						}
					}
				}
			}
			// Panel-specific saves are picked by comparing panel names, so _panelThemes,
			// _panelPageSetup and _panelSystemConfigs must be assigned before any panel is stored.
			if (panelName == this._panelThemes.Name)
				this.StoreThemesAndFonts();
			if (panelName == this._panelPageSetup.Name)
				this.StorePageSetup();
			if (panelName != this._panelSystemConfigs.Name)
				return;
			// The CEIP checkbox is written to the registry, and the cloud backup settings are sent
			// only for an admin when PrilaLorLogin is false, the same rule that enables those
			// editors.
			this.Set_CEIP_status(this._participateCEIP.IsChecked.Value ? 1 : 0);
			if (!Settings.LoginService.IsAdmin || ConfigHelper.PrilaLorLogin)
				return;
			this.SetAutoBackupProperties();
		}

		/// <summary>
		/// Compares each row's trimmed NewValue with its trimmed OldValue and queues the trimmed
		/// new value; grid values are stored globally for admins and for the current user
		/// otherwise.
		/// </summary>
		protected virtual void StoreOptionsGridInner(GridControlDesc gridControlDesc)
		{
			// The print templates grid is bound to a List<DocPrintTemplateGridRow>, which cannot
			// be cast to List<GridParamValueRow> because List<T> is invariant, so its rows are
			// copied through Cast. Any other grid must be bound to a List<GridParamValueRow>, or
			// this cast throws.
			List<GridParamValueRow> gridParamValueRowList = gridControlDesc.Control.Name != "DocumentsPrintTemplates" ? (List<GridParamValueRow>) gridControlDesc.Control.ItemsSource : ((List<DocPrintTemplateGridRow>) gridControlDesc.Control.ItemsSource).Cast<GridParamValueRow>().ToList<GridParamValueRow>();
			foreach (GridParamValueRow gridParamValueRow in gridParamValueRowList)
			{
				// Example: OldValue "12 " and NewValue "12" are equal after trimming, so no
				// request is queued for that row.
				if (gridParamValueRow.NewValue.Trim() != gridParamValueRow.OldValue.Trim())
				{
					if (gridControlDesc.ParamUseFromCache)
						this.ChangedParamWhichAffectAfterNextRun = true;
					this._parameterStoreRequest.Add(new ParameterStoreRequestModel()
					{
						Id = gridParamValueRow.ParamId,
						Value = gridParamValueRow.NewValue.Trim(),
						IsDefault = false,
						UserId = Settings.LoginService.IsAdmin ? -1 : Settings.LoginService.UserId
					});
				}
			}
		}

		/// <summary>
		/// Binds the element's Visibility to the tree item's IsSelected through the converter, so
		/// the element is visible only while that item is selected and collapsed otherwise. These
		/// visibility changes are what trigger the panels' IsVisibleChanged handlers.
		/// </summary>
		protected void BindVisibility(FrameworkElement element, TreeViewItem treeViewItem)
		{
			Binding binding = new Binding("IsSelected")
			{
				Source = (object) treeViewItem,
				Converter = (IValueConverter) this.FindResource((object) "VisibilityOfBool")
			};
			element.SetBinding(UIElement.VisibilityProperty, (BindingBase) binding);
		}

		/// <summary>
		/// Selecting the item makes its bound panel visible; _menuItemGeneral must be set by the
		/// derived window first.
		/// </summary>
		public void SelectGeneralTab()
		{
			this._menuItemGeneral.IsSelected = true;
		}

		/// <summary>
		/// Shows the window modally; the result is true after a successful Save.
		/// </summary>
		public bool? Invoke()
		{
			return this.ShowDialog();
		}

		/// <summary>
		/// The click is marked handled only when Save succeeded.
		/// </summary>
		protected void OkButton_Click(object sender, RoutedEventArgs e)
		{
			if (!this.Save())
				return;
			e.Handled = true;
		}

		/// <summary>
		/// Closes without storing anything.
		/// </summary>
		protected void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			e.Handled = true;
			this.Close();
		}

		/// <summary>
		/// Runs every time the company panel becomes visible, not just once; an override that
		/// should build only once must check _loadedPanels itself.
		/// </summary>
		protected virtual void FillPanelCompany()
		{
		}

		/// <summary>
		/// Runs on every show of the general panel; an override decides whether to rebuild or
		/// return early.
		/// </summary>
		protected virtual void FillPanelGeneral()
		{
		}

		/// <summary>
		/// Runs on every show of the system configs panel; FillAutoBackupProperties is a helper an
		/// override can call to add the backup group.
		/// </summary>
		protected virtual void FillPanelSystemConfigs()
		{
		}

		/// <summary>
		/// When true, the print template rows are grouped by their Group value with only the first
		/// group expanded.
		/// </summary>
		protected virtual bool GroupTemplatesByTypes => true;
		/// <summary>
		/// Rows bound to the print templates grid; built once per window in FillPrintTemplates.
		/// </summary>
		private List<DocPrintTemplateGridRow>? _docTemplates;

		/// <summary>
		/// Builds the print templates grid once. Each document type from InitDocTemplatesList
		/// becomes a row whose parameter id is the type plus 400 and whose starting value is the
		/// service value for that id, or empty when the service has none.
		/// </summary>
		protected void FillPrintTemplates()
		{
			if (this._loadedPanels.Contains(this._panelPrintTemplates.Name))
				return;
			Dictionary<string, List<string>> dictionary = this.InitDocTemplatesList();
			this._docTemplates = new List<DocPrintTemplateGridRow>();
			foreach (KeyValuePair<string, List<string>> keyValuePair in dictionary)
			{
				foreach (string Key in keyValuePair.Value)
				{
					// Keys are document type numbers held as strings, and Convert.ToInt16 throws
					// on a non-numeric key. Example: key "7" gives parameter id 407.
					short key = OptionsWindowBase.GetPrintTemplateParamId(Convert.ToInt16(Key));
					// TryGetValue is used rather than the indexer, so a template parameter missing
					// from the service gives an empty value instead of an exception.
					OptionsWindowBase.ParametersFromService.TryGetValue(key, out string caption);
					this._docTemplates.Add(new DocPrintTemplateGridRow(key, SmartEnumHelper.GetSmartEnumRowCaption(typeof(PrintTemplateDocumentTypeSE), Key),
						caption ?? "", keyValuePair.Key));
				}
			}
			// paramUseFromCache true makes any template change set
			// ChangedParamWhichAffectAfterNextRun. The name DocumentsPrintTemplates is also what
			// StoreOptionsGridInner checks to choose the row type.
			DocumentGridControl control = this.AddGrid(this._panelPrintTemplates, this._panelPrintTemplates, "", HorizontalAlignment.Stretch, VerticalAlignment.Stretch,
				name: "DocumentsPrintTemplates", toolTip: this._menuItemPrintTemplates.Header.ToString(), paramUseFromCache: true);
			// A static property of the grid base class, so setting it affects every data control,
			// not only this grid.
			DataControlBase.AllowInfiniteGridSize = true;
			control.ItemsSource = this._docTemplates;
			// The hidden Group column exists only for grouping and is kept out of the column
			// chooser so users cannot show it.
			DocumentGridColumn gridColumn1 = control.AddStringColumn("Group", QuataVik.SME.Common.Resources.Group, 50);
			gridColumn1.Visible = false;
			gridColumn1.ShowInColumnChooser = false;
			if (this.GroupTemplatesByTypes)
			{
				control.Grid.GroupBy((GridColumn) gridColumn1, false);
				// Collapses every group, then expands group row handle -1, which in the DevExpress
				// grid is the first group row.
				control.Grid.CollapseAllGroups();
				control.Grid.ExpandGroupRow(-1);
			}
			DocumentGridColumn gridColumn2 = control.AddStringColumn("ParamCaption", QuataVik.SME.Common.Resources.DocumentType, 50);
			gridColumn2.Width = SizeCalculator.WidthForString(25);
			gridColumn2.AllowMoving = DefaultBoolean.False;
			gridColumn2.AllowEditing = DefaultBoolean.True;
			gridColumn2.ReadOnly = true;
			// Template cells use a drop-down column whose button raises ClickDropDown, handled
			// below with a lookup window.
			DocumentGridColumn gridColumn3 = control.AddDropDownColumn("NewValue", QuataVik.SME.Common.Resources.PrintTemplate, 20);
			gridColumn3.Width = SizeCalculator.WidthForString(15);
			gridColumn3.AllowMoving = DefaultBoolean.False;
			gridColumn3.AllowEditing = DefaultBoolean.True;
			control.ClickDropDown += DocumentsPrintTemplates_ClickDropDown;
			// Recorded last, once the grid is fully set up, so a later visibility change returns
			// at the top instead of adding a second grid.
			this._loadedPanels.Add(this._panelPrintTemplates.Name);
		}

		/// <summary>
		/// Maps a group name to its document type keys; the base returns an empty map, which gives
		/// an empty grid.
		/// </summary>
		protected virtual Dictionary<string, List<string>> InitDocTemplatesList() => new();

		/// <summary>
		/// Opens a lookup of the templates for the row's document type at the position carried by
		/// the event, and if the user confirms, writes the chosen key into NewValue and redraws the
		/// row.
		/// </summary>
		private void DocumentsPrintTemplates_ClickDropDown(object? sender, DocumentGridClickDropDownEventArgs e)
		{
			if (!(sender is DocumentGridControl gridControl))
				return;
			if (gridControl.Grid.GetRow(e.RowHandle) is GridParamValueRow row)
			{
				// The document type is recovered by subtracting 400 from the parameter id, the
				// inverse of GetPrintTemplateParamId.
				Template idv = new Template(OptionsWindowBase.GetPrintTemplateDocType(row.ParamId), null);
				
				ModalBrowser modalBrowser = new ModalBrowser(idv, false, true);
				modalBrowser.LookUpValue = e.Value;
				modalBrowser.Owner = this;
				modalBrowser.Left = e.Left;
				modalBrowser.Top = e.Top;
				modalBrowser.Caption = row.ParamCaption;
				modalBrowser.SearchString = gridControl.Grid.GetFocusedValue().ToString();
				// Show returns false when nothing was chosen, and the cell is then left unchanged.
				if (!modalBrowser.Show(e.UpClick))
					return;
				// ValueMember maps the selected row index to its key; the value is put on the
				// event args and into the cell so both the grid and the caller see it.
				e.NewValue = idv.ValueMember(modalBrowser.SelectedRowIndex);
				gridControl.Grid.SetCellValue(e.RowHandle, "NewValue", (object) e.NewValue);
				gridControl.Grid.RefreshRow(e.RowHandle);
			}
		}

		/// <summary>
		/// Grouping switch for the document numbers grid, with the same effect as for print
		/// templates.
		/// </summary>
		protected virtual bool GroupDocNumsByTypes => true;

		/// <summary>
		/// Builds the document numbers grid once from InitDocNumsList. Unlike the templates grid it
		/// is not flagged paramUseFromCache, so number changes do not set
		/// ChangedParamWhichAffectAfterNextRun.
		/// </summary>
		private void FillDocNumPanel()
		{
			if (this._loadedPanels.Contains(this._panelDocNumbers.Name))
				return;
			List<GridParamValueRow> gridParamValueRowList = this.InitDocNumsList();
			DocumentGridControl control = this.AddGrid(this._panelDocNumbers, this._panelDocNumbers, "", HorizontalAlignment.Stretch, VerticalAlignment.Stretch, name: "DocNumbers",
				toolTip: this._menuItemDocNum.Header.ToString());
			DataControlBase.AllowInfiniteGridSize = true;
			control.ItemsSource = gridParamValueRowList;
			DocumentGridColumn gridColumn1 = control.AddStringColumn("Group", QuataVik.SME.Common.Resources.Group, 50);
			gridColumn1.Visible = false;
			gridColumn1.ShowInColumnChooser = false;
			if (this.GroupDocNumsByTypes)
			{
				control.Grid.GroupBy((GridColumn) gridColumn1, false);
				control.Grid.CollapseAllGroups();
				control.Grid.ExpandGroupRow(-1);
			}
			DocumentGridColumn gridColumn2 = control.AddStringColumn("ParamCaption", QuataVik.SME.Common.Resources.DocumentType, 50);
			gridColumn2.AllowMoving = DefaultBoolean.False;
			gridColumn2.AllowEditing = DefaultBoolean.True;
			gridColumn2.ReadOnly = true;
			DocumentGridColumn gridColumn3 = control.AddStringColumn("NewValue", QuataVik.SME.Common.Resources.Number, 12);
			gridColumn3.AllowMoving = DefaultBoolean.False;
			gridColumn3.AllowEditing = DefaultBoolean.True;
			// Numbers stay editable for admins and, through _tradeShop, for every user of that
			// contract type; everyone else sees them read-only.
			gridColumn3.ReadOnly = !Settings.LoginService.IsAdmin && !this._tradeShop;
			this._loadedPanels.Add(this._panelDocNumbers.Name);
		}

		/// <summary>
		/// The base returns an empty list, so the grid starts empty unless a derived window
		/// supplies rows.
		/// </summary>
		protected virtual List<GridParamValueRow> InitDocNumsList() => new();

		/// <summary>
		/// Lays out the auto-backup group box: a caption row, one row each for daily, monthly and
		/// annual backups with an enable checkbox and spin editors, then the login checkbox and a
		/// restore-defaults button. The last three calls run in order: values load before handlers
		/// are attached, and enablement is computed from the loaded checkbox states.
		/// </summary>
		protected void FillAutoBackupProperties(LayoutGroup backupsLayoutGroup)
		{
			// The parameter is reassigned to the new group box, so everything below is built
			// inside it rather than directly in the caller's group.
			backupsLayoutGroup = AddLayoutGroup(backupsLayoutGroup, Orientation.Horizontal, QuataVik.SME.Common.Resources.AutoBackupOptions, LayoutGroupView.GroupBox, isCollapsible: false, isCollapsed: false);
			LayoutGroupExt layoutGroupData = AddLayoutGroup(backupsLayoutGroup, Orientation.Vertical, null, LayoutGroupView.Group, alignment: HorizontalAlignment.Stretch);
			
			LayoutGroupExt periodicityTextBlockLayoutGroup = AddLayoutGroup(layoutGroupData, Orientation.Horizontal, null, LayoutGroupView.Group, alignment: HorizontalAlignment.Stretch);
			AddTextBlock(periodicityTextBlockLayoutGroup, QuataVik.SME.Common.Resources.Periodicity, new Thickness(10, 0, 50, 0));
			// AddTextBlock returns the TextBlock; its Parent is the layout item, whose right
			// alignment puts the count caption over the count editors.
			FrameworkElement countTextBlock = (FrameworkElement)AddTextBlock(periodicityTextBlockLayoutGroup, QuataVik.SME.Common.Resources.CountOfLastCopies, new Thickness(50, 0, 0, 0)).Parent;
			countTextBlock.HorizontalAlignment = HorizontalAlignment.Right;

			LayoutGroupExt autoBackupsDateLayoutGroup = AddLayoutGroup(layoutGroupData, Orientation.Vertical, null, LayoutGroupView.Group, alignment: HorizontalAlignment.Stretch);
			LayoutGroupExt dailyBackupDateLayoutGroup = AddLayoutGroup(autoBackupsDateLayoutGroup, Orientation.Horizontal, null, LayoutGroupView.Group, alignment: HorizontalAlignment.Stretch);
			this._dailyBackupEnabled = AddBooleanControl(dailyBackupDateLayoutGroup, QuataVik.SME.Common.Resources.Daily, HorizontalAlignment.Left);
			// Spin limits: daily copies 1 to 45, monthly day 1 to 31 and copies 1 to 15, annual
			// day 1 to 31, month 1 to 12 and copies 1 to 5.
			this._dailyBackupCount = AddSpinEditControl(dailyBackupDateLayoutGroup, "", 1, 45);
			((FrameworkElement)this._dailyBackupCount.Parent).HorizontalAlignment = HorizontalAlignment.Right;
			LayoutGroupExt monthlyBackupDateLayoutGroup = AddLayoutGroup(autoBackupsDateLayoutGroup, Orientation.Horizontal, null, LayoutGroupView.Group, alignment: HorizontalAlignment.Stretch);
			this._monthlyBackupEnabled = AddBooleanControl(monthlyBackupDateLayoutGroup, QuataVik.SME.Common.Resources.PeriodicityMonthly, HorizontalAlignment.Left);
			this._monthlyBackupDay = AddSpinEditControl(monthlyBackupDateLayoutGroup, QuataVik.SME.Common.Resources.Day, 1, 31);
			this._monthlyBackupCount = AddSpinEditControl(monthlyBackupDateLayoutGroup, "", 1, 15);
			((FrameworkElement)this._monthlyBackupCount.Parent).HorizontalAlignment = HorizontalAlignment.Right;
			LayoutGroupExt annualBackupDateLayoutGroup = AddLayoutGroup(autoBackupsDateLayoutGroup, Orientation.Horizontal, null, LayoutGroupView.Group, alignment: HorizontalAlignment.Stretch);
			this._annualBackupEnabled = AddBooleanControl(annualBackupDateLayoutGroup, QuataVik.SME.Common.Resources.Annual, HorizontalAlignment.Left);
			this._annualBackupDay = AddSpinEditControl(annualBackupDateLayoutGroup, QuataVik.SME.Common.Resources.Day, 1, 31);
			this._annualBackupMonth = AddSpinEditControl(annualBackupDateLayoutGroup, QuataVik.SME.Common.Resources.Month.ToLower(), 1, 12);
			this._annualBackupCount = AddSpinEditControl(annualBackupDateLayoutGroup, "", 1, 5);
			((FrameworkElement)this._annualBackupCount.Parent).HorizontalAlignment = HorizontalAlignment.Right;

			// A nested vertical group with a top margin sets the login checkbox and the restore
			// button apart from the periodicity rows.
			autoBackupsDateLayoutGroup = AddLayoutGroup(autoBackupsDateLayoutGroup, Orientation.Vertical, null, LayoutGroupView.Group, alignment: HorizontalAlignment.Left);
			autoBackupsDateLayoutGroup.Margin = new Thickness(10, 25, 0, 0);
			this._createOnExistedLogin = AddBooleanControl(autoBackupsDateLayoutGroup, QuataVik.SME.Common.Resources.BackupOnExistedLogin, HorizontalAlignment.Left, false, "", true);
			this._restoreAutoBackupDefaultValues = AddButton(autoBackupsDateLayoutGroup, caption: QuataVik.SME.Common.Resources.RestoreDefaultValues);
			this._restoreAutoBackupDefaultValues.Click += new SafeEventHandler<RoutedEventArgs>(RestoreDefaultValues_Click).Handler;

			LoadAutoBackupProperties();
			SetAutoBackupEvents();
			SetReadonlyAutoBackupProperties();
		}
		
		/// <summary>
		/// Reads the backup settings of the logged-in database from the cloud service, using the
		/// application token, and copies them into the editors; the client is disposed when the
		/// method ends and any service error propagates to the caller.
		/// </summary>
		private void LoadAutoBackupProperties()
		{
			using var cloudClient = Settings.CloudClient;
			cloudClient.Token = Settings.GetApplicationToken();
			var cloudDatabaseInfo = cloudClient.PRIVIDEX.GetCloudDatabase(Settings.LoginService.DatabaseId);
			this._dailyBackupEnabled.IsChecked = cloudDatabaseInfo.DailyBackupEnabled;
			this._dailyBackupCount.Value = cloudDatabaseInfo.DailyBackupCount;
			this._monthlyBackupEnabled.IsChecked = cloudDatabaseInfo.MonthlyBackupEnabled;
			this._monthlyBackupDay.Value = cloudDatabaseInfo.MonthlyBackupDay;
			this._monthlyBackupCount.Value = cloudDatabaseInfo.MonthlyBackupCount;
			this._annualBackupEnabled.IsChecked = cloudDatabaseInfo.AnnualBackupEnabled;
			this._annualBackupDay.Value = cloudDatabaseInfo.AnnualBackupDay;
			this._annualBackupMonth.Value = cloudDatabaseInfo.AnnualBackupMonth;
			this._annualBackupCount.Value = cloudDatabaseInfo.AnnualBackupCount;
			this._createOnExistedLogin.IsChecked = cloudDatabaseInfo.CreateOnExistedLogin;
		}

		/// <summary>
		/// Sends the editor values back as a backup update request; the spin values are decimals
		/// and are cast to short, which the editors' limits keep within range.
		/// </summary>
		private void SetAutoBackupProperties()
		{
			var request = new CloudDatabaseBackupUpdateRequest()
			{
				DailyBackupEnabled = this._dailyBackupEnabled.IsChecked.Value,
				DailyBackupCount = (short)this._dailyBackupCount.Value,
				MonthlyBackupEnabled = this._monthlyBackupEnabled.IsChecked.Value,
				MonthlyBackupDay = (short)this._monthlyBackupDay.Value,
				MonthlyBackupCount = (short)this._monthlyBackupCount.Value,
				AnnualBackupEnabled = this._annualBackupEnabled.IsChecked.Value,
				AnnualBackupDay = (short)this._annualBackupDay.Value,
				AnnualBackupMonth = (short)this._annualBackupMonth.Value,
				AnnualBackupCount = (short)this._annualBackupCount.Value,
				CreateOnExistedLogin = this._createOnExistedLogin.IsChecked.Value
			};

			using var cloudClient = Settings.CloudClient;
			cloudClient.Token = Settings.GetApplicationToken();
			cloudClient.PRIVIDEX.UpdateCloudDatabaseBackupSettings(Settings.LoginService.DatabaseId, request);
		}

		/// <summary>
		/// Puts fixed default values back into the editors only; nothing reaches the cloud service
		/// until the dialog is saved.
		/// </summary>
		protected void RestoreDefaultValues_Click(object sender, RoutedEventArgs e)
		{
			this._dailyBackupEnabled.IsChecked = true;
			this._dailyBackupCount.EditValue = 35;
			this._monthlyBackupEnabled.IsChecked = true;
			this._monthlyBackupDay.EditValue = 1;
			this._monthlyBackupCount.EditValue = 11;
			this._annualBackupEnabled.IsChecked = true;
			this._annualBackupDay.EditValue = 15;
			this._annualBackupMonth.EditValue = 1;
			this._annualBackupCount.EditValue = 5;
			this._createOnExistedLogin.IsChecked = true;
		}

		/// <summary>
		/// Attached after the values are loaded, so setting them during loading does not run these
		/// handlers.
		/// </summary>
		private void SetAutoBackupEvents()
		{
			this._dailyBackupEnabled.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(DailyBackupEnabled_EditValueChanged).Handler;
			this._monthlyBackupEnabled.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(MonthlyBackupEnabled_EditValueChanged).Handler;
			this._annualBackupEnabled.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(AnnualBackupEnabled_EditValueChanged).Handler;
		}

		/// <summary>
		/// Editors are enabled only for an admin when PrilaLorLogin is false, and each count, day
		/// and month editor also needs its checkbox ticked. Example: an admin with monthly unticked
		/// gets an enabled monthly checkbox but disabled monthly day and count.
		/// </summary>
		private void SetReadonlyAutoBackupProperties()
		{
			bool isEnabled = Settings.LoginService.IsAdmin && !ConfigHelper.PrilaLorLogin;
			this._dailyBackupEnabled.IsEnabled = isEnabled;
			this._dailyBackupCount.IsEnabled = isEnabled && this._dailyBackupEnabled.IsChecked.Value;
			this._monthlyBackupEnabled.IsEnabled = isEnabled;
			this._monthlyBackupDay.IsEnabled = isEnabled && this._monthlyBackupEnabled.IsChecked.Value;
			this._monthlyBackupCount.IsEnabled = isEnabled && this._monthlyBackupEnabled.IsChecked.Value;
			this._annualBackupEnabled.IsEnabled = isEnabled;
			this._annualBackupDay.IsEnabled = isEnabled && this._annualBackupEnabled.IsChecked.Value;
			this._annualBackupMonth.IsEnabled = isEnabled && this._annualBackupEnabled.IsChecked.Value;
			this._annualBackupCount.IsEnabled = isEnabled && this._annualBackupEnabled.IsChecked.Value;
			this._createOnExistedLogin.IsEnabled = isEnabled;
			this._restoreAutoBackupDefaultValues.IsEnabled = isEnabled;
		}

		/// <summary>
		/// Keeps the daily count editable only while daily backups are on; the admin rule is not
		/// rechecked here, and for others the checkbox itself is disabled.
		/// </summary>
		private void DailyBackupEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			this._dailyBackupCount.IsEnabled = this._dailyBackupEnabled.IsChecked.Value;
		}
		
		/// <summary>
		/// Monthly day and count follow the monthly checkbox.
		/// </summary>
		private void MonthlyBackupEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			this._monthlyBackupDay.IsEnabled = this._monthlyBackupEnabled.IsChecked.Value;
			this._monthlyBackupCount.IsEnabled = this._monthlyBackupEnabled.IsChecked.Value;
		}

		/// <summary>
		/// Annual day, month and count follow the annual checkbox.
		/// </summary>
		private void AnnualBackupEnabled_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			this._annualBackupDay.IsEnabled = this._annualBackupEnabled.IsChecked.Value;
			this._annualBackupMonth.IsEnabled = this._annualBackupEnabled.IsChecked.Value;
			this._annualBackupCount.IsEnabled = this._annualBackupEnabled.IsChecked.Value;
		}

		/// <summary>
		/// Shows the selected item's header as the options panel caption and picks its help id for
		/// F1; the dictionary indexer throws for an item that was not added through
		/// AddMenuTreeViewItem.
		/// </summary>
		protected void MnuTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			TreeViewItem treeViewItem = (TreeViewItem) this._mnuTree.SelectedItem;
			this._panelOptions.Caption = (object) treeViewItem.Header.ToString();
			this._helpId = this._treeViewItemsHelpIds[treeViewItem.Name];
		}

		/// <summary>
		/// Fills the page setup panel the first time it becomes visible and records it, so its
		/// settings are saved only if it was opened.
		/// </summary>
		protected void PanelPageSetup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this._loadedPanels.Contains(this._panelPageSetup.Name))
				return;
			if (Convert.ToBoolean(e.NewValue))
			{
				this._panelPageSetup.FillSettings();
				this._loadedPanels.Add(this._panelPageSetup.Name);
			}
		}

		/// <summary>
		/// Unlike page setup and themes, this calls FillPanelGeneral on every show, so the override
		/// decides whether to rebuild.
		/// </summary>
		protected void PanelGeneral_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!Convert.ToBoolean(e.NewValue))
				return;
			this.FillPanelGeneral();
		}

		/// <summary>
		/// Fills the themes panel on its first show only and records it, so StoreThemesAndFonts
		/// runs only if the panel was opened.
		/// </summary>
		protected void PanelThemes_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this._loadedPanels.Contains(this._panelThemes.Name))
				return;
			if (Convert.ToBoolean(e.NewValue))
			{
				this._panelThemes.FillSettings();
				this._loadedPanels.Add(this._panelThemes.Name);
			}
		}

		protected void PanelCompany_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!Convert.ToBoolean(e.NewValue))
				return;
			this.FillPanelCompany();
		}

		/// <summary>
		/// FillPrintTemplates checks _loadedPanels itself, so later shows return immediately.
		/// </summary>
		protected void PanelPrintTemplates_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!Convert.ToBoolean(e.NewValue))
				return;
			this.FillPrintTemplates();
		}

		/// <summary>
		/// FillDocNumPanel also checks _loadedPanels, so the grid is built on the first show only.
		/// </summary>
		protected void PanelDocNumbers_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!Convert.ToBoolean(e.NewValue))
				return;
			this.FillDocNumPanel();
		}

		protected void PanelSystemConfigs_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (!Convert.ToBoolean(e.NewValue))
				return;
			this.FillPanelSystemConfigs();
		}

		/// <summary>
		/// Template parameter ids are document types offset by 400. Example: docType 3 gives 403,
		/// and GetPrintTemplateDocType(403) gives 3 back; Convert.ToInt16 throws if the result
		/// leaves the short range.
		/// </summary>
		protected static short GetPrintTemplateParamId(short docType) => Convert.ToInt16((int) docType + 400);

		public static short GetPrintTemplateDocType(short paramId) => Convert.ToInt16((int) paramId - 400);

		/// <summary>
		/// Reads the CEIP value from the application's key under the current user; a missing key or
		/// a missing value both give 1. The value is cast to int, so it has to be stored as a
		/// DWORD.
		/// </summary>
		private static int Get_CEIP_status()
		{
			int result;
			
			var participateStatus = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Settings.RegistryKey, false);
			if (participateStatus is null) result = 1;
			else
			{
				result = (int)participateStatus.GetValue("CEIP", 1);
				participateStatus.Close();
			}
			
			return result;
		}

		/// <summary>
		/// Updates the checkbox, then writes the value under the current user's key, creating the
		/// key when it is absent; StoreOptionsControlsInner calls this with the checkbox's own
		/// state.
		/// </summary>
		public void Set_CEIP_status(int value)
		{
			this._participateCEIP.IsChecked = (bool?)Convert.ToBoolean(value);
			
			var participateStatus = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Settings.RegistryKey);
			if (participateStatus is not null)
			{
				participateStatus.SetValue("CEIP", value);
				participateStatus.Close();
			}
		}

		/// <summary>
		/// Any non-zero stored value counts as participating, and with nothing stored the default 1
		/// makes this true.
		/// </summary>
		public static bool IsParamParticipateCEIP()
		{
			return Convert.ToBoolean((object) OptionsWindowBase.Get_CEIP_status());
		}

		/// <summary>
		/// SaveSettings' result decides FontOrThemeChanged.
		/// </summary>
		private void StoreThemesAndFonts() => this.FontOrThemeChanged = this._panelThemes.SaveSettings();

		/// <summary>
		/// Page setup keeps its own save logic; this only forwards to it.
		/// </summary>
		private void StorePageSetup() => this._panelPageSetup.SaveOptions();

		/// <summary>
		/// Добавляет в меню быстрого вызова контроллера с заданным именем
		/// </summary>
		protected TreeViewItem AddMenuTreeViewItem(string name, string header, string helpId)
		{
			// Names must be unique, because the help id dictionary uses Add, which throws on a
			// duplicate key. The negative left margin pulls items toward the tree's edge.
			TreeViewItem treeViewItem = new TreeViewItem()
			{
				Header = (object) header,
				Name = name,
				Margin = new Thickness(-15.0, 0.0, 0.0, 0.0)
			};
			this._mnuTree.Items.Add((object) treeViewItem);
			this._treeViewItemsHelpIds.Add(name, helpId);
			return treeViewItem;
		}

		/// <summary>
		/// Добавляет в контроллер настроек контрол с заданным именем
		/// </summary>
		protected LayoutControl AddMenuLayoutControl(TreeViewItem menuTreeViewItem, string name)
		{
			// Vertical and stretched so the panel fills the options area; the visibility binding
			// makes it one of the panels chosen by the tree, only one of which is shown at a time.
			LayoutControl layoutControl = new LayoutControl()
			{
				Name = name,
				Orientation = Orientation.Vertical,
				VerticalAlignment = VerticalAlignment.Stretch
			};

			this.BindVisibility((FrameworkElement) layoutControl, menuTreeViewItem);
			this._optionsPanels.Children.Add((UIElement) layoutControl);
			return layoutControl;
		}

		/// <summary>
		/// Dates go through Convertor.ConvertDateOnlyToString, the counterpart of the
		/// ConvertStringToDateOnly call that seeded the editor; all other controls go through the
		/// generic helper and Convert.ToString.
		/// </summary>
		protected static string? GetControlValue(Control control)
		{
			return control is DateEditControl dateEditControl ?
				Convertor.ConvertDateOnlyToString(dateEditControl.EditValue) : Convert.ToString(ControlsHelper.GetControlValue(control));
		}

		/// <summary>
		/// Wraps a control in a labelled layout item; with a null container the item is built but
		/// not attached, and is still returned.
		/// </summary>
		protected static LayoutItemWithRequired AddLayoutItem(LayoutGroup? container, UIElement myControl, string caption, HorizontalAlignment horizontalAlignment)
		{
			LayoutItemWithRequired layoutItemWithRequired = new LayoutItemWithRequired()
			{
				Label = (object)caption,
				HorizontalAlignment = horizontalAlignment,
				Content = (UIElement)myControl
			};
			container?.Children.Add((UIElement)layoutItemWithRequired);
			return layoutItemWithRequired;
		}
		/// <summary>
		/// The header is set only for non-blank text, and groups default to collapsible and
		/// collapsed, so callers wanting an always-open group pass false for both, as the
		/// user-parameter rows do.
		/// </summary>
		public static LayoutGroupExt AddLayoutGroup(
		  LayoutGroup? container,
		  Orientation orientation,
		  string? header,
		  LayoutGroupView view,
		  HorizontalAlignment alignment = HorizontalAlignment.Stretch,
		  string? name = "",
		  bool isCollapsible = true,
		  bool isCollapsed = true)
		{
			LayoutGroupExt layoutGroupExt = new LayoutGroupExt()
			{
				View = view,
				Orientation = orientation,
				Name = name,
				IsCollapsible = isCollapsible,
				IsCollapsed = isCollapsed,
				HorizontalAlignment = alignment
			};
			if (!string.IsNullOrWhiteSpace(header))
				layoutGroupExt.Header = (object)header;
			container?.Children.Add((UIElement)layoutGroupExt);
			return layoutGroupExt;
		}

		/// <summary>
		/// Добавляет в контроллер панель с зафиксированным контролом
		/// </summary>
		protected void AddControl(LayoutGroup panel, Control control, UsersParamButton? usersParamButton, bool userParam, bool paramUseFromCache, string valueFromService,
			bool showOnlyUserValue = false)
		{
			// The parameter id comes from the control name: the Param_ prefix is cut off and the
			// rest is parsed as a short, so "Param_125" gives 125 and a name without a numeric
			// suffix throws. A panel's list is created with its first control.
			if (this._controlsByPanels.TryGetValue(panel.Name, out List<ControlDesc> list))
				list.Add(new ControlDesc(Convert.ToInt16(control.Name.Substring(OptionsWindowBase._controlNamePrefix.Length)), control, usersParamButton, userParam, paramUseFromCache,
					valueFromService, showOnlyUserValue));
			else
				this._controlsByPanels.Add(panel.Name, new List<ControlDesc>(1)
				{
					new ControlDesc(Convert.ToInt16(control.Name.Substring(OptionsWindowBase._controlNamePrefix.Length)), control, usersParamButton, userParam, paramUseFromCache,
					valueFromService, showOnlyUserValue)
				});
		}

		/// <summary>
		/// Grids are recorded with their cache flag, which StoreOptionsGridInner checks when a row
		/// changes.
		/// </summary>
		protected void AddGridControl(DocumentGridControl control, bool paramUseFromCache)
		{
			_loadedGridControls.Add(new GridControlDesc(control, paramUseFromCache));
		}

		/// <summary>
		/// Добавляет в панель контрол с кнопками по выводу окна управления правами
		/// </summary>
		protected static UsersParamButton AddUserParamButton<T>(LayoutGroup layoutGroup, ParameterDefinition<T> parameterDefinition, Control connControl)
		{
			// The button gets the parameter id, caption and the edited control; it is visible only
			// to admins and collapsed for everyone else.
			UsersParamButton usersParamButton = new UsersParamButton(parameterDefinition.Id, parameterDefinition.Caption, connControl, Settings.LoginService.IsAdmin)
			{
				Visibility = Settings.LoginService.IsAdmin ? Visibility.Visible : Visibility.Collapsed
			};
			layoutGroup.Children.Add((UIElement) usersParamButton);
			return usersParamButton;
		}

		/// <summary>
		/// Every parameter-bound overload follows this shape. A user parameter gets a horizontal
		/// row holding the editor and the users button; otherwise the editor goes straight into the
		/// container and the button is null. The editor is enabled only for admins, seeded from
		/// ParametersFromService and registered under panel with that same string as its baseline.
		/// </summary>
		protected DropDownCommentControl AddDropDownCommentControl(
			LayoutGroup panel,
			LayoutGroup container,
			ParameterDefinition<string> parameterDefinition,
			bool isRequired,
			IDropDownView idv,
			short length,
			out UsersParamButton? usersParamButton,
			HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
			string? caption = null)
		{
			DropDownCommentControl dropDownCommentControl;
			if (parameterDefinition.UserParam)
			{
				LayoutGroupExt layoutGroupExt = AddLayoutGroup(container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				dropDownCommentControl = AddDropDownCommentControl(layoutGroupExt, caption ?? parameterDefinition.Caption, isRequired, idv, length, horizontalAlignment,
					OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = AddUserParamButton(layoutGroupExt, parameterDefinition, dropDownCommentControl);
			}
			else
			{
				dropDownCommentControl = AddDropDownCommentControl(container, caption ?? parameterDefinition.Caption, isRequired, idv, length, horizontalAlignment,
					OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = null;
			}
			// Non-admins get a disabled editor: they see the value but cannot change it.
			dropDownCommentControl.IsEnabled = Settings.LoginService.IsAdmin;
			dropDownCommentControl.Text = OptionsWindowBase.ParametersFromService[parameterDefinition.Id];
			AddControl(panel, dropDownCommentControl,
				usersParamButton,
				parameterDefinition.UserParam,
				parameterDefinition.UseFromCacheUI,
				OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return dropDownCommentControl;
		}

		/// <summary>
		/// Builds the basic editor with label, required-state binding, data view, length limit and
		/// owner; the text starts empty until the parameter overload sets it.
		/// </summary>
		protected DropDownCommentControl AddDropDownCommentControl(
			LayoutGroup container,
			string caption,
			bool isRequired,
			IDropDownView idv,
			short length = 50,
			HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
			string name = "")
		{
			DropDownCommentControl dropDownCommentControl = new DropDownCommentControl()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem(container, dropDownCommentControl, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding(dropDownCommentControl, layoutItemWithRequired);
			dropDownCommentControl.IsRequired = isRequired;
			dropDownCommentControl.DataView = (IDropDownView) idv;
			dropDownCommentControl.MaxLength = length;
			dropDownCommentControl.MinWidth = 5.0;
			dropDownCommentControl.Owner = (Window) this;
			dropDownCommentControl.Text = "";
			// Example: length 50 gives the width SizeCalculator returns for 50 characters; with
			// Stretch no fixed width is set and the layout decides.
			if (horizontalAlignment != HorizontalAlignment.Stretch)
				dropDownCommentControl.Width = (double) SizeCalculator.WidthForString((int) length);
			TabValidationHelper.RegisterControl(dropDownCommentControl);
			return dropDownCommentControl;
		}

		/// <summary>
		/// Same shape as the drop-down comment overload, for a plain text editor.
		/// </summary>
		protected TextEditExt AddStringControl(
			LayoutGroup panel,
			LayoutGroup container,
			ParameterDefinition<string> parameterDefinition,
			bool isRequired,
			short length,
			out UsersParamButton? usersParamButton,
			HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
			string? caption = null)
		{
			TextEditExt textEditExt;
			if (parameterDefinition.UserParam)
			{
				LayoutGroupExt layoutGroupExt = AddLayoutGroup(container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				textEditExt = AddStringControl(layoutGroupExt, caption ?? parameterDefinition.Caption, isRequired, length, horizontalAlignment,
					OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = AddUserParamButton(layoutGroupExt, parameterDefinition, textEditExt);
			}
			else
			{
				textEditExt = AddStringControl(container, caption ?? parameterDefinition.Caption, isRequired, length, horizontalAlignment,
					OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = null;
			}
			textEditExt.IsEnabled = Settings.LoginService.IsAdmin;
			textEditExt.Text = OptionsWindowBase.ParametersFromService[parameterDefinition.Id];
			AddControl(panel, textEditExt,
				usersParamButton,
				parameterDefinition.UserParam,
				parameterDefinition.UseFromCacheUI,
				OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return textEditExt;
		}

		/// <summary>
		/// Static builder for a text editor limited to length characters.
		/// </summary>
		public static TextEditExt AddStringControl(
		  LayoutGroup container,
		  string caption,
		  bool isRequired,
		  short length,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "")
		{
			TextEditExt textEditExt = new TextEditExt()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)textEditExt, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding((Control)textEditExt, layoutItemWithRequired);
			textEditExt.IsRequired = isRequired;
			textEditExt.MaxLength = (int)length;
			textEditExt.MinWidth = 5.0;
			if (horizontalAlignment != HorizontalAlignment.Stretch)
				textEditExt.Width = (double)SizeCalculator.WidthForString((int)length);
			TabValidationHelper.RegisterControl((Control)textEditExt);
			return textEditExt;
		}

		/// <summary>
		/// Width example: length 20 with two estimated buttons gives the width for 20 characters
		/// plus 40.
		/// </summary>
		public ButtonEditExt AddButtonEditControl(
		  LayoutGroup container,
		  string caption,
		  bool isRequired,
		  short length,
		  short estimatedButtonsCount = 1,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "")
		{
			ButtonEditExt buttonEditExt = new ButtonEditExt()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)buttonEditExt, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding((Control)buttonEditExt, layoutItemWithRequired);
			buttonEditExt.IsRequired = isRequired;
			buttonEditExt.MaxLength = (int)length;
			buttonEditExt.MinWidth = 5.0;
			buttonEditExt.Owner = this;
			if (horizontalAlignment != HorizontalAlignment.Stretch)
				buttonEditExt.Width = (double)SizeCalculator.WidthForString((int)length) + 20.0 * (double)estimatedButtonsCount;
			TabValidationHelper.RegisterControl((Control)buttonEditExt);
			return buttonEditExt;
		}

		/// <summary>
		/// Adds one editor button with a glyph and tooltip; content is set only when one is given.
		/// </summary>
		public static ButtonInfo AddButtonInfoToButtonEdit(
		  ButtonEditExt buttonEdit,
		  GlyphKind glyph,
		  string tooltip = "",
		  object? content = null)
		{
			ButtonInfo buttonInfo1 = new ButtonInfo();
			buttonInfo1.GlyphKind = glyph;
			buttonInfo1.ToolTip = (object)tooltip;
			ButtonInfo buttonInfo2 = buttonInfo1;
			if (content != null)
				buttonInfo2.Content = content;
			buttonEdit.Buttons.Add((EditorButton)buttonInfo2);
			return buttonInfo2;
		}

		/// <summary>
		/// Same shape as the other parameter overloads, for multi-line text.
		/// </summary>
		protected MemoEditControl AddMemoControl(
		  LayoutGroup panel,
		  LayoutGroup container,
		  ParameterDefinition<string> parameterDefinition,
		  bool isRequired,
		  short length,
		  out UsersParamButton usersParamButton,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string? caption = null)
		{
			MemoEditControl memoEditControl;
			if (parameterDefinition.UserParam)
			{
				LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup((LayoutGroup)container, Orientation.Horizontal, "", LayoutGroupView.Group, HorizontalAlignment.Stretch, "", false, false);
				memoEditControl = this.AddMemoControl((LayoutGroup)layoutGroupExt, caption ?? parameterDefinition.Caption, isRequired, length, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = OptionsWindowBase.AddUserParamButton<string>((LayoutGroup)layoutGroupExt, parameterDefinition, (Control)memoEditControl);
			}
			else
			{
				memoEditControl = this.AddMemoControl(container, caption ?? parameterDefinition.Caption, isRequired, length, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = (UsersParamButton)null;
			}
			memoEditControl.IsEnabled = Settings.LoginService.IsAdmin;
			memoEditControl.Text = OptionsWindowBase.ParametersFromService[parameterDefinition.Id];
			this.AddControl(panel, (Control)memoEditControl, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return memoEditControl;
		}

		/// <summary>
		/// The caption also serves as the memo's drop-down caption, and the minimum width is 32
		/// rather than 5.
		/// </summary>
		public MemoEditControl AddMemoControl(
		  LayoutGroup container,
		  string caption,
		  bool isRequired,
		  short length,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "")
		{
			MemoEditControl memoEditControl = new MemoEditControl()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)memoEditControl, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding((Control)memoEditControl, layoutItemWithRequired);
			memoEditControl.IsRequired = isRequired;
			memoEditControl.MaxLength = (int)length;
			memoEditControl.Owner = (Window)this;
			memoEditControl.DropDownCaption = caption;
			memoEditControl.MinWidth = 32.0;
			if (horizontalAlignment != HorizontalAlignment.Stretch)
				memoEditControl.Width = (double)SizeCalculator.WidthForString((int)length);
			TabValidationHelper.RegisterControl((Control)memoEditControl);
			return memoEditControl;
		}

		/// <summary>
		/// Date overload. In showOnlyUserValue mode there is no users button and the enabled state
		/// is not tied to admin rights, so every user can edit the value, which is then stored
		/// under their own user id; the starting value still comes from ParametersFromService.
		/// </summary>
		protected DateEditControl AddDateControl(
		  LayoutGroup panel,
		  LayoutGroup container,
		  ParameterDefinition<DateTime?> parameterDefinition,
		  bool isRequired,
		  out UsersParamButton usersParamButton,
		  bool showOnlyUserValue = false,
		  bool useLongDate = false,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string? caption = null)
		{
			DateEditControl dateEditControl;
			if (parameterDefinition.UserParam && !showOnlyUserValue)
			{
				LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup((LayoutGroup)container, Orientation.Horizontal, "", LayoutGroupView.Group, HorizontalAlignment.Stretch, "", false, false);
				dateEditControl = OptionsWindowBase.AddDateControl((LayoutGroup)layoutGroupExt, caption ?? parameterDefinition.Caption, isRequired, useLongDate, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = OptionsWindowBase.AddUserParamButton<DateTime?>((LayoutGroup)layoutGroupExt, parameterDefinition, (Control)dateEditControl);
			}
			else
			{
				dateEditControl = OptionsWindowBase.AddDateControl(container, caption ?? parameterDefinition.Caption, isRequired, useLongDate, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = (UsersParamButton)null;
			}
			if (!showOnlyUserValue)
				dateEditControl.IsEnabled = Settings.LoginService.IsAdmin;
			// The service string is parsed into the editor, while the raw string is kept as the
			// baseline compared on save.
			dateEditControl.EditValue = Convertor.ConvertStringToDateOnly(OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			this.AddControl(panel, (Control)dateEditControl, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return dateEditControl;
		}

		/// <summary>
		/// Same as the DateTime? overload, for DateOnly? definitions.
		/// </summary>
		protected DateEditControl AddDateControl(LayoutGroup panel, LayoutGroup container, ParameterDefinition<DateOnly?> parameterDefinition, bool isRequired, out UsersParamButton usersParamButton, bool showOnlyUserValue = false, bool useLongDate = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string? caption = null)
		{
			DateEditControl dateEditControl;
			if (parameterDefinition.UserParam && !showOnlyUserValue)
			{
				LayoutGroupExt layoutGroupExt = AddLayoutGroup(container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				dateEditControl = AddDateControl(layoutGroupExt, caption ?? parameterDefinition.Caption, isRequired, useLongDate, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = AddUserParamButton(layoutGroupExt, parameterDefinition, dateEditControl);
			}
			else
			{
				dateEditControl = AddDateControl(container, caption ?? parameterDefinition.Caption, isRequired, useLongDate, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = null;
			}
			if (!showOnlyUserValue)
				dateEditControl.IsEnabled = Settings.LoginService.IsAdmin;
			dateEditControl.EditValue = Convertor.ConvertStringToDateOnly(OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			AddControl(panel, dateEditControl, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return dateEditControl;
		}

		/// <summary>
		/// Static builder; the width comes from the long or short date format rather than from a
		/// length.
		/// </summary>
		public static DateEditControl AddDateControl(
		  LayoutGroup container,
		  string caption,
		  bool isRequired,
		  bool useLongDate = false,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "")
		{
			DateEditControl dateEditControl = new DateEditControl()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem(container, dateEditControl, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding(dateEditControl, layoutItemWithRequired);
			dateEditControl.UseLongDate = useLongDate;
			dateEditControl.IsRequired = isRequired;
			dateEditControl.Width = (double)SizeCalculator.WidthForDate(useLongDate);
			TabValidationHelper.RegisterControl((Control)dateEditControl);
			return dateEditControl;
		}

		/// <summary>
		/// Static builder for a time editor whose width depends on whether seconds are shown.
		/// </summary>
		public static TimeEditControl AddTimeControl(
		  LayoutGroup container,
		  string caption,
		  bool isRequired,
		  bool showSeconds = false,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "")
		{
			TimeEditControl timeEditControl = new TimeEditControl()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem(container, timeEditControl, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding(timeEditControl, layoutItemWithRequired);
			timeEditControl.ShowSeconds = showSeconds;
			timeEditControl.IsRequired = isRequired;
			timeEditControl.Width = (double)SizeCalculator.WidthForTime(showSeconds);
			TabValidationHelper.RegisterControl(timeEditControl);
			return timeEditControl;
		}

		/// <summary>
		/// Numeric overload; the service string is parsed to decimal before the editor exists so it
		/// can be handed in as the initial value.
		/// </summary>
		protected PopupCalcEditExt AddNumericControl<T>(
		  LayoutGroup panel,
		  LayoutGroup container,
		  ParameterDefinition<T> parameterDefinition,
		  bool isRequired,
		  short length,
		  short precision,
		  out UsersParamButton usersParamButton,
		  bool allowNegativeNumbers = false,
		  bool useCurrencyFormat = true,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string? caption = null)
		{
			PopupCalcEditExt popupCalcEditExt;
			decimal num1 = Convertor.ConvertStringToDecimal(OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			if (parameterDefinition.UserParam)
			{
				LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup(container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				popupCalcEditExt = OptionsWindowBase.AddNumericControl(layoutGroupExt, caption ?? parameterDefinition.Caption, isRequired, length, precision, allowNegativeNumbers, useCurrencyFormat, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString(), num1);
				usersParamButton = OptionsWindowBase.AddUserParamButton<T>((LayoutGroup)layoutGroupExt, parameterDefinition, (Control)popupCalcEditExt);
			}
			else
			{
				popupCalcEditExt = OptionsWindowBase.AddNumericControl(container, caption ?? parameterDefinition.Caption, isRequired, length, precision, allowNegativeNumbers, useCurrencyFormat, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString(), num1);
				usersParamButton = (UsersParamButton)null;
			}
			popupCalcEditExt.IsEnabled = Settings.LoginService.IsAdmin;
			this.AddControl(panel, (Control)popupCalcEditExt, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return popupCalcEditExt;
		}

		/// <summary>
		/// The mask is a currency or plain number format built by DecimalExtension from length and
		/// precision; the width also follows length.
		/// </summary>
		public static PopupCalcEditExt AddNumericControl(
		  LayoutGroup container,
		  string caption,
		  bool isRequired,
		  short length,
		  short precision = 0,
		  bool allowNegativeNumbers = false,
		  bool useCurrencyFormat = true,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "",
		  decimal value = 0)
		{
			PopupCalcEditExt popupCalcEditExt = new PopupCalcEditExt()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)popupCalcEditExt, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding((Control)popupCalcEditExt, layoutItemWithRequired);
			popupCalcEditExt.IsRequired = isRequired;
			popupCalcEditExt.AllowNegativeNumbers = allowNegativeNumbers;
			popupCalcEditExt.Mask = useCurrencyFormat ? DecimalExtension.GetCurrencyFormat(length, precision) : DecimalExtension.GetNumberFormat(length, precision);
			popupCalcEditExt.Precision = (int)precision;
			popupCalcEditExt.Width = (double)SizeCalculator.WidthForNumber(length);
			popupCalcEditExt.EditValue = (object)value;
			TabValidationHelper.RegisterControl((Control)popupCalcEditExt);
			return popupCalcEditExt;
		}

		/// <summary>
		/// Boolean overload. A user parameter in showOnlyUserValue mode shows the current user's
		/// own value; otherwise the service string is parsed. The baseline is the box's initial
		/// state as text rather than the raw service string.
		/// </summary>
		protected CheckEditExt AddBooleanControl(
		  LayoutGroup panel,
		  LayoutGroup container,
		  ParameterDefinition<bool> parameterDefinition,
		  out UsersParamButton usersParamButton,
		  bool showOnlyUserValue = false,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string? caption = null,
		  bool showCaptionAtRight = false,
		  bool addPadding = false)
		{
			if (caption == null)
				caption = parameterDefinition.Caption;
			CheckEditExt checkEditExt;
			if (parameterDefinition.UserParam && !showOnlyUserValue)
			{
				LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup(container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				checkEditExt = OptionsWindowBase.AddBooleanControl((LayoutGroup)layoutGroupExt, caption, horizontalAlignment, name: OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = OptionsWindowBase.AddUserParamButton<bool>((LayoutGroup)layoutGroupExt, parameterDefinition, (Control)checkEditExt);
			}
			else
			{
				usersParamButton = null;
				// With showCaptionAtRight the box is created without a label, and the caption
				// becomes a text block after it in a horizontal row.
				if (showCaptionAtRight)
				{
					LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup(container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
					checkEditExt = OptionsWindowBase.AddBooleanControl((LayoutGroup)layoutGroupExt, "", horizontalAlignment, false, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString(), false, addPadding);
					OptionsWindowBase.AddTextBlock(layoutGroupExt, caption, new Thickness(0.0, 3.0, 0.0, 0.0), addPadding: addPadding);
				}
				else
					checkEditExt = OptionsWindowBase.AddBooleanControl((LayoutGroup)container, caption, horizontalAlignment, false, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString(), false, false);
			}
			if (!showOnlyUserValue)
				checkEditExt.IsEnabled = Settings.LoginService.IsAdmin;
			// & on two bools is a logical and that evaluates both operands; here it just selects
			// the value source.
			checkEditExt.IsChecked = new bool?(parameterDefinition.UserParam & showOnlyUserValue ? Settings.ParametersService.GetCurrentUserBoolParam(parameterDefinition) : Convertor.ConvertStringToBool(OptionsWindowBase.ParametersFromService[parameterDefinition.Id]));
			this.AddControl(panel, (Control)checkEditExt, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, checkEditExt.IsChecked.ToString(), showOnlyUserValue);
			return checkEditExt;
		}

		/// <summary>
		/// Static builder; unlike the other editors it binds read-only state rather than required
		/// state, and it starts unchecked.
		/// </summary>
		public static CheckEditExt AddBooleanControl(
		  LayoutGroup container,
		  string caption,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  bool isThreeState = false,
		  string name = "",
		  bool showCaptionAtRight = false,
		  bool addPadding = false)
		{
			if (showCaptionAtRight)
			{
				LayoutGroupExt container1 = OptionsWindowBase.AddLayoutGroup(container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				CheckEditExt checkEditExt = OptionsWindowBase.AddBooleanControl((LayoutGroup)container1, "", horizontalAlignment, false, name, false, addPadding);
				OptionsWindowBase.AddTextBlock(container1, caption, new Thickness(0.0, 3.0, 0.0, 0.0), addPadding: addPadding);
				return checkEditExt;
			}
			CheckEditExt checkEditExt1 = new CheckEditExt()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)checkEditExt1, caption, horizontalAlignment);
			CommonEventHandlers.AddIsReadonlyBinding((Control)checkEditExt1, layoutItemWithRequired);
			// addPadding lifts the item by 4 pixels.
			if (addPadding)
				layoutItemWithRequired.Padding = new Thickness(0.0, -4.0, 0.0, 0.0);
			checkEditExt1.Focusable = true;
			checkEditExt1.IsChecked = new bool?(false);
			checkEditExt1.IsThreeState = isThreeState;
			return checkEditExt1;
		}

		/// <summary>
		/// Text block in an unlabelled layout item; long text wraps, bold is optional, and
		/// addPadding lifts it by 3 pixels.
		/// </summary>
		public static TextBlock AddTextBlock(LayoutGroup container, string text, Thickness margin, bool isBold = false, bool addPadding = false)
		{
			TextBlock textBlock = new TextBlock()
			{
				Text = text,
				Margin = margin,
				TextWrapping = TextWrapping.Wrap
			};
			if (isBold)
				textBlock.FontWeight = FontWeights.Bold;
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem(container, (UIElement) textBlock, "", HorizontalAlignment.Left);
			if (addPadding)
				layoutItemWithRequired.Padding = new Thickness(0.0, -3.0, 0.0, 0.0);
			CommonEventHandlers.AddIsReadonlyBinding(textBlock, layoutItemWithRequired);
			return textBlock;
		}

		/// <summary>
		/// Same shape for a code drop-down; inside the user-parameter row its comment part is
		/// hidden.
		/// </summary>
		protected DropDownControl AddDropDownControl(
		  LayoutGroup panel,
		  LayoutGroup container,
		  ParameterDefinition<string> parameterDefinition,
		  bool isRequired,
		  IDropDownView idv,
		  out UsersParamButton usersParamButton,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string? caption = null)
		{
			DropDownControl dropDownControl;
			if (parameterDefinition.UserParam)
			{
				LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup((LayoutGroup)container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				dropDownControl = this.AddDropDownControl((LayoutGroup)layoutGroupExt, caption ?? parameterDefinition.Caption, isRequired, idv, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				dropDownControl.ShowComment = false;
				usersParamButton = OptionsWindowBase.AddUserParamButton<string>((LayoutGroup)layoutGroupExt, parameterDefinition, (Control)dropDownControl);
			}
			else
			{
				dropDownControl = this.AddDropDownControl(container, caption ?? parameterDefinition.Caption, isRequired, idv, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = (UsersParamButton)null;
			}
			dropDownControl.IsEnabled = Settings.LoginService.IsAdmin;
			// The service string is applied through Code.
			dropDownControl.Code = OptionsWindowBase.ParametersFromService[parameterDefinition.Id];
			this.AddControl(panel, (Control)dropDownControl, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return dropDownControl;
		}

		/// <summary>
		/// Tab validation is registered on the inner code editor rather than the composite control.
		/// With Stretch the comment editor's maximum width is lifted so it can grow.
		/// </summary>
		public DropDownControl AddDropDownControl(
		  LayoutGroup container,
		  string caption,
		  bool isRequired,
		  IDropDownView idv,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "")
		{
			DropDownControl dropDownControl = new DropDownControl()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)dropDownControl, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding((Control)dropDownControl, layoutItemWithRequired);
			dropDownControl.IsRequired = isRequired;
			dropDownControl.DataView = (IDropDownView)idv;
			dropDownControl.Owner = (Window)this;
			dropDownControl.Code = "";
			TabValidationHelper.RegisterControl((Control)dropDownControl.InnerCodeEdit);
			if (horizontalAlignment == HorizontalAlignment.Stretch)
				dropDownControl.InnerCommentEdit.MaxWidth = double.PositiveInfinity;
			return dropDownControl;
		}

		/// <summary>
		/// Same shape for a multi-select drop-down; the service string is applied as
		/// SelectedString.
		/// </summary>
		protected MultiSelectDropDownControl AddMultiSelectDropDownControl(
		  LayoutGroup panel,
		  LayoutGroup container,
		  ParameterDefinition<string> parameterDefinition,
		  bool isRequired,
		  IDropDownView idv,
		  out UsersParamButton usersParamButton,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string? caption = null)
		{
			MultiSelectDropDownControl selectDropDownControl;
			if (parameterDefinition.UserParam)
			{
				LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup(container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				selectDropDownControl = this.AddMultiSelectDropDownControl(layoutGroupExt, caption ?? parameterDefinition.Caption, isRequired, idv, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = OptionsWindowBase.AddUserParamButton<string>(layoutGroupExt, parameterDefinition, selectDropDownControl);
			}
			else
			{
				selectDropDownControl = this.AddMultiSelectDropDownControl(container, caption ?? parameterDefinition.Caption, isRequired, idv, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = null;
			}
			selectDropDownControl.IsEnabled = Settings.LoginService.IsAdmin;
			selectDropDownControl.SelectedString = OptionsWindowBase.ParametersFromService[parameterDefinition.Id];
			this.AddControl(panel, (Control)selectDropDownControl, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return selectDropDownControl;
		}

		/// <summary>
		/// Starts with an empty selection and registers its inner code editor for tab validation.
		/// </summary>
		public MultiSelectDropDownControl AddMultiSelectDropDownControl(
		  LayoutGroup container,
		  string caption,
		  bool isRequired,
		  IDropDownView idv,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "")
		{
			MultiSelectDropDownControl selectDropDownControl = new MultiSelectDropDownControl()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)selectDropDownControl, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding((Control)selectDropDownControl, layoutItemWithRequired);
			selectDropDownControl.IsRequired = isRequired;
			selectDropDownControl.DataView = (IDropDownView)idv;
			selectDropDownControl.Owner = (Window)this;
			selectDropDownControl.SelectedString = "";
			TabValidationHelper.RegisterControl((Control)selectDropDownControl.InnerCodeEdit);
			return selectDropDownControl;
		}

		/// <summary>
		/// Plain button in a layout item that is not a tab stop by default. Without an image the
		/// caption is the content; with one, the content is a 16 by 16 image followed by the
		/// caption when it is not blank.
		/// </summary>
		public static Button AddButton(
		  LayoutGroup container,
		  string imageURI = "",
		  string caption = "",
		  string labelCaption = "",
		  string tooltip = "",
		  bool isTabStop = false,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "")
		{
			Button button = new Button()
			{
				Name = name
			};
			OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)button, labelCaption, horizontalAlignment);
			if (!string.IsNullOrEmpty(tooltip))
				button.ToolTip = (object)tooltip;
			button.IsTabStop = isTabStop;
			button.Margin = new Thickness(2.0, 0.0, 0.0, 2.0);
			if (string.IsNullOrWhiteSpace(imageURI))
			{
				button.Content = (object)caption;
			}
			else
			{
				StackPanel stackPanel = new StackPanel();
				stackPanel.Orientation = Orientation.Horizontal;
				ImageSource image = ImageService.GetImage(imageURI);
				DXImage dxImage = new DXImage()
				{
					Source = image,
					Width = 16.0,
					Height = 16.0
				};
				stackPanel.Children.Add((UIElement) dxImage);
				if (!string.IsNullOrWhiteSpace(caption))
				{
					TextBlock textBlock = new TextBlock()
					{
						Text = caption,
						Margin = new Thickness(3.0, 0.0, 0.0, 0.0)
					};
					stackPanel.Children.Add((UIElement) textBlock);
				}
				// Negative side margins widen the space the image and caption get inside the
				// button.
				stackPanel.Margin = new Thickness(-7.0, 0.0, -7.0, 0.0);
				button.Content = (object) stackPanel;
			}
			return button;
		}

		/// <summary>
		/// Glyph button; the caption is used both as the layout label and as the button content,
		/// with glyph size, alignment and offset taken from the arguments.
		/// </summary>
		public static SimpleButton AddSimpleButton(
		  LayoutGroup container,
		  double glyphHeight,
		  double glyphWidth,
		  string imageURI = "",
		  string caption = "",
		  string labelCaption = "",
		  string tooltip = "",
		  bool isTabStop = false,
		  Dock glyphAlignment = Dock.Top,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  double glyphToContentOffset = 0.0,
		  string name = "")
		{
			SimpleButton simpleButton = new SimpleButton()
			{
				Name = name
			};
			OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)simpleButton, caption, horizontalAlignment);
			if (!string.IsNullOrEmpty(tooltip))
				simpleButton.ToolTip = (object)tooltip;
			simpleButton.IsTabStop = isTabStop;
			simpleButton.Margin = new Thickness(2.0, 0.0, 0.0, 2.0);
			simpleButton.Content = (object)caption;
			simpleButton.GlyphToContentOffset = glyphToContentOffset;
			simpleButton.Glyph = ImageService.GetImage(imageURI);
			simpleButton.GlyphHeight = new double?(glyphHeight);
			simpleButton.GlyphWidth = new double?(glyphWidth);
			simpleButton.GlyphAlignment = glyphAlignment;
			return simpleButton;
		}

		/// <summary>
		/// Same shape for a combo box; the service string is applied as Text.
		/// </summary>
		protected ComboBoxEditExt AddComboBoxControl(
		  LayoutGroup panel,
		  LayoutGroup container,
		  ParameterDefinition<string> parameterDefinition,
		  short length,
		  bool isRequired,
		  ArrayList itemsSource,
		  out UsersParamButton usersParamButton,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string? caption = null)
		{
			ComboBoxEditExt comboBoxEditExt;
			if (parameterDefinition.UserParam)
			{
				LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup((LayoutGroup)container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				comboBoxEditExt = OptionsWindowBase.AddComboBoxControl((LayoutGroup)layoutGroupExt, caption ?? parameterDefinition.Caption, length, isRequired, itemsSource, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = OptionsWindowBase.AddUserParamButton<string>((LayoutGroup)layoutGroupExt, parameterDefinition, (Control)comboBoxEditExt);
			}
			else
			{
				comboBoxEditExt = OptionsWindowBase.AddComboBoxControl(container, caption ?? parameterDefinition.Caption, length, isRequired, itemsSource, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = (UsersParamButton)null;
			}
			comboBoxEditExt.IsEnabled = Settings.LoginService.IsAdmin;
			comboBoxEditExt.Text = OptionsWindowBase.ParametersFromService[parameterDefinition.Id];
			this.AddControl(panel, (Control)comboBoxEditExt, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return comboBoxEditExt;
		}

		/// <summary>
		/// Items come from the given ArrayList; the width follows length unless the layout
		/// stretches the editor.
		/// </summary>
		public static ComboBoxEditExt AddComboBoxControl(
		  LayoutGroup container,
		  string caption,
		  short length,
		  bool isRequired,
		  ArrayList itemsSource,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "")
		{
			ComboBoxEditExt comboBoxEditExt = new ComboBoxEditExt()
			{
				Name = name
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)comboBoxEditExt, caption, horizontalAlignment);
			CommonEventHandlers.AddIsRequiredBinding((Control)comboBoxEditExt, layoutItemWithRequired);
			comboBoxEditExt.IsRequired = isRequired;
			comboBoxEditExt.MaxLength = (int)length;
			comboBoxEditExt.MinWidth = 5.0;
			comboBoxEditExt.ItemsSource = (object)itemsSource;
			if (horizontalAlignment != HorizontalAlignment.Stretch)
				comboBoxEditExt.Width = (double)SizeCalculator.WidthForString((int)length);
			TabValidationHelper.RegisterControl((Control)comboBoxEditExt);
			return comboBoxEditExt;
		}

		/// <summary>
		/// Spin overload; the service string is parsed to decimal for EditValue, and
		/// showCaptionAtRight applies only outside the user-parameter row.
		/// </summary>
		protected SpinEditExt AddSpinEditControl<T>(
		  LayoutGroup panel,
		  LayoutGroup container,
		  ParameterDefinition<T> parameterDefinition,
		  decimal minValue,
		  decimal maxValue,
		  out UsersParamButton usersParamButton,
		  double minWidth = 50.0,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string? caption = null,
		  bool showCaptionAtRight = false)
		{
			SpinEditExt spinEditExt;
			if (parameterDefinition.UserParam)
			{
				LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup((LayoutGroup)container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				spinEditExt = OptionsWindowBase.AddSpinEditControl((LayoutGroup)layoutGroupExt, caption ?? parameterDefinition.Caption, minValue, maxValue, minWidth, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString(), false);
				usersParamButton = OptionsWindowBase.AddUserParamButton<T>((LayoutGroup)layoutGroupExt, parameterDefinition, (Control)spinEditExt);
			}
			else
			{
				spinEditExt = OptionsWindowBase.AddSpinEditControl(container, caption ?? parameterDefinition.Caption, minValue, maxValue, minWidth, horizontalAlignment, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString(), showCaptionAtRight);
				usersParamButton = (UsersParamButton)null;
			}
			spinEditExt.IsEnabled = Settings.LoginService.IsAdmin;
			spinEditExt.EditValue = (object)Convertor.ConvertStringToDecimal(OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			this.AddControl(panel, (Control)spinEditExt, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, OptionsWindowBase.ParametersFromService[parameterDefinition.Id]);
			return spinEditExt;
		}

		/// <summary>
		/// Integer-only spin editor limited to [minValue, maxValue], for example 1 to 12 for the
		/// annual month.
		/// </summary>
		public static SpinEditExt AddSpinEditControl(
		  LayoutGroup container,
		  string caption,
		  decimal minValue,
		  decimal maxValue,
		  double minWidth = 50.0,
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
		  string name = "",
		  bool showCaptionAtRight = false)
		{
			if (showCaptionAtRight)
			{
				LayoutGroupExt container1 = OptionsWindowBase.AddLayoutGroup(container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				SpinEditExt spinEditExt = OptionsWindowBase.AddSpinEditControl((LayoutGroup)container1, "", minValue, maxValue, minWidth, horizontalAlignment, name, false);
				OptionsWindowBase.AddTextBlock(container1, caption, new Thickness(0.0, 3.0, 0.0, 0.0));
				return spinEditExt;
			}
			SpinEditExt spinEditExt1 = new SpinEditExt()
			{
				Name = name,
				IsFloatValue = false,
				MinValue = new Decimal?(minValue),
				MaxValue = new Decimal?(maxValue),
				IsReadOnly = false,
				MinWidth = minWidth
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem(container, spinEditExt1, caption, horizontalAlignment);
			layoutItemWithRequired.HorizontalContentAlignment = HorizontalAlignment.Left;
			layoutItemWithRequired.Label = (object)caption;
			layoutItemWithRequired.Content = (UIElement)spinEditExt1;
			TabValidationHelper.RegisterControl((Control)spinEditExt1);
			return spinEditExt1;
		}

		/// <summary>
		/// Password overload with the same showOnlyUserValue handling as the boolean one; the
		/// baseline is the text actually put into the box.
		/// </summary>
		protected PasswordBoxEditExt AddPasswordControl(
		  LayoutGroup panel,
		  LayoutGroup container,
		  ParameterDefinition<string> parameterDefinition,
		  short length,
		  bool isRequired,
		  out UsersParamButton usersParamButton,
		  bool showOnlyUserValue = false,
		  string? caption = null,
		  bool showCaptionAtRight = false)
		{
			if (caption == null)
				caption = parameterDefinition.Caption;
			PasswordBoxEditExt passwordBoxEditExt;
			if (parameterDefinition.UserParam && !showOnlyUserValue)
			{
				LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup((LayoutGroup)container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
				passwordBoxEditExt = OptionsWindowBase.AddPasswordControl((LayoutGroup)layoutGroupExt, caption, length, isRequired, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
				usersParamButton = OptionsWindowBase.AddUserParamButton<string>((LayoutGroup)layoutGroupExt, parameterDefinition, (Control)passwordBoxEditExt);
			}
			else
			{
				usersParamButton = (UsersParamButton)null;
				if (showCaptionAtRight)
				{
					LayoutGroupExt layoutGroupExt = OptionsWindowBase.AddLayoutGroup((LayoutGroup)container, Orientation.Horizontal, "", LayoutGroupView.Group, isCollapsible: false, isCollapsed: false);
					passwordBoxEditExt = OptionsWindowBase.AddPasswordControl((LayoutGroup) layoutGroupExt, "", length, isRequired, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
					OptionsWindowBase.AddTextBlock(layoutGroupExt, caption, new Thickness(0.0, 3.0, 0.0, 0.0));
				}
				else
					passwordBoxEditExt = OptionsWindowBase.AddPasswordControl(container, caption, length, isRequired, OptionsWindowBase._controlNamePrefix + parameterDefinition.Id.ToString());
			}
			if (!showOnlyUserValue)
				passwordBoxEditExt.IsEnabled = Settings.LoginService.IsAdmin;
			passwordBoxEditExt.Text = parameterDefinition.UserParam & showOnlyUserValue ? Settings.ParametersService.GetCurrentUserStringParam(parameterDefinition) : OptionsWindowBase.ParametersFromService[parameterDefinition.Id];
			this.AddControl(panel, (Control)passwordBoxEditExt, usersParamButton, parameterDefinition.UserParam, parameterDefinition.UseFromCacheUI, passwordBoxEditExt.Text, showOnlyUserValue);
			return passwordBoxEditExt;
		}

		/// <summary>
		/// Masks input with '*', limits its length, takes its width from length and is always left
		/// aligned.
		/// </summary>
		public static PasswordBoxEditExt AddPasswordControl(
		  LayoutGroup container,
		  string caption,
		  short length,
		  bool isRequired = false,
		  string name = "")
		{
			PasswordBoxEditExt passwordBoxEditExt = new PasswordBoxEditExt()
			{
				Name = name,
				MaxLength = (int)length,
				PasswordChar = '*'
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem((LayoutGroup)container, (UIElement)passwordBoxEditExt, caption, HorizontalAlignment.Left);
			CommonEventHandlers.AddIsRequiredBinding((Control)passwordBoxEditExt, layoutItemWithRequired);
			passwordBoxEditExt.IsRequired = isRequired;
			passwordBoxEditExt.Width = (double)SizeCalculator.WidthForString(length);
			layoutItemWithRequired.Content = (UIElement)passwordBoxEditExt;
			TabValidationHelper.RegisterControl((Control)passwordBoxEditExt);
			return passwordBoxEditExt;
		}

		/// <summary>
		/// Creates a document grid for parameter rows and registers it in _loadedGridControls right
		/// away, so it takes part in every later Validate and StoreOptions. Enter reported by the
		/// grid saves the dialog; buttons, deleting, duplicating, filtering, sorting, column moving
		/// and the group panel are turned off.
		/// </summary>
		public DocumentGridControl AddGrid(
		  LayoutGroup panel,
		  LayoutGroup container,
		  string caption = "",
		  HorizontalAlignment horizontalAlignment = HorizontalAlignment.Stretch,
		  VerticalAlignment verticalAlignment = VerticalAlignment.Stretch,
		  bool isRequired = false,
		  string name = "",
		  string toolTip = "",
		  bool paramUseFromCache = false)
		{
			DocumentGridControl gridControl = new DocumentGridControl();
			container?.Children.Add((UIElement)gridControl);
			gridControl.HorizontalAlignment = horizontalAlignment;
			gridControl.VerticalAlignment = verticalAlignment;
			gridControl.Owner = (Window)this;
			// The tooltip falls back to the caption when none is given.
			gridControl.ToolTip = (object)(string.IsNullOrWhiteSpace(toolTip) ? caption : toolTip);
			gridControl.Caption = caption;
			gridControl.ShowButtons = false;
			gridControl.AllowDelete = false;
			gridControl.AllowDuplicate = false;
			gridControl.IsVisibleDuplicateButton = false;
			gridControl.ControlEnterPressed += new SafeEventHandler<EventArgs>(OnGridControlEnterPressed).Handler;
			gridControl.Name = name;
			gridControl.IsRequired = isRequired;
			AddGridControl(gridControl, paramUseFromCache);
			TabValidationHelper.RegisterControl((Control)gridControl);
			TableView view = gridControl.View;
			view.NavigationStyle = GridViewNavigationStyle.Cell;
			view.AutoWidth = true;
			view.AllowColumnFiltering = false;
			view.AllowGrouping = false;
			view.AllowSorting = false;
			view.AllowDrop = false;
			view.ShowGroupPanel = false;
			view.AllowColumnMoving = false;
			return gridControl;
		}

		/// <summary>
		/// Adds a special-date picker beside a date editor, optionally linked to a period end
		/// editor. The window must have a Name, which the constructor sets. The button is named
		/// after the date control and copies its enabled state at the time of the call, so call
		/// this after that state is final.
		/// </summary>
		public void AddSpecialDateButton(
		  LayoutGroup container,
		  DateEditControl dateControl,
		  DateEditControl? periodEndControl = null)
		{
			if (string.IsNullOrWhiteSpace(this.Name))
				throw new InvalidOperationException("Dialog name is empty");
			SpecialDateButton specialDateButton = new SpecialDateButton()
			{
				Name = "SpecialDate_" + dateControl.Name,
				DateControl = dateControl,
				DatePeriodEndControl = periodEndControl,
				ToolTip = (object)(QuataVik.SME.Common.Resources.Dates + " (Alt+D)"),
				IsEnabled = dateControl.IsEnabled
			};
			LayoutItemWithRequired layoutItemWithRequired = OptionsWindowBase.AddLayoutItem(container, (UIElement)specialDateButton, "", HorizontalAlignment.Left);
			layoutItemWithRequired.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
			dateControl.ToolTip = (object)QuataVik.SME.Common.Resources.SpecialDateHotKeyMsg;
			if (periodEndControl != null)
				periodEndControl.ToolTip = (object)QuataVik.SME.Common.Resources.SpecialDateHotKeyMsg;
			specialDateButton.IsTabStop = false;
			layoutItemWithRequired.Content = (UIElement)specialDateButton;
		}

		/// <summary>
		/// The Save result is not used; on failure DialogResult false keeps the window open through
		/// the Closing handler.
		/// </summary>
		protected internal void OnGridControlEnterPressed(object? sender, EventArgs e)
		{
			this.Save();
		}

		/// <summary>
		/// Everything StoreOptionsControlsInner needs about one parameter control: the id parsed
		/// from its name, the control, its optional users button, the user-parameter, cache and
		/// show-only flags, and the service string it started from.
		/// </summary>
		public class ControlDesc
		{
			public short ParamId { get; set; }

			public bool UserParam { get; set; }

			public bool ParamUseFromCache { get; set; }

			public Control Control { get; set; }

			public UsersParamButton? UsersParamButton { get; set; }

			public bool ShowOnlyUserValue { get; set; }

			public string? ValueFromService { get; set; }

			public ControlDesc(
			  short paramId,
			  Control control,
			  UsersParamButton? usersParamButton,
			  bool userParam,
			  bool paramUseFromCache,
			  string? valueFromService,
			  bool showOnlyUserValue = false)
			{
				this.ParamId = paramId;
				this.Control = control;
				this.UsersParamButton = usersParamButton;
				this.UserParam = userParam;
				this.ParamUseFromCache = paramUseFromCache;
				this.ShowOnlyUserValue = showOnlyUserValue;
				this.ValueFromService = valueFromService;
			}
		}

		/// <summary>
		/// Grid counterpart of ControlDesc: the grid and whether a change to it sets
		/// ChangedParamWhichAffectAfterNextRun.
		/// </summary>
		public class GridControlDesc
		{
			public bool ParamUseFromCache { get; set; }

			public DocumentGridControl Control { get; set; }

			public GridControlDesc(DocumentGridControl control, bool paramUseFromCache)
			{
				this.Control = control;
				this.ParamUseFromCache = paramUseFromCache;
			}
		}

		/// <summary>
		/// Row of a parameter grid. NewValue starts equal to OldValue, so a row counts as changed
		/// only after an edit; Group feeds the hidden grouping column.
		/// </summary>
		public class GridParamValueRow : DocumentGridRow
		{
			public GridParamValueRow(short paramId, string paramCaption, string? oldValue, string? paramGroup = "")
			{
				ParamId = paramId;
				ParamCaption = paramCaption;
				OldValue = oldValue;
				NewValue = oldValue;
				Group = paramGroup;
			}

			/// <summary>
			/// Takes its value from ParametersFromService and throws if the id is missing.
			/// </summary>
			public GridParamValueRow(ParameterDefinition<string> parameterDefinition, string paramGroup = "")
			{
				ParamId = parameterDefinition.Id;
				ParamCaption = parameterDefinition.Caption;
				OldValue = OptionsWindowBase.ParametersFromService[parameterDefinition.Id];
				NewValue = OldValue;
				Group = paramGroup;
			}

			/// <summary>
			/// Boolean definitions keep their raw service string as well, not a parsed bool.
			/// </summary>
			public GridParamValueRow(ParameterDefinition<bool> parameterDefinition, string paramGroup = "")
			{
				ParamId = parameterDefinition.Id;
				ParamCaption = parameterDefinition.Caption;
				OldValue = OptionsWindowBase.ParametersFromService[parameterDefinition.Id];
				NewValue = OldValue;
				Group = paramGroup;
			}

			public short ParamId { get; set; }

			public string ParamCaption { get; set; }

			public string? OldValue { get; set; }

			public string? NewValue { get; set; }

			public string? Group { get; set; }
		}

		/// <summary>
		/// Print template row whose NewValue is checked against the cached templates.
		/// </summary>
		public class DocPrintTemplateGridRow : GridParamValueRow
		{
			public DocPrintTemplateGridRow(short paramId, string paramCaption, string? oldValue, string? paramGroup = "")
				: base(paramId, paramCaption, oldValue, paramGroup)
			{
			}

			/// <summary>
			/// The static constructor registers the NewValue validator once for the type, before
			/// the first row is created.
			/// </summary>
			static DocPrintTemplateGridRow()
			{
				RegisterPropertyValidators(typeof(DocPrintTemplateGridRow), false, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>()
				{
					{ 
						nameof(NewValue), (row, info) => ValidatePrintTemplate((DocPrintTemplateGridRow)row, info) 
					},
				});
			}

			/// <summary>
			/// A blank value passes. Otherwise the trimmed value must equal the key of a cached
			/// template for the row's document type, and if it doesn't, a critical error naming the
			/// row and the value is set.
			/// </summary>
			private static void ValidatePrintTemplate(DocPrintTemplateGridRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
			{
				if (string.IsNullOrWhiteSpace(row.NewValue))
					return;
				var templates = Settings.CoreCacheService.Template.GetTemplates(
					GetPrintTemplateDocType(row.ParamId));
				if (templates.Count > 0 && templates.FirstOrDefault((p => p.Key == row.NewValue.Trim())) != null)
					return;
				info.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
				info.ErrorText = string.Format(QuataVik.SME.Common.Resources.WrongPrintTemplate, row.ParamCaption, row.NewValue);
			}
		}

		/// <summary>
		/// Item shape for combo boxes that show an image beside a caption; Tag is optional.
		/// </summary>
		protected class ComboBoxWithImageItem
		{
			public ImageSource ItemImage { get; set; }

			public string Caption { get; set; }

			public string? Tag { get; set; }
		}
	}
}
