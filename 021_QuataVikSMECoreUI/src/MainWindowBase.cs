using QuataVik.SME.Common;
using QuataVik.SME.Common.Constants;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Cloud;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DataViews.Directories;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.StandartWindow;
using Microsoft.Extensions.DependencyInjection;
using DevExpress.Data;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Functions;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using DevExpress.Xpf.Ribbon;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using EventHandler = System.EventHandler;
using CommonResources = QuataVik.SME.Common.Resources;
using Serilog;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Report;
using System.ComponentModel;
using System.Windows.Interop;
using System.IO;
using Environment = System.Environment;
using RatesOfExchange = QuataVik.SME.Core.UI.DataViews.Directories.RatesOfExchange;

namespace QuataVik.SME.Core.UI
{
	/// <summary>
	/// AllowHomePanel, InitCOMPorts and NotificationActivatorType are read from this base
	/// constructor, so their overrides run before the derived constructor body and must not depend
	/// on fields that body sets.
	/// </summary>
	public abstract class MainWindowBase : ThemedWindow, INotifyPropertyChanged
	{
		/// <summary>
		/// Registered without metadata, so the default is false; code that calls SetValue on this
		/// property directly does not raise the class's PropertyChanged event, only the CLR setter
		/// does.
		/// </summary>
		public static readonly DependencyProperty RibbonEditModeProperty =
			DependencyProperty.Register("RibbonEditMode", typeof(bool), typeof(MainWindowBase));

		//Current date used where to many date periods are used (like in balance sheet reports)
		public static readonly DependencyProperty CurrentDateProperty =
			DependencyProperty.Register("CurrentDate", typeof(DateOnly), typeof(MainWindowBase));

		/// <summary>
		/// Set to true only for the duration of ExecuteNavigatorCommand and the Ctrl+F6 and
		/// Ctrl+Shift+F6 handlers; while it is true those handlers return without marking the key
		/// event handled.
		/// </summary>
		protected internal bool SyncVar; //Used to prevent executing command twice with Navigator and Ribbon
		protected BarContainerControl _leftDockControl;
		protected BarContainerControl _bottomDockControl;
		protected RibbonStatusBarControl _ribbonStatusBar;
		protected BarStaticItem _statusBarCurrentRowInner;
		protected BarStaticItem _statusBarSelectedRowsInner;
		protected BarStaticItem _statusBarCompanyNameInner;
		protected BarStaticItem _statusBarWorkPeriod;
		protected BarStaticItem _statusBarKeySerial;
		protected BarButtonItem _statusBarNewNotifications;
		protected BarStaticItem _statusBarCloudMode;
		protected HeaderItemControl _helpHeaderItem;
		protected HeaderItemControl _cloudUserHeaderItem;
		/// <summary>
		/// Captured once at construction from Settings.ProcessId(); the cloud calls in this class
		/// call Settings.ProcessId() again instead of reading this field.
		/// </summary>
		protected int _virtualProcessId;
		protected QuataVik.Cloud.Client.PRIVIDEX.UpdateResponse _appUpdateResponse;

		/// <summary>
		/// Created hidden in the constructor and public so other code can show it; a click while it
		/// is visible asks whether to disconnect from the e-invoicing service.
		/// </summary>
		public BarStaticItem StatusBarTaxServiceConnectionState;
		public MainRibbonSupportedPanel MainRibbonPanel;

		/// <summary>
		/// Updated only when OnlineLicenseTimerEventHandler renews successfully; until then it
		/// holds DateTime.MinValue, so the ping handler's elapsed-hours test against
		/// _onlineLicenseFailedRenewInH is true right away.
		/// </summary>
		private DateTime _onlineLicenseRenewDate;
		/// <summary>
		/// Reset to true on every login and then overwritten by the license timer on a thread-pool
		/// thread; the UI-thread ping handler reads it every two minutes and acts only when it is
		/// false.
		/// </summary>
		public bool OnlineLicenseRenewResult;
		public string OnlineLicenseRenewMessage;

		//DockLayoutManager, layout groups and panels
		public DockLayoutManager LayoutManager;
		public LayoutGroup MainGroup;
		/// <summary>
		/// Holds the document tabs; UpdateEmptyContentVisibility shows it whenever the placeholder
		/// panel is collapsed and hides it whenever the placeholder is shown.
		/// </summary>
		public DocumentGroup DocGroupPanels;
		public TabbedGroup NavigatorGroup;
		/// <summary>
		/// Created lazily by ShowRecentPanel and kept after it is closed, so later calls can dock
		/// the same instance again.
		/// </summary>
		public HistoryPanel RecentsPanel;
		public HistoryController RecentsController;
		public SolidColorBrush gUserColor;
		/// <summary>
		/// Placeholder shown while logged in and no document-type panel is open; its buttons open
		/// the navigator and, when allowed, the home panel.
		/// </summary>
		private LayoutPanel _emptyContent;
		private SimpleButton _emptyContentNavigatorButton;
		private SimpleButton _emptyContentHomeButton;
		private TextBlock _cloudUserName;
		private DateOnly _currentDate;
		private DateOnly _dateBegin;
		private DateOnly _dateEnd;
		private object _currentPanel;
		private RibbonPage _activeRibbonPage;
		private DXImage _userImage;

		/// <summary>
		/// Each background timer below is created in LogIn and disposed by its matching *Dispose
		/// method; the callbacks run on thread-pool threads, not on the UI thread.
		/// </summary>
		private Timer _notificationsTimer;
		/// <summary>
		/// A SemaphoreSlim with one slot, taken with Wait(0), so a tick that arrives while the
		/// previous one is still running is dropped instead of queued.
		/// </summary>
		private SemaphoreSlim _notificationsSemaphore;

		private Timer _statisticsTimer;
		private SemaphoreSlim _statisticsSemaphore;

		private Timer _synchronizationsTimer;
		private Timer _offlineDocsSynchronizationsTimer;
		private SemaphoreSlim _synchronizationsSemaphore;
		private SemaphoreSlim _offlineDocsSynchronizationsSemaphore;

		/// <summary>
		/// Resolved with GetRequiredService in the constructor, which throws if the service is not
		/// registered before the window is created.
		/// </summary>
		private readonly IAppUpdateService _appUpdateService;
		/// <summary>
		/// UI-thread timer with a two-minute interval that checks the result of the last license
		/// renewal; enabled only between a successful login and LogOutApp.
		/// </summary>
		private readonly DispatcherTimer _timerPing;
		/// <summary>
		/// Only read when AllowHomePanel is true, except in ShowNextPrevWindow and SaveSettings,
		/// which also test it for null.
		/// </summary>
		protected abstract DocumentPanel HomePanel { get; }

		private Timer _onlineLicenseTimer;

		/// <summary>
		/// Read in the constructor, so an override must return a constant that does not depend on
		/// derived-class fields.
		/// </summary>
		protected abstract bool AllowHomePanel { get; }

		public event PropertyChangedEventHandler PropertyChanged;

		public delegate void ResponseOnLogOutEventHandler(object sender);

		/// <summary>
		/// Raised from LogOut only when bSaveSettings is true, so logouts triggered by a failed
		/// login or an offline relogin do not raise it.
		/// </summary>
		public event ResponseOnLogOutEventHandler ResponseOnLogOut;

		/// <summary>
		/// Passed to the contract information window shown at login so it can call back into the
		/// derived window.
		/// </summary>
		protected ContractInformationWindowDelegate CallBackForCreatePayOrderDelegate { get; set; }

		public abstract UserAccessManagerBase UserAccessManager { get; }
		public abstract NavigationBarsControllerBase NavigationBarsController { get; }
		public abstract NotificationsProcessorBase NotificationsProcessor { get; }
		/// <summary>
		/// The timer callbacks return early when the matching processor is null, so a derived
		/// window may return null to turn a feature off.
		/// </summary>
		public abstract SynchronizationsProcessorBase SynchronizationsProcessor { get; }

		public abstract string AddInPath { get; }
		public abstract Uri AdsUri { get; }
		/// <summary>
		/// Matched by exact type equality in PopulatePanelsForClosing, so panels whose type derives
		/// from one of these types are not collected unless their own type is added.
		/// </summary>
		protected List<Type> PanelsForClosing { get; set; }

		/// <summary>
		/// Non-null while an automatic backup runs; during that time login, logout and window
		/// closing are refused and the background timers skip their work.
		/// </summary>
		protected internal BackgroundBackupWindow AutoBackupWindow { get; set; }

		/// <summary>
		/// Replaced by AddNavigatorGroup when the layout manager no longer holds a group named
		/// "AutoHideLeft", for example after CloseAllPanels clears the auto-hide groups.
		/// </summary>
		public AutoHideGroup AutoHideLeft { get; set; }

		/// <summary>
		/// Returns a new empty dictionary on every read in the base class, so entries added by a
		/// caller are not kept.
		/// </summary>
		public virtual Dictionary<short, string> Subsystems => new Dictionary<short, string>();

		/// <summary>
		/// Creates a new processor on every read in the base class, so state set on one instance is
		/// not seen through a later read; it is never null here, so the null check in the offline
		/// sync callback only matters for overrides.
		/// </summary>
		public virtual OfflineSynchronizationsProcessorBase OfflineSynchronizationsProcessor => new OfflineSynchronizationsProcessorBase();

		public bool RibbonEditMode
		{
			get => (bool)GetValue(RibbonEditModeProperty);
			set
			{
				// PropertyChanged is raised before SetValue stores the value, so a listener that
				// reads RibbonEditMode at that moment gets the value it had before.
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RibbonEditMode)));
				SetValue(RibbonEditModeProperty, value);
			}
		}

		/// <summary>
		/// The getter reads the backing field, while the setter also mirrors the value into
		/// CurrentDateProperty so bindings to the dependency property see it too.
		/// </summary>
		public DateOnly CurrentDate
		{
			get => _currentDate;
			set
			{
				_currentDate = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentDate)));
				SetValue(CurrentDateProperty, value);
			}
		}

		protected string _buffer = "";
		/// <summary>
		/// Number of hours after the last successful license renewal during which the ping handler
		/// will not try to get a new license.
		/// </summary>
		private short _onlineLicenseFailedRenewInH = 3;
		public string FailedToOpenComPortError = "";
		/// <summary>
		/// Cleared by MainWindowActivated so that its size capture runs on the first activation
		/// only.
		/// </summary>
		private bool _mainWindowBase_Activated_FirstCall = true;
		/// <summary>
		/// Both ports are left null in the base class; derived InitCOMPorts, ScannerConnect and
		/// MCRConnect overrides fill them.
		/// </summary>
		public SerialPort Scanner;
		public SerialPort MCR;
		public bool FailedToOpenComPort;

		/// <summary>
		/// Builds the window in a fixed order: ribbon first, since later lines attach handlers to
		/// its items; then the status bar and dock layout; then the placeholder docked into the
		/// finished layout; and the header items before their Click handlers are attached at the
		/// end. Each handler is wrapped in SafeEventHandler.
		/// </summary>
		public MainWindowBase()
		{
			_appUpdateService = Settings.ServiceProvider.GetRequiredService<IAppUpdateService>();

			// Initial non-maximized size; the first activation replaces it with the measured size.
			Height = 430;
			Width = 635;
			_virtualProcessId = Settings.ProcessId();
			WindowStyle = WindowStyle.SingleBorderWindow;
			// Starts maximized, so the Height and Width above only take effect once the user
			// restores the window.
			WindowState = WindowState.Maximized;
			WindowKind = WindowKind.Normal;
			UseLayoutRounding = true;

			FontFamily = Settings.FontFamily;
			FontSize = Settings.GetFontSize();

			// Sets the default report dates: if today is the 17th of a month, DateBegin is the 1st
			// of that month and both CurrentDate and DateEnd are the 17th.
			CurrentDate = DateExtension.ToDateOnly(DateTime.Today);
			DateBegin = new DateOnly(CurrentDate.Year, CurrentDate.Month, 1);
			DateEnd = CurrentDate;
			// Subscribed after CurrentDate has been set, so MainWindow_PropertyChanged does not
			// see the initial date, only later changes.
			PropertyChanged += new PropertyChangedEventHandler(new SafeEventHandler<PropertyChangedEventArgs>(MainWindow_PropertyChanged).Handler);
			RecentsController = new HistoryController();

			// Created before any handler wiring, because the lines that follow attach handlers to
			// its bar items.
			MainRibbonPanel = new MainRibbonSupportedPanel(AllowHomePanel);

			//Home buttons
			MainRibbonPanel.LoginBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BLogin_ItemClick).Handler);
			MainRibbonPanel.LoginOffLineBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BLoginOffline_ItemClick).Handler);
			MainRibbonPanel.LogoutBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BLogout_ItemClick).Handler);
			MainRibbonPanel.OptionsWindowBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(OptionsWindow_ItemClick).Handler);
			MainRibbonPanel.ExitBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(Exit_ItemClick).Handler);

			// ExplorerPanelBarItem also gets ExplorerPanelBarItem_ItemClick further down, so a
			// click on it calls ShowNavigatorPanel from two handlers.
			MainRibbonPanel.ExplorerPanelBarItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(Explorer).Handler);
			MainRibbonPanel.RecentPanelBarItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(RecentPanelBarItem_ItemClick).Handler);
			MainRibbonPanel.DatesBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(ShowDates).Handler);
			MainRibbonPanel.CloseWindowsBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(CloseAllWindows).Handler);

			// At this point DisconnectedAfterLoggingIntoCloud is still false; SetBarsStates and
			// ReloadControlCaptions configure the button again later with the current value.
			MainRibbonPanel.ConfigureChangeOnlineStatusButton(DisconnectedAfterLoggingIntoCloud);
			MainRibbonPanel.ChangeOnlineStatusBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(ButtonChangeOnlineStatus_ItemClick).Handler);

			MainRibbonPanel.AddToFavoritesBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(AddToFavorites_ItemClick).Handler);

			// The calls-recording toggle is only wired when the configuration makes the feature
			// available; otherwise checking the item has no effect here.
			if (ConfigHelper.CallsRecordingIsAvailable)
			{
				MainRibbonPanel.BarButtonRecordUserCalls.CheckedChanged += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonRecordUserCalls_CheckedChanged).Handler);
			}

			//StatusBar buttons
			_statusBarCurrentRowInner = new BarStaticItem { Content = "", ItemMinWidth = 150, AutoSizeMode = BarItemAutoSizeMode.MinWidth, ContentAlignment = System.Windows.HorizontalAlignment.Center, Focusable = false };
			_statusBarSelectedRowsInner = new BarStaticItem { Content = "", ItemMinWidth = 50, AutoSizeMode = BarItemAutoSizeMode.MinWidth, ContentAlignment = System.Windows.HorizontalAlignment.Center, Focusable = false };
			_statusBarCompanyNameInner = new BarStaticItem { Content = "", ItemMinWidth = 100 };
			_statusBarWorkPeriod = new BarStaticItem { Content = "", ItemMinWidth = 100, AutoSizeMode = BarItemAutoSizeMode.Default };
			_statusBarNewNotifications = new BarButtonItem { Content = "", ToolTip = CommonResources.Notifications };
			_statusBarNewNotifications.Glyph = ImageService.GetImage("notification_16.svg");
			_statusBarNewNotifications.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(NewNotifications_ItemClick).Handler);

			// Children of this DockPanel are docked in the order they are added; LayoutManager is
			// added last so it fills the remaining space under WPF's default last-child fill.
			DockPanel MainPanelInner = new DockPanel { UseLayoutRounding = true };

			_leftDockControl = new BarContainerControl { Orientation = Orientation.Vertical, UseLayoutRounding = true, Focusable = false };
			DockPanel.SetDock(_leftDockControl, Dock.Left);
			MainPanelInner.Children.Add(_leftDockControl);

			_bottomDockControl = new BarContainerControl { UseLayoutRounding = true, Focusable = false };
			DockPanel.SetDock(_bottomDockControl, Dock.Bottom);
			MainPanelInner.Children.Add(_bottomDockControl);

			_ribbonStatusBar = new RibbonStatusBarControl { UseLayoutRounding = true, Focusable = false };
			DockPanel.SetDock(_ribbonStatusBar, Dock.Bottom);
			MainPanelInner.Children.Add(_ribbonStatusBar);
			var link = _statusBarCurrentRowInner.CreateLink();
			// Append merge type lets bars merged in from child panels add their items after these
			// links instead of replacing them.
			link.MergeType = BarItemMergeType.Append;
			link.Focusable = false;
			_ribbonStatusBar.LeftItemLinks.AddWithSeparator(link);
			link = _statusBarSelectedRowsInner.CreateLink();
			link.MergeType = BarItemMergeType.Append;
			link.Focusable = false;
			_ribbonStatusBar.LeftItemLinks.AddWithSeparator(link);
			_ribbonStatusBar.LeftItemLinks.AddWithSeparator(_statusBarCompanyNameInner.CreateLink());
			_ribbonStatusBar.LeftItemLinks.AddWithSeparator(_statusBarWorkPeriod.CreateLink());

			// Hidden until contract or demo handling shows it; a double-click copies the license
			// key, and that handler is not attached for the Service system type.
			_statusBarKeySerial = new BarStaticItem { Content = "", ItemMinWidth = 75, AutoSizeMode = BarItemAutoSizeMode.MinWidth, ContentAlignment = System.Windows.HorizontalAlignment.Center, IsVisible = false };
			if (Settings.SystemType != SystemTypes.Service)
			{
				_statusBarKeySerial.ItemDoubleClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(CopyKeySerial).Handler);
			}
			_statusBarCloudMode = new BarStaticItem { Content = "", ItemMinWidth = 25, AutoSizeMode = BarItemAutoSizeMode.MinWidth, ContentAlignment = System.Windows.HorizontalAlignment.Center, IsVisible = false };
			StatusBarTaxServiceConnectionState = new BarStaticItem { Content = CommonResources.EInvoicing, Glyph = ImageService.GetImage("TaxService_line_16.svg"), AutoSizeMode = BarItemAutoSizeMode.MinWidth, ContentAlignment = System.Windows.HorizontalAlignment.Center, ShowBorder = false, IsVisible = false };
			StatusBarTaxServiceConnectionState.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(StatusBarTaxServiceConnectionState_ItemClick).Handler);
			_ribbonStatusBar.RightItemLinks.AddWithSeparator(StatusBarTaxServiceConnectionState.CreateLink());
			_ribbonStatusBar.RightItemLinks.AddWithSeparator(_statusBarCloudMode);
			_ribbonStatusBar.RightItemLinks.AddWithSeparator(_statusBarKeySerial);
			_ribbonStatusBar.RightItemLinks.AddWithSeparator(_statusBarNewNotifications);
			// Shows the notifications button only while RecentsController.NewItemsMode is true;
			// activating the history panel sets that flag to false, which hides the button again.
			Binding b = new Binding("NewItemsMode") { Source = RecentsController, Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
			_statusBarNewNotifications.SetBinding(BarStaticItem.IsVisibleProperty, b);

			MainRibbonPanel.RibbonControl.Drop += new DragEventHandler(new SafeEventHandler<DragEventArgs>(Ribbon_Drop).Handler);
			MainRibbonPanel.RibbonControl.MouseLeftButtonDown += new MouseButtonEventHandler(new SafeEventHandler<MouseButtonEventArgs>(Ribbon_MouseLeftButtonDown).Handler);
			MainRibbonPanel.RibbonControl.RibbonPopupMenuShowing += new RibbonPopupMenuShowingEventHandler(new SafeEventHandler<RibbonPopupMenuShowingEventArgs>(Ribbon_RibbonPopupMenuShowing).Handler);
			MainPanelInner.Children.Add(MainRibbonPanel.RibbonControl);

			// ImmediatelyRemove removes closed panels from the layout instead of keeping them
			// hidden, and MDIMergeStyle.Always merges child panel bars into the main ribbon.
			LayoutManager = new DockLayoutManager { MDIMergeStyle = MDIMergeStyle.Always, FloatingMode = FloatingMode.Desktop, ClosingBehavior = ClosingBehavior.ImmediatelyRemove };
			MainGroup = new LayoutGroup { AllowDrop = true, ClosingBehavior = ClosingBehavior.ImmediatelyRemove };
			LayoutManager.LayoutRoot = MainGroup;

			// DockItemHidden moves the navigator and history panels into AutoHideLeft; Activating
			// and Closing keep CurrentPanel and CurrentViewPanel in step; Activated and Closed
			// refresh the placeholder.
			LayoutManager.DockItemHidden += new DockItemEventHandler(new SafeEventHandler<ItemEventArgs>(LayoutManager_DockItemHidden).Handler);
			LayoutManager.UnMerge += new BarMergeEventHandler(new SafeEventHandler<BarMergeEventArgs>(LayoutManager_UnMerge).Handler);
			LayoutManager.DockItemActivating += new DockItemCancelEventHandler(new SafeEventHandler<ItemCancelEventArgs>(LayoutManager_DockItemActivating).Handler);
			LayoutManager.DockItemClosing += new DockItemCancelEventHandler(new SafeEventHandler<ItemCancelEventArgs>(LayoutManager_DockItemClosing).Handler);
			LayoutManager.DockItemActivated += new DockItemActivatedEventHandler(new SafeEventHandler<DockItemActivatedEventArgs>(LayoutManager_DockItemActivated).Handler);
			LayoutManager.DockItemClosed += new DockItemClosedEventHandler(new SafeEventHandler<DockItemClosedEventArgs>(LayoutManager_DockItemClosed).Handler);

			NavigatorGroup = new TabbedGroup { AllowDrop = false, AllowDrag = false, ClosingBehavior = ClosingBehavior.ImmediatelyRemove, UseLayoutRounding = true };

			// Index 0 places the navigator group to the left of the document group, which is added
			// after it.
			MainGroup.Items.Insert(0, NavigatorGroup);

			// Closed document panels are not destroyed by the group (DestroyOnClosingChildren is
			// false), and a tab is shown even when only one page is open.
			DocGroupPanels = new DocumentGroup
			{
				Name = "MyDocumentGroup",
				TabHeaderLayoutType = TabHeaderLayoutType.SingleLine,
				CaptionAlignMode = CaptionAlignMode.Default,
				ItemWidth =new GridLength(1, GridUnitType.Star),
				ClosePageButtonShowMode = ClosePageButtonShowMode.InAllTabPageHeaders,
				ShowTabForSinglePage = true,
				DestroyOnClosingChildren = false,
				MDIStyle = MDIStyle.Tabbed,
				ClosingBehavior = ClosingBehavior.ImmediatelyRemove
			};
			DocGroupPanels.SelectedItemChanged += new DevExpress.Xpf.Docking.Base.SelectedItemChangedEventHandler(new SafeEventHandler<DevExpress.Xpf.Docking.Base.SelectedItemChangedEventArgs>(DocGroupPanels_SelectedItemChanged).Handler);
			MainGroup.Items.Add(DocGroupPanels);

			// Left auto-hide area; LayoutManager_DockItemHidden moves the navigator and history
			// panels into it when they are hidden.
			AutoHideLeft = new AutoHideGroup { DockType = Dock.Left, Name = "AutoHideLeft", ClosingBehavior = ClosingBehavior.Default };
			LayoutManager.AutoHideGroups.Add(AutoHideLeft);

			MainPanelInner.Children.Add(LayoutManager);

			MainRibbonPanel.BarManager.Child = MainPanelInner;
			// Must run after LayoutRoot is assigned, because the placeholder is docked into that
			// root; it starts collapsed until UpdateEmptyContentVisibility shows it.
			LayoutManager.DockController.Dock(CreateEmptyContent());

			Content = MainRibbonPanel.BarManager;

			// Default set of panel types that "close all", logout and Ctrl+F6 cycling operate on;
			// derived windows can replace the list.
			PanelsForClosing = new List<Type>() { typeof(DataViewPanel), typeof(AsReportViewer), typeof(AsSpreadSheet) };
			// Explicitly no backup in progress, so login, logout and closing are allowed from the
			// start.
			AutoBackupWindow = null;

			Activated += new EventHandler(new SafeEventHandler<EventArgs>(MainWindow_Activated).Handler);
			Loaded += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(MainWindow_Loaded).Handler);
			Closed += new EventHandler(new SafeEventHandler<EventArgs>(MainWindow_Closed).Handler);
			PreviewKeyDown += new KeyEventHandler(new SafeEventHandler<KeyEventArgs>(MainWindow_PreviewKeyDown).Handler);

			// The Closing handler can cancel shutdown while a backup runs or when the user
			// declines the exit confirmation; otherwise it logs out before the window closes.
			Closing += new CancelEventHandler(new SafeEventHandler<CancelEventArgs>(MainWindowBase_Closing).Handler);

			// Must run before the Click handlers at the end of the constructor, which dereference
			// _cloudUserHeaderItem and _helpHeaderItem.
			AddCloudUserHeaderInfo();
			AddHelpHeaderItem();

			//Ping timer to check required license connection
			_timerPing = new DispatcherTimer(new TimeSpan(0, 0, 2, 0, 0), DispatcherPriority.Normal, TimerEventHandler, Dispatcher) { IsEnabled = false };

			// A no-op in the base class; an override runs here, inside the base constructor,
			// before any field initialisers in the derived constructor body are applied by that
			// body.
			InitCOMPorts();

			MainRibbonPanel.ExplorerPanelBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(Explorer).Handler);
			// HomePanelBarButtonItem and HomePanelItemBarButtonItem both end in ShowHomePanel, and
			// both check AllowHomePanel first.
			MainRibbonPanel.HomePanelBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(Home).Handler);
			MainRibbonPanel.HomePanelItemBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(HomePanelItem_ItemClick).Handler);
			MainRibbonPanel.ExplorerPanelBarItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(ExplorerPanelBarItem_ItemClick).Handler);

			MainRibbonPanel.WebDownloadBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonWebDownload_ItemClick).Handler);
			MainRibbonPanel.LiveChatBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonLiveChat_ItemClick).Handler);
			MainRibbonPanel.UpdateAvailableBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonUpdateAvailable_ItemClick).Handler);
			MainRibbonPanel.MobileBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonMobile_ItemClick).Handler);
			MainRibbonPanel.BarButtonCheckForUpdate.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonCheckForUpdate_ItemClick).Handler);
			MainRibbonPanel.RegExcelBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonRegExcel_ItemClick).Handler);
			MainRibbonPanel.AboutBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonAbout_ItemClick).Handler);

			MainRibbonPanel.HelpBarButtonItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>(BarButtonHelp_ItemClick).Handler);
			_helpHeaderItem.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(HelpHeaderItem_Click).Handler);
			_cloudUserHeaderItem.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(CloudUserHeaderItem_Click).Handler);

			// Run last so the notification activator type supplied by a derived window is known;
			// it does nothing when that type is null.
			RegisterNotificationActivator();
		}

		/// <summary>
		/// Hook for derived windows; in the base class it receives RibbonEditMode and CurrentDate
		/// change notifications raised after the constructor has finished.
		/// </summary>
		protected virtual void MainWindow_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// Refreshing the placeholder after every activation and every close keeps it in step with
		/// the set of open panels.
		/// </summary>
		private void LayoutManager_DockItemActivated(object sender, DockItemActivatedEventArgs ea)
		{
			UpdateEmptyContentVisibility();
		}

		private void LayoutManager_DockItemClosed(object sender, DockItemClosedEventArgs e)
		{
			UpdateEmptyContentVisibility();
		}

		/// <summary>
		/// Goes through ClosePanels, which may ask for confirmation first.
		/// </summary>
		private void CloseAllWindows(object sender, ItemClickEventArgs e)
		{
			ClosePanels();
		}

		private void Explorer(object sender, ItemClickEventArgs e)
		{
			ShowNavigatorPanel();
		}

		/// <summary>
		/// The home button is ignored unless the derived window allows a home panel.
		/// </summary>
		private void Home(object sender, ItemClickEventArgs e)
		{
			if (AllowHomePanel)
			{
				ShowHomePanel();
			}
		}

		/// <summary>
		/// Re-applies localized captions after a language change; the ribbon button setup is
		/// applied again because its captions depend on DisconnectedAfterLoggingIntoCloud.
		/// </summary>
		public virtual void ReloadControlCaptions()
		{
			MainRibbonPanel.ReloadControlCaptions();
			MainRibbonPanel.ConfigureChangeOnlineStatusButton(DisconnectedAfterLoggingIntoCloud);
			_statusBarNewNotifications.ToolTip = CommonResources.Notifications;

			if (RecentsPanel != null)
			{
				RecentsPanel.Caption = CommonResources.History;
			}

			_emptyContentNavigatorButton.Content = CommonResources.Explorer;
			_emptyContentNavigatorButton.Tag = CommonResources.ExpolorerTag;
			_emptyContentHomeButton.Content = CommonResources.HomePanel;
			_emptyContentHomeButton.Tag = CommonResources.HomePanelTag;
		}

		public RibbonControl MainWindowRibbon()
		{
			return MainRibbonPanel.RibbonControl;
		}

		/// <summary>
		/// Inserts the panel just after the selected tab when opening as a child; for example, with
		/// tabs A, B, C and B selected, a new panel D gives A, B, D, C. If nothing is selected, or
		/// bOpenAsChild is false, it is appended, and a panel already in the group is left where it
		/// is.
		/// </summary>
		public void AddPanelToDocumentGroup(DocumentPanel newPanel, bool bOpenAsChild = true)
		{
			// The group may be collapsed by UpdateEmptyContentVisibility while no documents are
			// open, so it is made visible before a panel is added.
			if (!DocGroupPanels.IsVisible)
			{
				DocGroupPanels.Visibility = Visibility.Visible;
			}

			if (!DocGroupPanels.Items.Contains(newPanel))
			{
				BaseLayoutItem selItem = DocGroupPanels.SelectedItem;
				if (selItem == null || !bOpenAsChild)
				{
					DocGroupPanels.Add(newPanel);
					return;

				}
				// Looks up the position of the selected item by reference; if the selection is not
				// a direct child, the loop finds nothing and the panel is not added.
				for (int i = 0; i <= DocGroupPanels.Items.Count - 1; i++)
				{
					if (DocGroupPanels.Items[i] == selItem)
					{
						DocGroupPanels.Insert(i + 1, newPanel);
						break;
					}
				}
			}
		}

		public abstract bool CheckOperationAccess();

		public void ClosePanel(DocumentPanel panel)
		{
			// Closes through the dock controller so the layout manager's closing and closed
			// handlers in this class run for the panel.
			LayoutManager.DockController.Close(panel);
		}

		/// <summary>
		/// Closes every panel whose type is listed in PanelsForClosing, in the docked tree and in
		/// floating groups, then every other application window; when CheckOpenWindows is on, a
		/// "No" answer to the prompt stops this before anything closes.
		/// </summary>
		public void ClosePanels()
		{
			if (MainFunctionsHelper.CheckOpenWindows && MessageBox.Show(CommonResources.CloseAllWnds, CommonResources.Windows,
				MessageBoxButton.YesNo) != MessageBoxResult.Yes)
			{
				return;
			}
			// Panels are collected first and closed afterwards, because with ImmediatelyRemove
			// each close changes the group item lists that the recursive walk is enumerating.
			var panelsForClosing = new List<BaseLayoutItem>();
			PopulatePanelsForClosing(LayoutManager.LayoutRoot, panelsForClosing);

			foreach (FloatGroup floatGroup in LayoutManager.FloatGroups)
			{
				PopulatePanelsForClosing(floatGroup, panelsForClosing);
			}

			foreach (BaseLayoutItem item in panelsForClosing)
			{
				LayoutManager.DockController.Close(item);
			}
			// Every application window other than this one is closed, except windows whose type
			// name is "AdornerLayerWindow", matched by name only.
			foreach (Window w in System.Windows.Application.Current.Windows)
			{
				bool isNotHome = w != this;
				if (isNotHome)
				{
					isNotHome = w.GetType().Name != "AdornerLayerWindow";
				}
				if (isNotHome)
				{
					w.Close();
				}

			}
		}

		public object CurrentPanel
		{
			get => _currentPanel;
			set => _currentPanel = value;
		}

		public abstract string GetDocumentDescription(Guid exceptionDocISN);
		public abstract void InitSpreadsheetFunctions(CustomFunctionCollection customFunctionCollection);

		/// <summary>
		/// Builds the caption: a blank name gives the program name alone; a name such as "Shop"
		/// gives "Shop - " plus the program name and version. Offline mode then appends the
		/// localized offline word in parentheses, and a 32-bit process appends " (x86)".
		/// </summary>
		protected virtual void SetTitle(string dbName)
		{
			// DBName can be initially null.
			if (string.IsNullOrWhiteSpace(dbName))
			{
				Title = Settings.ProgramName;
			}
			else
			{
				Title = dbName + " - " + Settings.ProgramName + " " + Settings.AppVersionString;
			}
			if (Settings.IsOffline)
			{
				Title = Title + " (" + CommonResources.Offline + ")";
			}
			if (!Environment.Is64BitProcess)
			{
				Title += " (x86)";
			}
		}

		protected abstract void BarButtonWebDownload_ItemClick(object sender, ItemClickEventArgs e);
		protected abstract void BarButtonLiveChat_ItemClick(object sender, ItemClickEventArgs e);
		protected abstract void BarButtonMobile_ItemClick(object sender, ItemClickEventArgs e);

		protected abstract void BarButtonAbout_ItemClick(object sender, ItemClickEventArgs e);

		/// <summary>
		/// dvpId defaults to -1, which FindDataViewPanel treats as "no panel".
		/// </summary>
		public abstract void ShowDocument(Guid docISN, short docType = 0, bool isReadOnly = false, bool forCreateCopy = false, int dvpId = -1);

		public abstract void ShowHelp(string helpId = "");

		public abstract void ShowOptionsWindow();

		/// <summary>
		/// Written by other components to show row information; LayoutManager_UnMerge resets it to
		/// an empty string.
		/// </summary>
		public void StatusBarCurrentRow(object msg)
		{
			_statusBarCurrentRowInner.Content = msg;
		}

		public object StatusBarCompanyName
		{
			get => _statusBarCompanyNameInner.Content;
			set => _statusBarCompanyNameInner.Content = value;
		}
		
		public void StatusBarSelectedRows(object msg)
		{
			_statusBarSelectedRowsInner.Content = msg;
		}

		public SolidColorBrush UserColor
		{
			get => gUserColor;
			set => gUserColor = value;
		}

		public virtual DateOnly DateBegin
		{
			get => _dateBegin;
			set => _dateBegin = value;
		}

		public virtual DateOnly DateEnd
		{
			get => _dateEnd;
			set => _dateEnd = value;
		}

		/// <summary>
		/// Recursive walk: any LayoutGroup, including document, tabbed and float groups, is
		/// descended into, and leaf items are added when their exact type is in PanelsForClosing.
		/// </summary>
		public void PopulatePanelsForClosing(LayoutGroup lg, List<BaseLayoutItem> itemsList)
		{
			foreach (BaseLayoutItem item in lg.Items)
			{
				if (AllowHomePanel && ReferenceEquals(item.GetType(), HomePanel))
				{
					itemsList.Add(item);
					continue;
				}
				// A group is recursed into and never added itself, so only leaf panels are ever
				// closed or cycled through.
				if (item is LayoutGroup)
				{
					PopulatePanelsForClosing((LayoutGroup)item, itemsList);
					continue;
				}
				foreach (Type panelType in PanelsForClosing)
				{
					if (item.GetType() == panelType)
					{
						itemsList.Add(item);
					}
				}
			}
		}

		public abstract bool IsActiveWindowOptionsWindow(string callingSubName);

		/// <summary>
		/// On the first activation only, copies the rendered size into Height and Width; later
		/// activations leave the size alone because the flag is then false.
		/// </summary>
		protected virtual void MainWindowActivated()
		{
			if (_mainWindowBase_Activated_FirstCall)
			{
				Height = ActualHeight;
				Width = ActualWidth;
				_mainWindowBase_Activated_FirstCall = false;
			}
		}

		/// <summary>
		/// Sets the default title and registers Ctrl+F6 and Ctrl+Shift+F6 both on this window and
		/// as class-wide bindings for every Window, so the gestures also work while another
		/// application window has focus.
		/// </summary>
		protected virtual void MainWindowLoaded()
		{
			SetTitle("");
			// Register hot keys for Ctrl + F6 & Ctrl + Shift + F6
			var routeCommand = new RoutedCommand();
			routeCommand.InputGestures.Add(new KeyGesture(Key.F6, ModifierKeys.Control));
			var cb = new CommandBinding(routeCommand, ShowNextWindow);
			CommandBindings.Add(cb);
			CommandManager.RegisterClassCommandBinding(typeof(Window), cb);

			routeCommand = new RoutedCommand();
			routeCommand.InputGestures.Add(new KeyGesture(Key.F6, ModifierKeys.Control | ModifierKeys.Shift));
			cb = new CommandBinding(routeCommand, ShowPrevWindow);
			CommandBindings.Add(cb);
			CommandManager.RegisterClassCommandBinding(typeof(Window), cb);
		}

		/// <summary>
		/// Lets derived windows bind a key gesture to a navigator command id; like the Ctrl+F6
		/// bindings, it is registered both on this window and for every Window class-wide.
		/// </summary>
		protected void RegisterNavigatorCommandHotKey(KeyGesture keyGesture, short commandId)
		{
			RoutedCommand routedCommand = new RoutedCommand();
			routedCommand.InputGestures.Add(keyGesture);
			CommandBinding cb = new CommandBinding(routedCommand, (s, e) => ExecuteNavigatorCommand(e, commandId));
			CommandBindings.Add(cb);
			CommandManager.RegisterClassCommandBinding(typeof(Window), cb);
		}

		/// <summary>
		/// Runs the command only when no other guarded command is running, no options window is
		/// active and a user is logged in; when logged out, nothing runs and e.Handled stays false
		/// so the gesture keeps routing.
		/// </summary>
		private void ExecuteNavigatorCommand(ExecutedRoutedEventArgs e, short commandId)
		{
			try
			{
				if (SyncVar)
				{
					return;
				}
				if (IsActiveWindowOptionsWindow("ExecuteNavigatorCommand"))
				{
					return;
				}
				if (Settings.LoginService.IsLoggedIn)
				{
					// Raised before the access check so that a command which re-enters through the
					// ribbon or navigator path is ignored while this one runs.
					SyncVar = true;
					if (Settings.UserAccessService.CanViewNavigatorNode(commandId))
					{
						NavigationBarsController.ExecuteCommand(commandId);
					}
					else
					{
						// Thrown on purpose inside the try block: the catch below reports it
						// through Settings.ErrorHandler and resets SyncVar, which the normal path
						// would have done on the next line.
						throw new ASException(CommonResources.AccessDenied, 20008);
					}
					SyncVar = false;
					e.Handled = true;
				}
			}
			catch (Exception ex)
			{
				// Whatever goes wrong, SyncVar is reset here so later hotkeys are not blocked, and
				// the gesture is marked handled.
				Settings.ErrorHandler(ex);
				SyncVar = false;
				e.Handled = true;
			}
		}

		public RibbonPage ActiveRibbonPage
		{
			get => _activeRibbonPage;
			set => _activeRibbonPage = value;
		}

		/// <summary>
		/// -1 means "no panel" and returns null at once; otherwise the docked tree is searched
		/// first, then each floating group, and the first match by Id is returned.
		/// </summary>
		private DataViewPanel FindDataViewPanelInner(int id)
		{
			if (id == -1)
			{
				return null;
			}
			DataViewPanel dvp = FindDataViewPanelInner(id, LayoutManager.LayoutRoot);
			if(dvp == null)
			{
				foreach (FloatGroup floatGroup in LayoutManager.FloatGroups)
				{
					dvp = FindDataViewPanelInner(id, floatGroup);
					if (dvp != null) break;
				}
			}
			return dvp;
		}

		/// <summary>
		/// Depth-first by item order; a DataViewPanel is never searched inside, only compared by
		/// Id.
		/// </summary>
		private static DataViewPanel FindDataViewPanelInner(int id, LayoutGroup lg)
		{
			foreach (BaseLayoutItem item in lg.Items)
			{
				if (item is DataViewPanel)
				{
					if (((DataViewPanel)item).Id == id)
					{
						return (DataViewPanel)item;
					}
					continue;
				}
				if (item is LayoutGroup)
				{
					DataViewPanel dvp = FindDataViewPanelInner(id, (LayoutGroup)item);
					if (dvp != null)
					{
						return dvp;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Set by LayoutManager_DockItemActivating when a DataViewPanel is activated, cleared when
		/// a report viewer is activated or when the current view panel closes.
		/// </summary>
		public DataViewPanel CurrentViewPanel { get; set; }

		public DataViewPanel FindDataViewPanel(int id)
		{
			return FindDataViewPanelInner(id);
		}

		/// <summary>
		/// Closes all [opened] panels/windows except the HomeWindow
		/// </summary>
		private void CloseAllPanels()
		{
			// Used at logout; compared with ClosePanels it asks nothing and also closes the
			// navigator, removes the auto-hide groups, empties and closes the history panel, and
			// closes the home panel.
			var panelsForClosing = new List<BaseLayoutItem>();
			PopulatePanelsForClosing(LayoutManager.LayoutRoot, panelsForClosing);

			foreach (FloatGroup floatGroup in LayoutManager.FloatGroups)
			{
				PopulatePanelsForClosing(floatGroup, panelsForClosing);
			}

			foreach (BaseLayoutItem item in panelsForClosing)
			{
				LayoutManager.DockController.Close(item);
			}
			foreach (Window w in System.Windows.Application.Current.Windows)
			{
				bool isNotHome = w != this;
				if (isNotHome)
				{
					isNotHome = w.GetType().Name != "AdornerLayerWindow";
				}
				if (isNotHome)
				{
					w.Close();
				}
			}
			NavigatorPanel.Close();
			// This removes AutoHideLeft from the layout too; AddNavigatorGroup creates it again
			// when the navigator or history is next shown.
			LayoutManager.AutoHideGroups.Clear();
			if (RecentsPanel != null)
			{
				// The history list is emptied before closing so the next user does not see the
				// previous user's entries.
				RecentsPanel.ClearList(null, null);
				LayoutManager.DockController.Close(RecentsPanel);
			}
			if (AllowHomePanel)
			{
				LayoutManager.DockController.Close(HomePanel);
			}
		}

		/// <summary>
		/// Builds the locked placeholder panel (no float, drag, hide, close or context menu)
		/// holding a two-row star grid: the navigator button in row 0 and, only when AllowHomePanel
		/// is true, the home button in row 1.
		/// </summary>
		private LayoutPanel CreateEmptyContent()
		{
			_emptyContent = new LayoutPanel()
			{
				Name = "EmptyContent",
				IsActive = true,
				AllowDock = true,
				AllowDockToDocumentGroup = true,
				ShowCaption = false,
				ShowCaptionImage = false,
				ShowExpandButton = false,
				MinWidth = 500,
				Visibility = Visibility.Collapsed,
				ShowCloseButton = false,
				ShowBorder = true,
				AllowFloat = false,
				AllowDrop = false,
				AllowDrag = false,
				AllowHide = false,
				AllowMove = false,
				AllowMaximize = false,
				AllowMinimize = false,
				AllowClose = false,
				AllowContextMenu = false
			};

			var g = new Grid
			{
				Visibility = Visibility.Visible,
				Width = 450,
				VerticalAlignment = VerticalAlignment.Center,
				HorizontalAlignment = HorizontalAlignment.Center
			};

			g.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			g.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			// GlyphWidth is 0 and the look comes from the shared "EmptyContentTemplate" resource;
			// its text is set in ReloadControlCaptions, not here.
			_emptyContentNavigatorButton = new SimpleButton
			{
				IsTabStop = false,
				Glyph = ImageService.GetImage("pane_expand_32.svg"),
				GlyphWidth = 0,
				ContentTemplate = (DataTemplate)Settings.GenericResources["EmptyContentTemplate"],
				Margin = new Thickness(0, 0, 0, 12)
			};
			Grid.SetRow(_emptyContentNavigatorButton, 0);
			g.Children.Add(_emptyContentNavigatorButton);
			_emptyContentNavigatorButton.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(EmptyContentPanel_NavigatorButton_Click).Handler);

			// Without a home panel the second grid row stays empty and _emptyContentHomeButton is
			// never created.
			if (AllowHomePanel)
			{
				_emptyContentHomeButton = new SimpleButton
				{
					IsTabStop = false,
					GlyphWidth = 0,
					Glyph = ImageService.GetImage("home_32.svg"),
					ContentTemplate = (DataTemplate)Settings.GenericResources["EmptyContentTemplate"],
				};
				Grid.SetRow(_emptyContentHomeButton, 1);
				g.Children.Add(_emptyContentHomeButton);
				_emptyContentHomeButton.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(EmptyContentPanel_HomeButton_Click).Handler);
			}

			_emptyContent.Content = g;
			return _emptyContent;
		}

		private void EmptyContentPanel_HomeButton_Click(object sender, RoutedEventArgs e)
		{
			ShowHomePanel();
			// Marked handled so the click does not route further once the panel has been shown.
			e.Handled = true;
		}

		private void EmptyContentPanel_NavigatorButton_Click(object sender, RoutedEventArgs e)
		{
			ShowNavigatorPanel();
			e.Handled = true;
		}

		private void ShowDates(object sender, ItemClickEventArgs e)
		{
			ShowReportDates();
		}

		private void MainWindow_Activated(object sender, EventArgs e)
		{
			MainWindowActivated();
		}

		private void MainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			MainWindowLoaded();
		}

		// Ctrl + F6
		private void ShowNextWindow(object sender, ExecutedRoutedEventArgs e)
		{
			// Ignored while another guarded command runs, so pressing Ctrl+F6 during a ribbon or
			// navigator command does not move the focus.
			if(SyncVar)
			{
				return;
			}
			if (IsActiveWindowOptionsWindow("ShowNextWindow"))
			{
				return;
			}
			// SyncVar is released straight after the switch; unlike ExecuteNavigatorCommand there
			// is no try/catch here, so an exception while switching would leave it set.
			SyncVar = true;
			ShowNextPrevWindow(true);
			SyncVar = false;
			e.Handled = true;
		}

		// Ctrl + Shift + F6
		private void ShowPrevWindow(object sender, ExecutedRoutedEventArgs e)
		{
			if(SyncVar)
			{
				return;
			}
			if (IsActiveWindowOptionsWindow("ShowPrevWindow"))
			{
				return;
			}
			SyncVar = true;
			ShowNextPrevWindow(false);
			SyncVar = false;
			e.Handled = true;
		}

		/// <summary>
		/// Cycles through, in order: docked panels in tree order, panels in float groups, the home
		/// panel when visible, and the history panel; it finds the active one and activates its
		/// neighbour, wrapping around. With A, B, C and B active, forward picks C; with C active it
		/// picks A; backward from A picks C. If none is active, nothing happens.
		/// </summary>
		private void ShowNextPrevWindow(bool moveForward)
		{
			var panelsForClosing = new List<BaseLayoutItem>();
			PopulatePanelsForClosing(LayoutManager.LayoutRoot, panelsForClosing);

			foreach (FloatGroup floatGroup in LayoutManager.FloatGroups)
			{
				PopulatePanelsForClosing(floatGroup, panelsForClosing);
			}

			if (AllowHomePanel)
			{
				// The home panel is added only when visible, so a collapsed home panel is skipped
				// by Ctrl+F6.
				if (HomePanel != null && HomePanel.IsVisible)
					panelsForClosing.Add(HomePanel);
			}
			if (RecentsPanel != null)
			{
				panelsForClosing.Add(RecentsPanel);
			}
			for (int i = 0; i <= panelsForClosing.Count - 1; i++)
			{
				if (panelsForClosing[i].IsActive)
				{
					BaseLayoutItem item;
					if (moveForward)
					{
						if (i == panelsForClosing.Count - 1)
						{
							item = panelsForClosing[0];
						}
                        else
                        {
                            item = panelsForClosing[i + 1];
                        }
					}
					else
					{
						if (i == 0)
						{
							item = panelsForClosing[panelsForClosing.Count - 1];
						}
                        else
                        {
                            item = panelsForClosing[i - 1];
                        }
					}
					// Floating items are activated by setting IsActive, docked items through the
					// dock controller.
					if (item.IsFloating)
					{
						item.IsActive = true;
					}
                    else
                    {
                        LayoutManager.DockController.Activate(item);
                    }

					// Data view panels get their own SetFocus so the inner grid receives keyboard
					// focus; other panels receive logical and keyboard focus on the panel itself.
					if (item is DataViewPanel dataViewPanel)
					{
						dataViewPanel.SetFocus();
					}
					else
					{
						FocusManager.SetFocusedElement(this, item);
						Keyboard.Focus(item);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Starts at most one background backup at a time, and only for the cloud database of the
		/// current login, so the list holds zero or one name.
		/// </summary>
		private void AutoBackup()
		{
			if (AutoBackupWindow != null)
			{
				return;
			}
			List<string> dbForBackup = new List<string>();
			DatabaseInfo dbInfo = DatabaseHelper.GetCloudDatabase(Settings.LoginService.DatabaseId);
			if (dbInfo != null)
			{
				if (dbInfo.LastBackup.HasValue)
				{
					// Compares whole days: with an interval of 7, a last backup 5 days ago is
					// skipped and one 7 or more days ago is backed up; a database with no recorded
					// backup is always backed up.
					if (DateTime.Now.Date - dbInfo.LastBackup.Value.Date >= new TimeSpan(Settings.ParametersService.AutoBackUpInterval(), 0, 0, 0))
					{
						dbForBackup.Add(dbInfo.DbName);
					}
				}
                else
                {
                    dbForBackup.Add(dbInfo.DbName);
                }
			}
			if (dbForBackup.Count > 0)
			{
                // The online target takes priority over the local directory when both are enabled;
                // with neither enabled the window still runs with TransferModes.None.
                BackgroundBackupWindow.TransferModes transferMode;
                if (Settings.ParametersService.OnlineBackUp())
                {
                    transferMode = BackgroundBackupWindow.TransferModes.DropBox;
                }
                else if (Settings.ParametersService.LocalBackUp())
                {
                    transferMode = BackgroundBackupWindow.TransferModes.LocalDirectory;
                }
                else
                {
                    transferMode = BackgroundBackupWindow.TransferModes.None;
                }
				// Stored in AutoBackupWindow, which blocks login, logout, closing and the
				// background timers until it is set back to null.
				AutoBackupWindow = new BackgroundBackupWindow(dbForBackup, transferMode);
				AutoBackupWindow.Show();
			}
		}

		/// <summary>
		/// Refuses by throwing while a backup runs; if a user is already logged in, it asks for
		/// confirmation (when CheckOpenWindows is on), logs out saving settings, and then opens the
		/// cloud login.
		/// </summary>
		private void BLogin_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (AutoBackupWindow != null)
			{
				throw new ASException(CommonResources.BackupIsNotYetComplete);
			}
			if (Settings.LoginService.IsLoggedIn)
			{
				if (MainFunctionsHelper.CheckOpenWindows && MessageBox.Show(CommonResources.ConfirmLogout, CommonResources.Logout, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
				{
					e.Handled = true;
					return;
				}
				LogOut(true);
			}
			LogIn(true);
		}

		/// <summary>
		/// Same flow as online login, but the previous session ends with LogOut(false), so ribbon,
		/// navigator and history state are not saved and ResponseOnLogOut is not raised.
		/// </summary>
		private void BLoginOffline_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (AutoBackupWindow != null)
			{
				throw new ASException(CommonResources.BackupIsNotYetComplete);
			}
			if (Settings.LoginService.IsLoggedIn)
			{
				if (MainFunctionsHelper.CheckOpenWindows && MessageBox.Show(CommonResources.ConfirmLogout, CommonResources.Logout, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
				{
					e.Handled = true;
					return;
				}
				LogOut(false);
			}
			LogIn(false);
		}

		/// <summary>
		/// Unlike login it does not check IsLoggedIn itself; LogOut returns at once when no one is
		/// logged in.
		/// </summary>
		private void BLogout_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (AutoBackupWindow != null)
			{
				throw new ASException(CommonResources.BackupIsNotYetComplete);
			}
			if (MainFunctionsHelper.CheckOpenWindows && MessageBox.Show(CommonResources.ConfirmLogout, CommonResources.Logout, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
			{
				return;
			}
			LogOut(true);
		}

		/// <summary>
		/// Returns at once when no user is logged in. Services and timers are disposed before
		/// settings are saved and the cloud is told, and LoginService.Logout comes near the end
		/// because the earlier steps still read the database id, key and user id from it.
		/// </summary>
		public virtual void LogOut(bool bSaveSettings = true)
		{
			if (!Settings.LoginService.IsLoggedIn)
			{
				return;
			}
			// Statistics are sent as a best effort; a failure is ignored so that logout always
			// goes on.
			try
			{
				StatisticsProcessorBase.SendData();
			}
			catch (Exception)
			{
			}
			StatisticsProcessorDispose();
			Settings.InternetBankService.Dispose();
			Settings.OpenBankingService.Dispose();
			Settings.TaxService.Dispose();
			Settings.ServiceProvider.GetRequiredService<SQLiteStorageService>().Dispose();
			NotificationsProcessorDispose();
			SynchronizationsProcessorDispose();
			OfflineSynchronizationsProcessorDispose();
			// Saving is skipped for logouts after a failed login and for the offline login path.
			if (bSaveSettings)
			{
				SaveSettings();
				// Navigator state is only stored on the server for online sessions, and only when
				// it is not empty.
				string NavigatorPanelState = NavigatorPanel.CollectNodesState();
				if (!string.IsNullOrWhiteSpace(NavigatorPanelState) && !Settings.IsOffline)
				{
					Settings.ParametersService.NavigatorState_set(NavigatorPanelState, Settings.LoginService.UserId);
				}
				MainRibbonPanel.SaveFavoritesRibbon();
				ResponseOnLogOut?.Invoke(this);
			}
			// The cloud is told about the logout only online and only for the SME,
			// AccessManagement and Service system types; PrilaLor logins add a user log entry
			// through the API client, other logins call the PRIVIDEX logout.
			if (!Settings.IsOffline)
			{
				if (Settings.SystemType == SystemTypes.SME || Settings.SystemType == SystemTypes.AccessManagement || Settings.SystemType == SystemTypes.Service)
				{
					if (ConfigHelper.PrilaLorLogin)
					{
						CloudDBUserLogCreationRequest request = new CloudDBUserLogCreationRequest
						{
							AdToken = ADHelper.PrilaLorB2CToken,
							ProcessId = Settings.ProcessId(),
							Station = Environment.MachineName,
							DatabaseId = Settings.LoginService.DatabaseId,
							Key = Settings.LoginService.Key,
							UserId = Settings.LoginService.UserId,
							ASUser = Settings.LoginService.PrilaLorUserName,
							Action = CloudDBUserLogAction.Logout
						};
						Settings.CreateApiClient().AdminCloud.AddCloudDatabaseUserLog(request);
					}
					else
					{
						// The client is disposed by the using block once the logout request has
						// been sent.
						using (QuataVik.Cloud.Client.CloudClient cloudClient = Settings.CloudClient)
						{
							QuataVik.Cloud.Client.PRIVIDEX.UserLogoutRequest request = new QuataVik.Cloud.Client.PRIVIDEX.UserLogoutRequest
							{
								ProcessId = Settings.ProcessId(),
								Workstation = Environment.MachineName,
								DBId = Settings.LoginService.DatabaseId,
								Key = Settings.LoginService.Key,
							};
							cloudClient.PRIVIDEX.UserLogout(request);
						}
					}
				}
			}
			// Company name and work period are cleared here; the row counters are cleared
			// separately by LayoutManager_UnMerge.
			_statusBarCompanyNameInner.Content = "";
			_statusBarWorkPeriod.Content = "";
			Settings.ConfigureLogger(null, null);
			Settings.TaxServiceHelper.LogOut();
			// Frees the online license and stops the ping timer while LoginService still holds the
			// license id.
			LogOutApp();
			ClearUserData();
			Settings.ClearApplicationToken();
			Settings.LoginService.Logout();
			// Reset so the next login configures the online-status button as for a fresh session.
			DisconnectedAfterLoggingIntoCloud = false;
			SetTitle("");
			// Run after LoginService.Logout, so the DockItemClosed handlers triggered here find no
			// logged-in user and leave the placeholder collapsed as LogOutApp set it.
			CloseAllPanels();
			SetBarsStates();
			// Favorites stay disabled until LogIn has loaded the favorites ribbon again.
			MainRibbonPanel.RibbonPageFavorites.IsEnabled = false;
		}

		/// <summary>
		/// Shows a progress window, switches the local storage to its user-based mode, and
		/// refreshes only the caches whose definition is marked for user-based storage.
		/// </summary>
		private static void LoadUserData()
		{
			var CachePr = new CacheProgress();
			CachePr.ShowMultilineProgressWindow();
			Settings.ServiceProvider.GetRequiredService<SQLiteStorageService>().StoreInUserBasedLocalStorage = true;
			List<short> UserBasedCachesIds = Settings.CacheFunctionsService.CacheDefinitions.Values.Where(p => p.StoreInUserBasedLocalStorage).Select(p => p.CacheId).ToList();
			Settings.CacheFunctionsService.RefreshCache(out _, UserBasedCachesIds, null, true, false);
		}

		/// <summary>
		/// Clears parameter, access and core caches so no value from the previous user survives
		/// into the next session.
		/// </summary>
		protected virtual void ClearUserData()
		{
			Settings.ParametersService.Clear();
			Settings.UserAccessService.Clear();
			Settings.CoreCacheService.Clear();
			CallsRecordingHelper.Clear(false);
		}

		protected virtual string GetKey()
		{
			return string.Empty;
		}

		public virtual void RefreshWorkPeriodStatusBar()
		{
		}

		public virtual void RefreshStatusBarBankStatuses()
		{
		}

		public virtual string GetKeyInfo()
		{
			return "";
		}

		/// <summary>
		/// Hook called during LogIn after licensing and the title are set up and before the panels
		/// and favorites are restored.
		/// </summary>
		public virtual void InnerLogIn()
		{

		}

		/// <summary>
		/// Shows the login dialog and, on success, checks build and demo limits, loads data online,
		/// starts licensing, restores layout, shows the contract window, starts the backup and the
		/// background timers. Any exception ends in LogOut(false) plus error reporting, and the
		/// wait cursor is cleared on both paths.
		/// </summary>
		public virtual void LogIn(bool isOnline)
		{
			try
			{
				if (isOnline)
				{
					var loginForm = new CloudLoginWindow();
					loginForm.ShowDialog();
					// Anything but an explicit true (cancel or a closed dialog) returns without
					// logging in, after refreshing the bars.
					if (loginForm.DialogResult != true)
					{
						SetBarsStates();
						Settings.ConfigureLogger(null, null);
						return;
					}
					Settings.ConfigureLogger(null, null);
				}
				else
				{
					var loginForm = new OfflineLoginWindow();
					loginForm.ShowDialog();
					if (loginForm.DialogResult != true)
					{
						SetBarsStates();
						Settings.ConfigureLogger(null, null);
						return;
					}
				}

				// PrilaLor logins in a beta build are refused unless the login's edge service
				// address starts with the expected beta prefix.
				if(ConfigHelper.PrilaLorLogin && Settings.IsBetaVersion && !Settings.LoginService.EdgeServiceAddress.StartsWith("https://beta-edge.example"))
				{
					throw new ASException(CommonResources.LoginNotAllowedInBeta);
				}

				// Demo logins expire when no whole day is left: an expiration date of today gives
				// 0 and is refused, tomorrow gives 1 and is allowed.
				if (Settings.LoginService.DemoMode)
				{
					if (Settings.LoginService.ContractExpirationDate.HasValue)
					{
						if ((Settings.LoginService.ContractExpirationDate.Value - DateTime.Today).Days <= 0)
						{
							throw new ASException(CommonResources.DemoTimeExpired);
						}
					}
				}

				System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

				if (!Settings.IsOffline)
				{
					// The storage flag is cleared first so that deleting the database and updating
					// the app work on the shared storage; LoadUserData sets it back to true.
					Settings.ServiceProvider.GetRequiredService<SQLiteStorageService>().StoreInUserBasedLocalStorage = false;
					if (Settings.LoginService.CacheStructChanged)
					{
						Settings.ServiceProvider.GetRequiredService<SQLiteStorageService>().DeleteDatabase();
					}
					_appUpdateService.TryUpdateApp();
					LoadUserData();
				}
				// Goes through HostingEnvironment instead of this instance, so a derived window
				// that is the hosting environment gets its own overrides called.
				Settings.HostingEnvironment.StatusBarCompanyName = Settings.ParametersService.CompanyName();
				Settings.HostingEnvironment.SetTitle(Settings.LoginService.Database);

				SetKeySerialStatusBarMode();

				// From here on the ping timer checks every two minutes whether the license renewal
				// failed.
				_timerPing.IsEnabled = true;
				// Cleared so a failed renewal from an earlier session cannot make the ping timer
				// log out the new one.
				OnlineLicenseRenewResult = true;
				OnlineLicenseRenewMessage = "";

				InnerLogIn();

				SetPanelsState();
				// Favorite loading errors are ignored, but the favorites page is always enabled
				// again in finally.
				try
				{
					MainRibbonPanel.LoadFavoriteRibbon(UserAccessManager, NavigationBarsController);
				}
				catch (Exception) { }
				finally
				{
					MainRibbonPanel.RibbonPageFavorites.IsEnabled = true;
				}
				if (NavigatorPanel.NavPanel != null)
				{
					// The navigator is activated before its nodes load, and failures while loading
					// the nodes are ignored so login still completes.
					LayoutManager.Activate(NavigatorPanel.NavPanel);
					try
					{
						NavigatorPanel.LoadNavigatorNodes();
					}
					catch (Exception) { }
				}
				if (!Settings.IsOffline)
				{
					// The contract window is skipped while another information window is already
					// showing.
					if (!InformationWindow.InfoIsActive())
					{
						OpenContractWindow();
					}
				}
				try
				{
					// Backup errors are ignored so that a failing backup never cancels the login.
					if (!Settings.IsOffline && Settings.ParametersService.AutoBackUp())
					{
						AutoBackup();
					}
				}
				catch (Exception) { }

				SetBarsStates();
				// Thread-pool timers: license renewal, notifications (its interval is the
				// parameter value in seconds), B2B synchronizations, offline document sync (only
				// when offline mode is available) and statistics, each with start delays and
				// intervals from TimerStart and TimerInterval.
				_onlineLicenseTimer = new Timer(OnlineLicenseTimerEventHandler, null, TimerStart.OnlineLicense, TimerInterval.OnlineLicense);
				_notificationsTimer = new Timer(NotificationsTimerEventHandler, null, TimerStart.Notifications, new TimeSpan(0, 0, 0, Settings.ParametersService.NotificationsCheckInterval()));
				_notificationsSemaphore = new SemaphoreSlim(1);
				_synchronizationsTimer = new Timer(SynchronizationsTimerEventHandler, null, TimerStart.B2BSynchronization, TimerInterval.B2BSynchronization);
				_synchronizationsSemaphore = new SemaphoreSlim(1);
				if (Settings.OfflineModeIsAvailable)
				{
					_offlineDocsSynchronizationsTimer = new Timer(OfflineDocsSynchronizationsTimerEventHandler, null, TimerStart.OfflineDocsSynchronization, TimerInterval.OfflineDocsSynchronization);
					_offlineDocsSynchronizationsSemaphore = new SemaphoreSlim(1);
				}
				_statisticsTimer = new Timer(StatisticsTimerEventHandler, null, TimerStart.Statistics, TimerInterval.Statistics);
				_statisticsSemaphore = new SemaphoreSlim(1);
				UpdateEmptyContentVisibility();
			}
			catch (Exception ex)
			{
				// Logs out without saving settings so a half-finished login leaves no session
				// behind; the error is reported after that.
				LogOut(false);
				Settings.ErrorHandler(ex);
			}
			System.Windows.Input.Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// For the SME system only: works out the days left on the contract and the amount still
		/// due, and shows the contract window when something is due and 1 to 9 days remain. Errors
		/// are only logged, so login continues.
		/// </summary>
		protected void OpenContractWindow()
		{
			try
			{
				if (Settings.SystemType == SystemTypes.SME)
				{
					// The wait cursor set by LogIn is cleared first so the dialog does not appear
					// under it.
					System.Windows.Input.Mouse.OverrideCursor = null;
					if (Settings.LoginService.ContractExpirationDate.HasValue)
					{
						Settings.LoginService.ContractRemainingSupportDays = (Settings.LoginService.ContractExpirationDate.Value - DateTime.Today).Days;
						using (QuataVik.Cloud.Client.CloudClient cloudClient = Settings.CloudClient)
						{
							cloudClient.Token = Settings.GetApplicationToken();
							QuataVik.Cloud.Client.PRIVIDEX.ContractBalance balance = cloudClient.PRIVIDEX.GetContractBalance();
							if (balance != null)
							{
								// Amount still due is the next payment minus the balance; for
								// example a next payment of 100 and a balance of 40 gives 60,
								// which counts as due.
								Settings.LoginService.ContractNexPayment = balance.NextPayment - balance.Balance;
							}
							if (Settings.LoginService.ContractNexPayment > 0 && Settings.LoginService.ContractRemainingSupportDays <= 9 
								&& Settings.LoginService.ContractRemainingSupportDays > 0)
							{
								//We are showing remaining support days count window
								ContractInformationWindow ciw = new ContractInformationWindow(Settings.LoginService.ContractRemainingSupportDays, Settings.LoginService.ContractNexPayment.Value, CallBackForCreatePayOrderDelegate);
								ciw.ShowDialog();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex, "Contract balance error");
			}
		}

		public virtual void LogInOffline()
		{
		}

		/// <summary>
		/// Stops license renewal and returns the online license (online, non-PrilaLor only),
		/// disables the ping timer and collapses the placeholder.
		/// </summary>
		public virtual void LogOutApp()
		{
			if (_onlineLicenseTimer != null)
			{
				_onlineLicenseTimer.Dispose();
				_onlineLicenseTimer = null;
			}
			if (Settings.LoginService != null)
			{
				if (!Settings.IsOffline && !ConfigHelper.PrilaLorLogin)
				{
					using (QuataVik.Cloud.Client.CloudClient cloudClient = Settings.CloudClient)
					{
						cloudClient.PRIVIDEX.FreeOnlineLicense(Settings.LoginService.LicenseId, Settings.ProcessId(), out _);
					}
				}
				_timerPing.IsEnabled = false;
			}
			_emptyContent.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Runs on the UI thread every two minutes and does nothing while the last renewal
		/// succeeded. After a failure it tries to get a new license only if more than 3 hours have
		/// passed since the last success; if that call returns, needLogOut becomes true and the
		/// session goes on. Otherwise, for example a failure 2 hours after the last success, it
		/// shows the renewal message, logs out and closes the window.
		/// </summary>
		private void TimerEventHandler(object sender, EventArgs e)
		{
			try
			{
				if (!OnlineLicenseRenewResult)
				{
					bool needLogOut = false;
					if ((DateTime.Now - _onlineLicenseRenewDate).TotalHours > _onlineLicenseFailedRenewInH)
					{
						try
						{
							Guid licenseId = Guid.Empty;
							string message = "";
							int activeUserCount = 0;
							int sessionId = 0;
							// The session id of this process is sent with the license request
							// along with the machine and host name.
							Settings.ProcessIdToSessionId(Settings.ProcessId(), out sessionId);
							using (QuataVik.Cloud.Client.CloudClient cloudClient = Settings.CloudClient)
							{
								cloudClient.PRIVIDEX.GetOnlineLicense(Settings.LoginService.Key, Settings.LoginService.ServerName, Settings.LoginService.Database, Environment.MachineName + "/" + Settings.GetHostName(), Settings.AppVersionString, sessionId, Settings.ProcessId(), out licenseId, out message, out activeUserCount);
								Settings.LoginService.LicenseId = licenseId;
								needLogOut = true;
							}
						}
						catch
						{
						}
					}
					if (!needLogOut)
					{
						// The ping timer is stopped first so that it cannot tick again while the
						// modal message box is open.
						_timerPing.IsEnabled = false;
						MessageBox.Show(OnlineLicenseRenewMessage, CommonResources.ErrorWord, MessageBoxButton.OK, MessageBoxImage.Error);
						LogOut(false);
						Close();
					}
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread for online, non-PrilaLor sessions; a successful renewal
		/// records the time, and exceptions are swallowed, so OnlineLicenseRenewResult keeps its
		/// last value.
		/// </summary>
		private void OnlineLicenseTimerEventHandler(object stateInfo)
		{
			try
			{
				if (!Settings.IsOffline && !ConfigHelper.PrilaLorLogin)
				{
					using (QuataVik.Cloud.Client.CloudClient cloudClient = Settings.CloudClient)
					{
						OnlineLicenseRenewResult = cloudClient.PRIVIDEX.RenewOnlineLicense(Settings.LoginService.LicenseId, Settings.ProcessId(), out OnlineLicenseRenewMessage);
						if (OnlineLicenseRenewResult)
						{
							_onlineLicenseRenewDate = DateTime.Now;
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Restores ribbon and home panel state from the registry, then (except for the Instalment
		/// system type) shows the navigator and, when saved as open, the history panel. With no
		/// registry key, the ribbon is not minimized or simplified, the toolbar sits above it, and
		/// the home panel is shown with tag "Home".
		/// </summary>
		protected void SetPanelsState()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey, false))
			{
				var homeState = "1";
				var homeTag = "Home";
				bool isRibbonMinimized;
				bool isRibbonSimplified;
				bool isRibbonToolbarMode;
				if (key == null)
				{
					isRibbonMinimized = false;
					isRibbonToolbarMode = true;
					isRibbonSimplified = false;
				}
				else
				{
					if (AllowHomePanel)
					{
						homeState = Convert.ToString(key.GetValue("HomePageState", homeState));
						homeTag = Convert.ToString(key.GetValue("HomePageTag", homeTag));
					}
					// Registry flags are stored as the strings "1" and "0", as SaveSettings writes
					// them; a missing value uses the default given here.
					isRibbonMinimized = (string)key.GetValue("RibbonMinimized", "0") == "1";
					isRibbonToolbarMode = (string)key.GetValue("RibbonToolbarMode", "1") == "1";
					string value = (string)key.GetValue("RibbonSimplified", "0");
					isRibbonSimplified = value == "1";

				}
				MainRibbonPanel.RibbonControl.IsMinimized = isRibbonMinimized;
				MainRibbonPanel.RibbonControl.ToolbarShowMode =
					isRibbonToolbarMode
						? RibbonQuickAccessToolbarShowMode.AboveRibbon
						: RibbonQuickAccessToolbarShowMode.BelowRibbon;
				MainRibbonPanel.RibbonControl.IsSimplified = isRibbonSimplified;

				if (AllowHomePanel)
				{
					HomePanel.Tag = homeTag;
					// "1" is parsed to 1 and becomes true, "0" becomes false; any other non-zero
					// number also shows the home panel.
					if (Convert.ToBoolean(Convert.ToInt16(homeState)))
					{
						ShowHomePanel();
					}
					else
					{
						HomePanel.Visibility = Visibility.Collapsed;
					}
				}
			}
			// The Instalment system type keeps only the ribbon and home state and never shows the
			// navigator or history panel.
			if (Settings.SystemType == SystemTypes.Instalment)
			{
				return;
			}
			// Tells the navigator that this is its first display in the session before it is
			// shown.
			NavigatorPanel.FirstCall = true;
			ShowNavigatorPanel();
			ShowHistoryPanel();
			SetBarsStates();
			// Removing and re-adding the same items makes the tabbed group rebuild its tabs after
			// the navigator and history panels were added.
			List<BaseLayoutItem> items = ((LayoutGroup)NavigatorGroup).Items.ToList();
			((LayoutGroup)NavigatorGroup).Items.Clear();
			foreach (var item in items)
			{
				((LayoutGroup)NavigatorGroup).Items.Add(item);
			}
		}

		/// <summary>
		/// Mirror of SetPanelsState: writes ribbon and home flags as "1" or "0", then lets the
		/// navigator and history panel save their own state. A toolbar mode that is neither above
		/// nor below the ribbon leaves the earlier stored value unchanged.
		/// </summary>
		private void SaveSettings()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
			{
				if (key == null)
				{
					return;
				}
				key.SetValue("RibbonMinimized", MainRibbonPanel.RibbonControl.IsMinimized ? "1" : "0");
				if (MainRibbonPanel.RibbonControl.ToolbarShowMode == RibbonQuickAccessToolbarShowMode.AboveRibbon)
				{
					key.SetValue("RibbonToolbarMode", "1");
				}
				else
				{
					if (MainRibbonPanel.RibbonControl.ToolbarShowMode == RibbonQuickAccessToolbarShowMode.BelowRibbon)
					{
						key.SetValue("RibbonToolbarMode", "0");
					}
				}
				key.SetValue("RibbonSimplified", MainRibbonPanel.RibbonControl.IsSimplified ? "1" : "0");
				if (AllowHomePanel)
				{
					if (HomePanel != null)
					{
						key.SetValue("HomePageState", HomePanel.Visibility == Visibility.Visible ? "1" : "0");
						if (HomePanel.Tag != null)
						{
							key.SetValue("HomePageTag", HomePanel.Tag.ToString());
						}
					}
				}
				NavigatorPanel.SaveSettings();
				SaveHistoryPanelState();
			}
		}

		private void Exit_ItemClick(object sender, ItemClickEventArgs e)
		{
			Close();
		}

		private void MainWindow_Closed(object sender, EventArgs e)
		{
			// Clears the hosting environment once the window is gone.
			Settings.InitHostingEnvironment(null);
		}

		private void OptionsWindow_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The application menu is collapsed before the options window opens so it does not
			// stay open behind it.
			MainRibbonPanel.AppMenu.Visibility = Visibility.Collapsed;
			ShowOptionsWindow();
		}

		private void ExplorerPanelBarItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowNavigatorPanel();
			e.Handled = true;
		}

		private void RecentPanelBarItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowRecentPanel();
			e.Handled = true;
		}

		private void HomePanelItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (AllowHomePanel)
			{
				ShowHomePanel();
			}
		}

		/// <summary>
		/// Set when the user switches from online to offline with the ribbon button; cleared at
		/// logout and passed to the ribbon each time the button is set up.
		/// </summary>
		private bool DisconnectedAfterLoggingIntoCloud { get; set; }

		/// <summary>
		/// Sets the disconnect flag when going from online to offline, lets the hook veto the
		/// switch, flips Settings.IsOffline only when the hook returns true, then refreshes the
		/// bars and title.
		/// </summary>
		private void ButtonChangeOnlineStatus_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!Settings.IsOffline)
			{
				DisconnectedAfterLoggingIntoCloud = true;
			}
			// The hook receives the current online state: true when the session is online right
			// now.
			if (OnOnlineStatusChange(!Settings.IsOffline))
			{
				Settings.IsOffline = !Settings.IsOffline;
			}
			SetBarsStates();
		}

		/// <summary>
		/// The base class accepts every switch.
		/// </summary>
		protected virtual bool OnOnlineStatusChange(bool newOnlineStatus)
		{
			return true;
		}

		/// <summary>
		/// The base class only makes the document group visible; overrides add and activate the
		/// actual home panel.
		/// </summary>
		public virtual void ShowHomePanel()
		{
			if (!DocGroupPanels.IsVisible)
			{
				DocGroupPanels.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Ensures the navigator group exists, restores the navigator when it was closed, or
		/// re-docks it when it was detached (to the left of a docked history panel, otherwise into
		/// the group), then focuses the tree of its active group and activates it.
		/// </summary>
		private void ShowNavigatorPanel()
		{
			AddNavigatorGroup();
			if (NavigatorPanel.NavPanel == null)
			{
				NavigatorPanel.Restore(false);
			}
			else if (NavigatorPanel.NavPanel.Parent == null)
			{
				if (RecentsPanel?.Parent != null)
				{
					LayoutManager.DockController.Dock(NavigatorPanel.NavPanel, RecentsPanel, DevExpress.Xpf.Layout.Core.DockType.Left);
				}
				else
				{
					NavigatorGroup.Items.Add(NavigatorPanel.NavPanel);
				}

			}
			// Relies on NavPanel not being null after Restore and on the active navbar group
			// holding a TreeViewControl.
			var tg = (TreeViewControl)NavigatorPanel.NavPanel.NavBarControl.ActiveGroup.Content;
			FocusManager.SetFocusedElement(this, tg);
			LayoutManager.DockController.Activate(NavigatorPanel.NavPanel);
		}

		/// <summary>
		/// Does nothing when the ribbon's history link is hidden. Creates the history panel on
		/// first use, activates it when already docked, otherwise docks it beside the navigator or
		/// into the navigator group, and selects the current row when the grid has rows.
		/// </summary>
		private void ShowRecentPanel()
		{
			if (MainRibbonPanel.RecentPanelBarItemLink.IsVisible)
			{
				if (RecentsPanel == null)
				{
					RecentsPanel = new HistoryPanel(RecentsController)
					{
						Categories = InitHistoryCategories(),
						AllowFloat = false,
						AllowMove = false,
						AllowClose = true,
					};
				}
				if (RecentsPanel.Parent != null)
				{
					LayoutManager.Activate(RecentsPanel);
					if (RecentsPanel.xGrid.VisibleRowCount > 0)
					{
						FocusManager.SetFocusedElement(RecentsPanel, RecentsPanel.xGrid);
						RecentsPanel.xGrid.SelectedItem = RecentsPanel.xGrid.CurrentItem;
					}
					return;
				}
				AddNavigatorGroup();
				if (NavigatorPanel.NavPanel != null && NavigatorPanel.NavPanel.Parent != null)
				{
					// Docked relative to the navigator with DockType.Left when the navigator is
					// present, so both share the left area.
					LayoutManager.DockController.Dock(RecentsPanel, NavigatorPanel.NavPanel, DevExpress.Xpf.Layout.Core.DockType.Left);
				}
				else
				{
					NavigatorGroup.Items.Add(RecentsPanel);
				}
				LayoutManager.Activate(RecentsPanel);
				if (RecentsPanel.xGrid.VisibleRowCount > 0)
				{
					FocusManager.SetFocusedElement(RecentsPanel, RecentsPanel.xGrid);
					RecentsPanel.xGrid.SelectedItem = RecentsPanel.xGrid.CurrentItem;
				}
			}
		}

		/// <summary>
		/// Rebuilds the navigator group's item list, re-inserts the group at the front of the main
		/// group when it was removed, gives it a 200-pixel width when neither panel exists yet, and
		/// recreates AutoHideLeft after CloseAllPanels has cleared the auto-hide groups.
		/// </summary>
		private void AddNavigatorGroup()
		{
			var items = NavigatorGroup.Items.ToList();
			NavigatorGroup.Items.Clear();
			foreach (var item in items)
			{
				((LayoutGroup)NavigatorGroup).Items.Add(item);
			}


			if (NavigatorGroup == null)
			{
				NavigatorGroup = new TabbedGroup { AllowDrop = false, AllowMove = false, ClosingBehavior = ClosingBehavior.ImmediatelyRemove };
			}
			if (NavigatorGroup.Parent == null)
			{
				MainGroup.Items.Insert(0, NavigatorGroup);
			}

			// The fixed starting width is only applied for the first panel; later calls keep
			// whatever width the user set.
			if (NavigatorPanel.NavPanel == null && RecentsPanel == null)
			{
				NavigatorGroup.ItemWidth = new GridLength(200, GridUnitType.Pixel);
			}

			NavigatorGroup.AllowFloat = false;
			NavigatorGroup.AllowMove = false;

			// A group named "AutoHideLeft" is added only when none exists, so repeated calls do
			// not create duplicates.
			if (AutoHideLeft.Parent == null)
			{
				if (!LayoutManager.AutoHideGroups.Any(p => p.Name == "AutoHideLeft"))
				{
					AutoHideLeft = new AutoHideGroup { DockType = Dock.Left, AllowFloat = false, AllowMove = false, Name = "AutoHideLeft", ClosingBehavior = ClosingBehavior.ImmediatelyRemove };
					LayoutManager.AutoHideGroups.Add(AutoHideLeft);
				}
			}
		}

		/// <summary>
		/// While logged out, every key is swallowed except Ctrl+F12 and Ctrl+F9, which continue to
		/// other handlers. Modifiers are compared with ==, so Ctrl+Shift+O, for example, does not
		/// open the options window.
		/// </summary>
		private void MainWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			//********* Added to restrict keypress events when not logged in ***********
			if (!Settings.LoginService.IsLoggedIn)
			{
				if (!((Keyboard.Modifiers == ModifierKeys.Control) &&
					  ((e.Key == Key.F12) || (e.Key == Key.F9))))
				{
					e.Handled = true;
					return;
				}
			}
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.O)
            {
                ShowOptionsWindow();
                e.Handled = true;
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.F10)
            {
                // The Ctrl+F10 and Ctrl+F11 shortcuts follow the visibility of the matching ribbon
                // links, but are marked handled even when hidden.
                if (MainRibbonPanel.RecentPanelBarItemLink.IsVisible)
                {
                    ShowRecentPanel();
                }

                e.Handled = true;
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.F11)
            {
                if (MainRibbonPanel.ExplorerPanelBarItemLink.IsVisible)
                {
                    ShowNavigatorPanel();
                }

                e.Handled = true;
            }
            else if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.F11)
            {
                if (AllowHomePanel && MainRibbonPanel.HomePanelItemLink.IsVisible)
                {
                    ShowHomePanel();
                }

                e.Handled = true;
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Tab)
            {
                // Ctrl+Tab is swallowed so the layout manager does not switch panels on it.
                e.Handled = true;
            }
		}

		/// <summary>
		/// The sender is not used in the base class; overrides can use it to tailor bars to the
		/// activated panel.
		/// </summary>
		public virtual void SetBarsStates(object sender = null)
		{
			MainRibbonPanel.SetBarsStates(allowHomePanel: AllowHomePanel, appUpdateService: _appUpdateService);
			MainRibbonPanel.ConfigureChangeOnlineStatusButton(DisconnectedAfterLoggingIntoCloud);
			SetTitle(Settings.LoginService.Database);
		}

		/// <summary>
		/// Tracks the panel being activated: a data view panel becomes CurrentViewPanel, a report
		/// viewer clears it, and the history panel turns off NewItemsMode, which hides the
		/// notifications button through its binding. Other panel types only update _currentPanel.
		/// </summary>
		private void LayoutManager_DockItemActivating(object sender, ItemCancelEventArgs e)
		{
			_currentPanel = e.Item;
			if (e.Item is DataViewPanel)
			{
				CurrentViewPanel = e.Item as DataViewPanel;
				_currentPanel = (DataViewPanel)e.Item;
				SetBarsStates(e.Item);
				return;
			}
			if (e.Item is Report.AsReportViewer)
			{
				CurrentViewPanel = null;
				_currentPanel = e.Item;
				SetBarsStates(e.Item);
				return;
			}
			if (e.Item is HistoryPanel)
			{
				RecentsController.NewItemsMode = false;
				return;
			}
		}

		/// <summary>
		/// The home panel is collapsed, and its close still goes ahead; closing the navigator drops
		/// the NavPanel reference so ShowNavigatorPanel restores a new one. Any other panel clears
		/// the references to itself and stops its view's execution; exceptions are only logged as
		/// warnings.
		/// </summary>
		private void LayoutManager_DockItemClosing(object sender, ItemCancelEventArgs e)
		{
			try
			{
				if (AllowHomePanel && e.Item == HomePanel)
				{
					e.Item.Visibility = Visibility.Collapsed;
					e.Cancel = false;
				}
				else if (e.Item == NavigatorPanel.NavPanel)
				{
					NavigatorPanel.NavPanel = null;
				}
				else
				{
					if (e.Item == RecentsPanel)
					{
						RecentsPanel.UpdateItems();
					}
					if (_currentPanel == e.Item)
					{
						_currentPanel = null;
					}
					if (CurrentViewPanel == e.Item)
					{
						// Stops any running work of the closing view before the reference is
						// dropped.
						CurrentViewPanel.IDV.StopExecution();
						CurrentViewPanel = null;
					}
					SetBarsStates();
				}
			}
			catch (Exception ex)
			{
				Log.Warning(ex, "LayoutManager.DockItemClosing: ");
			}
		}

		/// <summary>
		/// Only while logged in: the flag named empty is true when at least one panel other than
		/// history, navigator, groups and the placeholder exists, and then the placeholder is
		/// collapsed and the document group shown; with no such panel the placeholder is shown and
		/// the document group hidden.
		/// </summary>
		private void UpdateEmptyContentVisibility()
		{
			if (Settings.LoginService.IsLoggedIn)
			{
				var items = LayoutManager.GetItems().Where(p => !(p is LayoutGroup) && !(p is TabbedGroup) && p.Name != "EmptyContent");
				bool empty = items.Any(p => !(p is HistoryPanel) && !(p is NavigatorPanel));
				_emptyContent.Visibility = empty ? Visibility.Collapsed : Visibility.Visible;
				DocGroupPanels.Visibility = empty ? Visibility.Visible : Visibility.Collapsed;
			}
		}
		/// <summary>
		/// Only works while the key item is visible; it copies the license key to the clipboard and
		/// confirms with a toast that is also recorded in history under id "Key".
		/// </summary>
		private void CopyKeySerial(object sender, ItemClickEventArgs e)
		{
			if (_statusBarKeySerial.IsVisible)
			{
				string keyText = Settings.LoginService.Key;
				Clipboard.SetDataObject(keyText);
				ToastNotificationViewModel viewModel = new ToastNotificationViewModel
				{
					Image = ImageService.GetImage("accept_32.svg"),
					HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Notification),
					Caption = CommonResources.KeyNumCopedToBufer,
					Text = CommonResources.Key + " - " + keyText
				};
				viewModel.HistoryItem.Description = viewModel.Text;
				viewModel.HistoryItem.Details = viewModel.Text;
				viewModel.HistoryItem.Icon = "accept_16.svg";
				viewModel.HistoryItem.Id = "Key";
				ShowNotificationAsync(viewModel);
			}
		}

		private void StatusBarTaxServiceConnectionState_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (StatusBarTaxServiceConnectionState.IsVisible)
			{
				// The prompt includes the taxpayer number of the connected client; answering yes
				// logs out of the tax service and makes the next authentication ask for
				// credentials through the login window.
				if (MessageBox.Show(string.Format(CommonResources.DisconnectEInvoicingSystem, Settings.TaxService.Client.Tin), "", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
				{
					Settings.TaxServiceHelper.LogOut();
					Services.TaxService.AuthenticateWithLoginWindow = true;
				}
			}
		}

		/// <summary>
		/// Shows a fixed sample toast through the same path as real notifications, so it is
		/// recorded in history too.
		/// </summary>
		public void TestNotification()
		{
			ToastNotificationViewModel viewModel = new ToastNotificationViewModel
			{
				Image = ImageService.GetImage("accept_32.svg"),
				HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Notification),
				Caption = "Test notification caption",
				Text = "Test notification text"
			};
			viewModel.HistoryItem.Description = viewModel.Text;
			viewModel.HistoryItem.Details = viewModel.Text;
			viewModel.HistoryItem.Icon = "accept_16.svg";
			viewModel.HistoryItem.Id = "TestNotification";
			ShowNotificationAsync(viewModel);
		}

		private void AddToFavorites_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The sender's Tag must hold a NavigationCommand; any other value makes the cast
			// throw.
			BarButtonItem barItem = (BarButtonItem)sender;
			NavigationCommand navigatorCommand = (NavigationCommand)barItem.Tag;
			MainRibbonPanel.AddToFavorites_ItemClick(barItem, navigatorCommand, UserAccessManager);
		}

		private void NewNotifications_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowRecentPanel();
		}

		/// <summary>
		/// Accepts navigator nodes dragged in the "MyTreeViewItem" format; nodes with children are
		/// refused, and only commands of window type are added to favorites, using the node's full
		/// header and image.
		/// </summary>
		private void Ribbon_Drop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("MyTreeViewItem"))
			{
				TreeListNode tlNode = (TreeListNode)e.Data.GetData("MyTreeViewItem");
				if (tlNode.HasChildren)
				{
					e.Handled = true;
					return;
				}
				if (tlNode != null)
				{
					AsNavigationTreeNode node = (AsNavigationTreeNode)tlNode.Content;
					var navigatorCommand = new NavigationCommand()
					{
						Command = node.Command,
						Subsystem = node.Subsystem,
						CommandType = node.CommandType,
						CommandTag = node.CommandTag
					};
					if (navigatorCommand.CommandType == AWPCommandType.ASWindowType)
					{
						MainRibbonPanel.AddCommandToFavorites(node.FullHeader.ToString(), navigatorCommand, ImageService.GetImage(node.Image), UserAccessManager, NavigationBarsController);
					}
				}
				e.Handled = true;
			}
		}

		private void Ribbon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The page selected at mouse-down is remembered for code that needs the page the user
			// last worked on.
			_activeRibbonPage = MainRibbonPanel.RibbonControl.SelectedPage;
		}

		/// <summary>
		/// Only on the Favorites page: adds a Remove item to the context menu, with the clicked
		/// link stored in its Tag so the handler knows what to remove.
		/// </summary>
		private void Ribbon_RibbonPopupMenuShowing(object sender, RibbonPopupMenuShowingEventArgs e)
		{
			if (!MainRibbonPanel.RibbonPageFavorites.IsSelected)
			{
				return;
			}
			BarItemLinkBase barItemLinkBase = e.Link;
			if (barItemLinkBase != null)
			{
				MainRibbonPanel.RemoveFromFavoritesBarButtonItem.Tag = barItemLinkBase;
				e.Menu.ItemLinks.Add(MainRibbonPanel.RemoveFromFavoritesBarButtonItem.CreateLink());
			}
		}

		/// <summary>
		/// When the navigator or history panel is hidden, both are moved into AutoHideLeft, with
		/// the navigator first and the history panel given the navigator's width; the event is
		/// marked handled so the default hide does not also run.
		/// </summary>
		private void LayoutManager_DockItemHidden(object sender, ItemEventArgs e)
		{
			if (sender is NavigatorPanel navigatorPanel)
			{
				if (navigatorPanel.Parent != AutoHideLeft)
				{
					AutoHideLeft.Insert(0, navigatorPanel);
				}
				if (RecentsPanel != null && RecentsPanel.Parent != null && RecentsPanel.Parent != AutoHideLeft)
				{
					AutoHideLeft.Add(RecentsPanel);
					RecentsPanel.ItemWidth = NavigatorPanel.NavPanel.ItemWidth;
				}
				e.Handled = true;
			}
			else
			if (sender is HistoryPanel historyPanel)
			{
				if (historyPanel.Parent != AutoHideLeft)
				{
					AutoHideLeft.Add(historyPanel);
				}
				if (NavigatorPanel.NavPanel != null && NavigatorPanel.NavPanel.Parent != null && NavigatorPanel.NavPanel.Parent != AutoHideLeft)
				{
					AutoHideLeft.Insert(0, NavigatorPanel.NavPanel);
					RecentsPanel.ItemWidth = NavigatorPanel.NavPanel.ItemWidth;
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// Row counters belong to the panel whose bars were merged, so they are cleared when that
		/// merge is undone.
		/// </summary>
		private void LayoutManager_UnMerge(object sender, BarMergeEventArgs e)
		{
			_statusBarCurrentRowInner.Content = "";
			_statusBarSelectedRowsInner.Content = "";
		}

		/// <summary>
		/// Copies the row counters of the selected data view panel or report viewer into the status
		/// bar and focuses the data view grid when it has rows; a null selection is ignored.
		/// </summary>
		private void DocGroupPanels_SelectedItemChanged(object sender, DevExpress.Xpf.Docking.Base.SelectedItemChangedEventArgs e)
		{
			if (e.Item == null)
			{
				return;
			}
			if (e.Item is DataViewPanel)
			{
				var item = e.Item as DataViewPanel;
				_statusBarSelectedRowsInner.Content = item.StatusBarSelectedRowsContent();
				_statusBarCurrentRowInner.Content = item.StatusBarCurrentRowContent();
				if (((DataControlBase)item.InnerGrid()).VisibleRowCount > 0)
				{
					FocusManager.SetFocusedElement(this, item.InnerGrid());
				}
				return;
			}
			// The report viewer branch reads the group's SelectedItem, not e.Item.
			if (DocGroupPanels.SelectedItem is AsReportViewer)
			{
				var item = DocGroupPanels.SelectedItem as AsReportViewer;
				_statusBarSelectedRowsInner.Content = item.StatusBarSelectedRowsContent();
				_statusBarCurrentRowInner.Content = item.StatusBarCurrentRowContent();
				return;
			}

		}

		public void WriteInHistory(HistoryItem itm)
		{
			RecentsController.AddItem(itm);
		}

		/// <summary>
		/// Acts on a history item by category and type: notification type 2 starts the app update
		/// and 100 opens the exchange-rate window; document type 101 opens the document whose Guid
		/// is the id, and 102 splits the id, so "05ABC" opens directory 5 with "ABC". Other types,
		/// such as 3, 103 and 108, do nothing.
		/// </summary>
		public virtual void HistoryItemClick(HistoryItem item)
		{
			try
			{
				if (item.Category == HistoryItem.ItemCategory.Notification)
				{
					switch (item.Type)
					{
						case 2:
							_appUpdateService.TryUpdateAppFiles(false);
							break;
						case 100:
							RatesOfExchange ROE = new RatesOfExchange();
							ROE.Show();
							break;
					}
				}
				else if (item.Category == HistoryItem.ItemCategory.Document)
				{
					switch (item.Type)
					{
						case 101:
							Settings.DocumentService.ShowWindow(Guid.Parse(item.Id), Enums.WindowViewMode.View);
							break;
						case 102:
							Settings.DirectoryService.ShowWindow(Convert.ToInt16(item.Id.Substring(0, 2)), item.Id.Substring(2), true, Enums.WindowViewMode.View);
							break;
					}
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}
		public List<HistoryCategory> HistoryCategories { get; set; }

		/// <summary>
		/// Replaces HistoryCategories with the two categories (documents and notifications) that
		/// ShowRecentPanel passes to a new history panel.
		/// </summary>
		public List<HistoryCategory> InitHistoryCategories()
		{
			HistoryCategories = new List<HistoryCategory>();
			HistoryCategories.Add(new HistoryCategory { ID = HistoryItem.ItemCategory.Document, Icon = "doc_16.svg", ActionName = "View", Caption = CommonResources.Documents });
			HistoryCategories.Add(new HistoryCategory { ID = HistoryItem.ItemCategory.Notification, Icon = "notification_16.svg", ActionName = "View", Caption = CommonResources.Notifications });
			return HistoryCategories;
		}

		/// <summary>
		/// Uses Windows toasts when the parameter allows it and the OS major version is 10 or
		/// higher, otherwise the in-program toast; both are posted with BeginInvoke, so timer
		/// threads can call this safely.
		/// </summary>
		public virtual void ShowNotificationAsync(ToastNotificationViewModel viewModel)
		{
			if (Settings.ParametersService.UseWindowsNotifications() && Environment.OSVersion.Version.Major >= 10)
			{
				Dispatcher.BeginInvoke(new Action<ToastNotificationViewModel>(ShowWindowNotificationAsync), viewModel);
			}
			else
			{
				Dispatcher.BeginInvoke(new Action<ToastNotificationViewModel>(ShowProgramNotification), viewModel);
			}
		}

		/// <summary>
		/// Dropped when no user is logged in; the history item is written before the toast is
		/// shown, so it is kept even if the user ignores the toast.
		/// </summary>
		protected void ShowProgramNotification(ToastNotificationViewModel viewModel)
		{
			if (!Settings.LoginService.IsLoggedIn)
			{
				return;
			}
			if (viewModel.HistoryItem != null)
			{
				WriteInHistory(viewModel.HistoryItem);
			}
			// The continuation has no scheduler, so it runs on a thread-pool thread; that is why
			// OnProgramNotificationShown goes through the dispatcher.
			ToastNotificationService.ProgramNotificationService.CreateCustomNotification(viewModel)
			.ShowAsync().ContinueWith(t => OnProgramNotificationShown(t, viewModel));
		}

		private void OnProgramNotificationShown(Task<NotificationResult> task, ToastNotificationViewModel model)
		{
			if (!Settings.LoginService.IsLoggedIn)
			{
				return;
			}

			try
			{
				// Reading Result on a faulted task throws an AggregateException, which the catch
				// below reports.
				if (task.Result == NotificationResult.Activated)
				{
					// Activation is ignored while a modal dialog is open, so the history action
					// never opens a window over a modal one.
					if (!Convert.ToBoolean(Dispatcher.Invoke(() => ComponentDispatcher.IsThreadModal)) && model.HistoryItem != null)
					{
						Dispatcher.BeginInvoke(new Action<HistoryItem>(HistoryItemClick), model.HistoryItem);
					}
				}
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		private void ShowWindowNotificationAsync(ToastNotificationViewModel viewModel)
		{
			try
			{
				// The notification service is created lazily on first use; this runs on the UI
				// thread because ShowNotificationAsync posts it through the dispatcher.
				INotification predefinedNotification = NotificationService().CreatePredefinedNotification(viewModel.Caption, viewModel.Text, "", viewModel.Image);
				ShowWindowNotification(predefinedNotification, viewModel);
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		private void ShowWindowNotification(INotification notification, ToastNotificationViewModel viewModel)
		{
			if (!Settings.LoginService.IsLoggedIn)
			{
				return;
			}
			if (viewModel.HistoryItem != null)
			{
				WriteInHistory(viewModel.HistoryItem);
			}
			// The continuation is scheduled on the UI synchronization context captured here, since
			// this runs on the dispatcher thread.
			notification.ShowAsync().ContinueWith(t => OnWindowNotificationShown(t, viewModel), TaskScheduler.FromCurrentSynchronizationContext());
		}

		private void OnWindowNotificationShown(Task<NotificationResult> task, ToastNotificationViewModel viewModel)
		{
			if (!Settings.LoginService.IsLoggedIn)
			{
				return;
			}
			try
			{
				// A faulted task is checked first so that Result is not read, and any
				// AggregateException that still appears is ignored.
				if (!task.IsFaulted && task.Result == NotificationResult.Activated)
				{
					if (!Convert.ToBoolean(Dispatcher.Invoke(() => ComponentDispatcher.IsThreadModal)) && viewModel.HistoryItem != null)
					{
						Dispatcher.BeginInvoke(new Action<HistoryItem>(HistoryItemClick), viewModel.HistoryItem);
					}
				}
			}
			catch (AggregateException)
			{
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
		}

		// Window Notification Service
		private DevExpress.Mvvm.UI.NotificationService _notificationService;

		/// <summary>
		/// Cached after the first call so all Windows toasts share one service instance.
		/// </summary>
		DevExpress.Mvvm.UI.NotificationService NotificationService()
		{
			if (_notificationService == null) _notificationService = CreateNotificationService();
			return _notificationService;
		}

		/// <summary>
		/// Short modern toasts with the application's name and id; no shortcut is created here,
		/// since RegisterNotificationActivator handles shortcuts.
		/// </summary>
		DevExpress.Mvvm.UI.NotificationService CreateNotificationService()
		{
			return new DevExpress.Mvvm.UI.NotificationService()
			{
				PredefinedNotificationTemplate = NotificationTemplate.ModernNotification,
				PredefinedNotificationDuration = PredefinedNotificationDuration.Short,
				UseWin8NotificationsIfAvailable = true,
				ApplicationActivator = NotificationActivatorType,
				CreateApplicationShortcut = false,
				ApplicationName = Settings.ProgramName,
				ApplicationId = Settings.ApplicationId
			};
		}

		/// <summary>
		/// Overrided Returns activator type for Toast Notification
		/// </summary>

		protected virtual Type NotificationActivatorType
		{
			// The base class returns null, which turns off shortcut registration; derived windows
			// return their activator type.
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Creates the application shortcut under the program name only when an activator type is
		/// set and no such shortcut exists yet.
		/// </summary>
		private void RegisterNotificationActivator()
		{
			if (NotificationActivatorType == null)
			{
				return;
			}
			if (!ShellHelper.IsApplicationShortcutExist(Settings.ProgramName))
			{
				ShellHelper.TryCreateShortcut(Settings.ApplicationId, Settings.ProgramName);
			}
		}

		/// <summary>
		/// Opens a dialog with the current date and the report period, each with quick-pick
		/// buttons; only on OK are CurrentDate, DateBegin and DateEnd replaced, and setting
		/// CurrentDate raises PropertyChanged.
		/// </summary>
		private void ShowReportDates()
		{
			var dialog = new DialogWindow()
			{
				Caption = CommonResources.Dates,
				Name = "RepDates"
			};
			var lgDatesGroup = dialog.AddHorizontalLayoutGroup();
			var dateControl1 = dialog.AddDateControl(lgDatesGroup, "DateCurrent", CommonResources.CurrentDate);
			dateControl1.EditValue = CurrentDate;
			dialog.AddSpecialDateButton(lgDatesGroup, dateControl1);

			var dateControl2 = dialog.AddDateControl(dialog.AddHorizontalLayoutGroup(), "DateStart", CommonResources.BeginOfPeriod);
			dateControl2.EditValue = DateBegin;
			lgDatesGroup = dialog.AddHorizontalLayoutGroup();
			var dateControl3 = dialog.AddDateControl(lgDatesGroup, "DateEnd", CommonResources.EndOfPeriod);
			dateControl3.EditValue = DateEnd;
			// This quick-pick button sets both the start and the end of the period.
			dialog.AddSpecialDateButton(lgDatesGroup, dateControl2, dateControl3);

			dialog.WindowValidation += ReportDatesValidation;
			if (dialog.ShowDialog().Value)
			{
				CurrentDate = (DateOnly)dialog["DateCurrent"];
				DateBegin = (DateOnly)dialog["DateStart"];
				DateEnd = (DateOnly)dialog["DateEnd"];
			}
		}

		/// <summary>
		/// Validation failures from ValidationService are reported, mark the dialog invalid, and
		/// move focus to the current-date field.
		/// </summary>
		private void ReportDatesValidation(DialogWindow dialog, DialogWindowValidationArgs args)
		{
			try
			{
				ValidationService.ValidateWrongPeriod((DateOnly)dialog["DateStart"], (DateOnly)dialog["DateEnd"]);
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
				args.isValid = false;
				args.SetFocusWhenInvalidSave = dialog.GetUIElement("DateCurrent");
			}
		}

		/// <summary>
		/// Overrided. Overrided method returns the measurements unit directories view
		/// </summary>
		public virtual IDataView GetMeasurementUnitsDataView()
		{
			return null;
		}

		/// <summary>
		/// Overrided. Returns string with key code for web services (like online payment tax service)
		/// </summary>
		public virtual string GetAppKeyCode()
		{
			return string.Empty;
		}

		#region Com ports

		protected delegate void DelegateSerialPortDataReceived(string serialData);


		/// <summary>
		/// Checking the item opens the recording configuration and unchecks the item again if that
		/// is cancelled; unchecking clears the configuration.
		/// </summary>
		private void BarButtonRecordUserCalls_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (((BarCheckItem)sender).IsChecked.Value)
			{
				if (!CallsRecordingHelper.EditRecordCallsConfig())
				{
					MainRibbonPanel.BarButtonRecordUserCalls.IsChecked = false;
					return;
				}
			}
			else
			{
				CallsRecordingHelper.Config = null;
			}
		}

		/// <summary>
		/// All COM port members are empty in the base class; derived windows implement scanner and
		/// card-reader handling.
		/// </summary>
		public virtual void InitCOMPorts() { }
		public virtual void ScannerConnect(SerialPort port = null) { }
		public virtual void ScannerDisconnect() { }

		public virtual void MCRConnect(SerialPort port = null) { }
		public virtual void MCRDisconnect() { }
		public virtual void CloseCOMPorts() { }
		#endregion

		#region SetSomeFormProp

		public virtual void RefreshActualnessDateStatusBar(bool isActualnessDateCorrect, bool isActualnessDateChanged = true) { }
		#endregion

		#region HistoryPanel
		/// <summary>
		/// The history panel is shown when the registry flag is "1", which is also the value used
		/// when it has never been saved.
		/// </summary>
		private void ShowHistoryPanel()
		{
			if (QuataVik.SME.Core.UI.HelpClasses.RegistryHelper.ReadStringFromRegistry("HistoryPanelState", "", "1") == "1")
			{
				ShowRecentPanel();
			}
		}

		/// <summary>
		/// Stores "1" only when the history panel exists and is docked; a closed or never-created
		/// panel stores "0".
		/// </summary>
		private void SaveHistoryPanelState()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
			{
				if (RecentsPanel != null && RecentsPanel.Parent != null)
				{
					key.SetValue("HistoryPanelState", "1");
					return;
				}
				key.SetValue("HistoryPanelState", "0");
			}
		}
		#endregion

		#region Eventhandlers
		/// <summary>
		/// Cancels the close while a backup runs or when the user declines; otherwise logs out with
		/// settings saved. Logout errors are swallowed so the window still closes; connection,
		/// ASException and REST errors are not logged, and all others are. Then the ping timer and
		/// COM ports are stopped.
		/// </summary>
		private void MainWindowBase_Closing(object sender, CancelEventArgs e)
		{
			if (AutoBackupWindow != null)
			{
				e.Cancel = true;
				return;
			}
			if (DXSplashScreen.IsActive)
			{
				DXSplashScreen.Close();
			}
			if (Settings.LoginService.IsLoggedIn)
			{
				// Two confirmation texts: one for when open windows are checked, one for a plain
				// exit.
				if (MainFunctionsHelper.CheckOpenWindows)
				{
					if (MessageBox.Show(CommonResources.ConfirmCloseAndExit, CommonResources.Logout, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
					{
						e.Cancel = true;
						return;
					}
				}
				else
				{
					if (MessageBox.Show(CommonResources.ConfirmExit, CommonResources.Logout, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
					{
						e.Cancel = true;
						return;
					}
				}
            }
            try
			{
				LogOut(true);
            }
            catch (Exception ae)
			{
				if (!ae.Message.Contains("No connection could be made") && !(ae is ASException) && !(ae is QuataVik.SME.Common.Exceptions.RESTException))
				{
					if (!((ae is QuataVik.SME.Client.ApiException exception && exception.IsRestException)))
					{
						Log.Error(ae, ae.Message);
					}
				}
            }
            if (_timerPing != null)
			{
				_timerPing.IsEnabled = false;
			}
			CloseCOMPorts();
		}
		#endregion

		#region Script routines

		public virtual void CloudRemTimerEventHandler(object stateInfo)
		{

		}

		/// <summary>
		/// Switches the key item to the demo template only when demo mode and the current template
		/// differ, so repeated logins do not replace a template already in place.
		/// </summary>
		private void SetKeySerialStatusBarMode()
		{
			if (Settings.LoginService.DemoMode && _statusBarKeySerial.ContentTemplate == null)
			{
				_statusBarKeySerial.ContentTemplate = (DataTemplate)Settings.GenericResources["DemoTemplate"];
				return;
			}
			if (!Settings.LoginService.DemoMode && _statusBarKeySerial.ContentTemplate != null)
			{
				_statusBarKeySerial.ContentTemplate = null;
				return;
			}
		}
		#endregion

		#region Header info

		/// <summary>
		/// The help icon follows the theme: a Windows 11 theme gets the standard icon, other themes
		/// the black one.
		/// </summary>
		private void AddHelpHeaderItem()
		{
			var image = new DXImage()
			{
				Source = Settings.IsWin11Theme ? ImageService.GetImage("help_16.svg") : ImageService.GetImage("help_16_black.svg"),
				Width = 16,
				Height = 16,
				SnapsToDevicePixels = true,
				Stretch = Stretch.Uniform
			};
			_helpHeaderItem = new HeaderItemControl
			{
				Content = image,
			};
			HeaderItems.Add(_helpHeaderItem);
		}

		/// <summary>
		/// The user header item starts hidden; SetCloudUserHeaderInfo shows it once there is a name
		/// to display.
		/// </summary>
		private void AddCloudUserHeaderInfo()
		{
			var stackPanel = new StackPanel() { Orientation = Orientation.Horizontal };
			_cloudUserName = new TextBlock() { Text = "", Margin = new Thickness(0, 0, 5, 0) };
			stackPanel.Children.Add(_cloudUserName);
			_userImage = new DXImage()
			{
				Source = ImageService.GetImage("user_16.svg"),
				Width = 16,
				Height = 16,
				UseLayoutRounding = true,
				Stretch = Stretch.Uniform
			};
			stackPanel.Children.Add(_userImage);
			_cloudUserHeaderItem = new HeaderItemControl
			{
				Content = stackPanel,
				Visibility = Visibility.Hidden
			};
			HeaderItems.Add(_cloudUserHeaderItem);
		}

		/// <summary>
		/// Hidden when both values are blank. Otherwise the description is preferred: description
		/// "Anna" with user name "anna1" shows "Anna" with the tooltip "Anna (anna1)", while a
		/// blank description shows and tooltips "anna1".
		/// </summary>
		public void SetCloudUserHeaderInfo(string userDescription, string userName)
		{
			if (string.IsNullOrWhiteSpace(userDescription) && string.IsNullOrWhiteSpace(userName))
			{
				_cloudUserHeaderItem.Visibility = Visibility.Hidden;
			}
			else
			{
				_cloudUserHeaderItem.Visibility = Visibility.Visible;
				if (string.IsNullOrWhiteSpace(userDescription))
				{
					_cloudUserName.Text = userName;
					_cloudUserHeaderItem.ToolTip = userName;
				}
				else
				{
					_cloudUserName.Text = userDescription;
					_cloudUserHeaderItem.ToolTip = userDescription + " (" + userName + ")";
				}
				_userImage.Source = ImageService.GetUserImage(userDescription, userName);
			}
		}
		#endregion

		#region Timer events
		/// <summary>
		/// Hook for the work of an offline document sync tick; traceLog can be set to name the
		/// current step.
		/// </summary>
		protected virtual void OfflineDocsSynchronizationsTimerEventHandler(ref string traceLog)
		{
		}

		/// <summary>
		/// Skips the tick when logged out, for PrilaLor logins, when offline with no network,
		/// without a processor or during a backup; disabled sync disposes the timer. The semaphore
		/// is released only if taken and still present, because logout can dispose and null it
		/// while a tick is running.
		/// </summary>
		private void OfflineDocsSynchronizationsTimerEventHandler(object stateInfo)
		{
			string traceLog = "Unknown";
			bool acquired = false;
			try
			{
				if (!Settings.LoginService.IsLoggedIn || ConfigHelper.PrilaLorLogin)
				{
					return;
				}
				if (Settings.IsOffline && !NetworkInterface.GetIsNetworkAvailable())
				{
					return;
				}
				if (OfflineSynchronizationsProcessor == null)
				{
					return;
				}
				if (AutoBackupWindow != null)
				{
					return;
				}
				if (!OfflineSynchronizationsProcessor.IsSynchronizationsEnabled())
				{
					OfflineSynchronizationsProcessorDispose();
					return;
				}
				if (!_offlineDocsSynchronizationsSemaphore.Wait(0))
				{
					return;
				}
				acquired = true;
				OfflineDocsSynchronizationsTimerEventHandler(ref traceLog);
			}
			catch
			{
				return;
			}
			finally
			{
				if (acquired && _offlineDocsSynchronizationsSemaphore != null)
				{
					_offlineDocsSynchronizationsSemaphore.Release();
				}
			}
		}

		#region Events
		/// <summary>
		/// Work for each B2B sync tick: tax service authentication, exchange-rate import, CPA code
		/// refresh and bank refresh, each done once per processor because its flag is set before
		/// the work runs. traceLog names the current step.
		/// </summary>
		protected virtual void SynchronizationsTimerEventHandler(ref string traceLog)
		{
			// Authentication with the saved user runs only while the tax status item is hidden,
			// and the flag is set whatever the outcome.
			if (!SynchronizationsProcessor.TaxServiceAuthenticationDone)
			{
				if (!StatusBarTaxServiceConnectionState.IsVisible)
				{
					traceLog = "TaxServiceAuthenticationWithSavedUser";
					Settings.TaxServiceHelper.TaxServiceAuthenticationWithSavedUser(out _);
					SynchronizationsProcessor.TaxServiceAuthenticationDone = true;
				}
			}
            if (Settings.SystemType != SystemTypes.Service && SynchronizationsProcessor.ImportExchangeRate)
			{
				if (!SynchronizationsProcessor.ExchnageRatesChecked)
				{
					SynchronizationsProcessor.ExchnageRatesChecked = true;
					traceLog = "ImportExchangeRates";
					string message = string.Empty;
					DateOnly toDate = DateExtension.ToDateOnly(DateTime.Today);
					// The import range goes back NotificationsCheckInterval days; an interval of 3
					// imports from three days ago up to today.
					DateOnly fromDate = toDate.AddDays(-SynchronizationsProcessor.NotificationsCheckInterval);
					// 0 shows nothing; -1 shows the error message; 2 shows success with the date
					// range; any other value shows the warning text.
					short result = SynchronizationsProcessorBase.TryImportExchangeRates(fromDate, toDate, ref message);
					if (result != 0)
					{
						ToastNotificationViewModel viewModel;
						viewModel = new ToastNotificationViewModel
						{
							Caption = CommonResources.CBExchangeRatesShort,
							HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Notification)
						};
						if (result == -1)
						{
							viewModel.Image = ImageService.GetImage("error_32.svg");
							viewModel.Text = message;
							viewModel.HistoryItem.Icon = "error_32.svg";
						}
						else if (result == 2)
						{
							viewModel.Image = ImageService.GetImage("accept_32.svg");
							viewModel.Text = CommonResources.SuccessfullyImported + " " + fromDate.FormatDDMMYY() + " - " + toDate.FormatDDMMYY();
							viewModel.HistoryItem.Icon = "accept_32.svg";
						}
						else
						{
							viewModel.Image = ImageService.GetImage("warning_32.svg");
							viewModel.Text = CommonResources.CBAImportExchangeRatesWarning;
							viewModel.HistoryItem.Icon = "wand_16.svg";
						}
						// Type 100 makes a click on this history entry open the exchange-rate
						// window through HistoryItemClick.
						viewModel.HistoryItem.Type = 100;
						viewModel.HistoryItem.Description = viewModel.Caption;
						viewModel.HistoryItem.Details = viewModel.Text;
						ShowNotificationAsync(viewModel);
					}
				}
			}
			if (!SynchronizationsProcessor.CPACodesUpdatedChecked)
			{
				SynchronizationsProcessor.CPACodesUpdatedChecked = true;
				// Runs when no sync date is stored or the stored one is before today; today is
				// stored before the update, so a failed update is not tried again on the same day.
				if (SynchronizationsProcessor.CPACodesLastSyncDate == null ||
					 SynchronizationsProcessor.CPACodesLastSyncDate < DateExtension.ToDateOnly(DateTime.Today))
				{
					Settings.ParametersService.CPACodesLastSyncDate_set(DateExtension.ToDateOnly(DateTime.Today));
					traceLog = "CPACodesUpdate";
					short result;
					result = SynchronizationsProcessorBase.TryUpdateCPACodesFromB2B(SynchronizationsProcessor.CPACodesLastSyncDate.Value, out var message);

					// -1 and 1 set an image and the message; any other non-zero result still shows
					// a toast, with only the caption set.
					if (result != 0)
					{
						ToastNotificationViewModel viewModel = new ToastNotificationViewModel
						{
							Caption = CommonResources.RefreshCPACodes,
							HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Notification)
						};
						if (result == -1)
						{
							viewModel.Image = ImageService.GetImage("error_32.svg");
							viewModel.Text = message;
							viewModel.HistoryItem.Icon = "error_32.svg";
						}
						else if (result == 1)
						{
							viewModel.Image = ImageService.GetImage("accept_32.svg");
							viewModel.Text = message;
							viewModel.HistoryItem.Icon = "accept_32.svg";
						}
						viewModel.HistoryItem.Type = 103;
						viewModel.HistoryItem.Description = viewModel.Caption;
						viewModel.HistoryItem.Details = viewModel.Text;
						ShowNotificationAsync(viewModel);
					}
				}
			}
			if (!SynchronizationsProcessor.BanksUpdatedChecked)
			{
				SynchronizationsProcessor.BanksUpdatedChecked = true;
				// Same once-per-day rule as the CPA codes, with today stored before the bank
				// update runs.
				if (SynchronizationsProcessor.BanksLastSyncDate == null ||
					 SynchronizationsProcessor.BanksLastSyncDate < DateExtension.ToDateOnly(DateTime.Today))
				{
					Settings.ParametersService.BanksLastSyncDate_set(DateExtension.ToDateOnly(DateTime.Today));
					traceLog = "BanksUpdate";
					short result;
					result = SynchronizationsProcessorBase.TryUpdateBanksFromB2B(out var message);
					if (result != 0)
					{
						ToastNotificationViewModel viewModel = new ToastNotificationViewModel
						{
							Caption = CommonResources.RefreshBanks,
							HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Notification)
						};
						if (result == -1)
						{
							viewModel.Image = ImageService.GetImage("error_32.svg");
							viewModel.Text = message;
							viewModel.HistoryItem.Icon = "error_32.svg";
						}
						else if (result == 1)
						{
							viewModel.Image = ImageService.GetImage("accept_32.svg");
							viewModel.Text = message;
							viewModel.HistoryItem.Icon = "accept_32.svg";
						}
						// Type 108, like 103 for CPA codes, has no click action in
						// HistoryItemClick.
						viewModel.HistoryItem.Type = 108;
						viewModel.HistoryItem.Description = viewModel.Caption;
						viewModel.HistoryItem.Details = viewModel.Text;
						ShowNotificationAsync(viewModel);
					}
				}
			}
		}

		/// <summary>
		/// Skips the tick when logged out, for PrilaLor logins, offline, in QA test mode, without a
		/// processor or during a backup; a disabled processor disposes its own timer. Exceptions
		/// are swallowed so a failing tick does not affect later ones.
		/// </summary>
		private void SynchronizationsTimerEventHandler(object stateInfo)
		{
			string traceLog = "Unknown";
			bool acquired = false;
			try
			{
				if (!Settings.LoginService.IsLoggedIn || ConfigHelper.PrilaLorLogin)
				{
					return;
				}
				if (Settings.IsOffline)
				{
					return;
				}
				if (ConfigHelper.QATestMode)
				{
					return;
				}
				if (SynchronizationsProcessor == null)
				{
					return;
				}
				if (AutoBackupWindow != null)
				{
					return;
				}
				if (!SynchronizationsProcessor.IsSynchronizationsEnabled())
				{
					SynchronizationsProcessorDispose();
					return;
				}
				if (!_synchronizationsSemaphore.Wait(0))
				{
					return;
				}
				acquired = true;
				SynchronizationsTimerEventHandler(ref traceLog);
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				if (acquired && _synchronizationsSemaphore != null)
				{
					_synchronizationsSemaphore.Release();
				}
			}
		}

		/// <summary>
		/// The base implementation only sends the collected statistics.
		/// </summary>
		protected virtual void StatisticsTimerEventHandler(ref string traceLog)
		{
			StatisticsProcessorBase.SendData();
		}
		/// <summary>
		/// Same guards and semaphore pattern as the other timers, without a processor check.
		/// </summary>
		private void StatisticsTimerEventHandler(object stateInfo)
		{
			string traceLog = "Unknown";
			bool acquired = false;
			try
			{
				if (!Settings.LoginService.IsLoggedIn || ConfigHelper.PrilaLorLogin)
				{
					return;
				}
				if (Settings.IsOffline)
				{
					return;
				}
				if (AutoBackupWindow != null)
				{
					return;
				}
				if (!_statisticsSemaphore.Wait(0))
				{
					return;
				}
				acquired = true;
				StatisticsTimerEventHandler(ref traceLog);
			}
			catch
			{
				return;
			}
			finally
			{
				if (acquired && _statisticsSemaphore != null)
				{
					_statisticsSemaphore.Release();
				}
			}
		}

		/// <summary>
		/// Runs once per processor: checks the support contract, then compares the app version with
		/// the recommended one. The flag is set first, so a failing call, such as an unparsable
		/// version string, is not retried.
		/// </summary>
		protected virtual void NotificationsTimerEventHandler(ref string traceLog)
		{
			if (!NotificationsProcessor.IsCheckedUpdateVersion)
			{
				NotificationsProcessor.IsCheckedUpdateVersion = true;
				traceLog = "CheckUpdateAvailable";
				RemainingSupportDaysCount();
				string recommendedVersion = Settings.CreateApiClient().AppManager.GetUIRecommendedVersion(ADHelper.ADB2CToken, Settings.LoginService.DatabaseId).Version;
				// Versions are compared part by part: running 1.2.3 with 1.3.0 recommended marks
				// an update as available and raises a toast whose history entry has type 2.
				if (Settings.AppVersion < new Version(recommendedVersion))
				{
					_appUpdateService.UpdateAvailable = true;
					ToastNotificationViewModel viewModel = new ToastNotificationViewModel
					{
						Caption = CommonResources.UpdateAvailable
					};
					viewModel.Text = viewModel.Caption;
					viewModel.HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Notification)
					{
						Icon = "software_update_available_16.svg",
						Type = 2,
						Description = viewModel.Caption,
						Details = viewModel.Caption
					};
					ShowNotificationAsync(viewModel);
				}
			}
		}

        /// <summary>
		/// Remaining support days count. If there are less than 10 days remaining displays a suitable notice.
		/// </summary>
		protected virtual void RemainingSupportDaysCount()
		{
			// Runs on a timer thread, so status bar changes go through the hosting window's
			// dispatcher.
			if (Settings.LoginService.ContractExpirationDate.HasValue)
			{
				Settings.LoginService.ContractRemainingSupportDays = (Settings.LoginService.ContractExpirationDate.Value - DateTime.Today).Days;
				using (QuataVik.Cloud.Client.CloudClient cloudClient = Settings.CloudClient)
				{
					cloudClient.Token = Settings.GetApplicationToken();
					QuataVik.Cloud.Client.PRIVIDEX.ContractBalance balance = cloudClient.PRIVIDEX.GetContractBalance();
                    
					if (balance != null)
					{
						Settings.LoginService.ContractNexPayment = balance.NextPayment - balance.Balance;
					}
					// A toast is raised only when something is due and 1 to 9 days remain.
					if (Settings.LoginService.ContractNexPayment > 0 && Settings.LoginService.ContractRemainingSupportDays <= 9 && Settings.LoginService.ContractRemainingSupportDays > 0)
					{
						if (Settings.LoginService.ContractRemainingSupportDays <= 0)
						{
							Settings.HostingEnvironment.Dispatcher.BeginInvoke(() =>
							{
								_statusBarKeySerial.IsVisible = true;
								_statusBarKeySerial.Content = CommonResources.ProgramNotSupported;
								_statusBarKeySerial.Glyph = ImageService.GetImage("warning_circle_16.svg");
							}, DispatcherPriority.Loaded);
							return;
						}
                        else if (Settings.LoginService.ContractRemainingSupportDays <= 10)
                        {
	                        // Exactly 1 remaining day uses the "expires today" text; any other
	                        // count is formatted into the days message, for example 5.
	                        ToastNotificationViewModel viewModel = new ToastNotificationViewModel
                            {
	                            Image = ImageService.GetImage("warning_32.svg"),
	                            Caption = CommonResources.SupportContract,
	                            Text = Settings.LoginService.ContractRemainingSupportDays == 1 ? CommonResources.SupportContractExpiresToday : string.Format(CommonResources.SupportContractExpiresDays, Settings.LoginService.ContractRemainingSupportDays)
	                        };
	                        viewModel.HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Notification)
	                        {
                                Icon = "warning_16.svg",
                                Type = 3,
                                Description = viewModel.Caption,
                                Details = viewModel.Text
	                        };
	                        ShowNotificationAsync(viewModel);
                        }
					}
				}
            }
		}

		/// <summary>
		/// Skips the tick when logged out, offline, for PrilaLor logins or without a processor; a
		/// disabled processor disposes the timer. While holding the semaphore it restores the
		/// user's culture on this thread, so resource texts come out in the chosen language, and it
		/// records the check time before and after the work.
		/// </summary>
		private void NotificationsTimerEventHandler(object stateInfo)
		{
			string traceLog = "Unknown";
			bool acquired = false;
			try
			{
				if (!Settings.LoginService.IsLoggedIn || Settings.IsOffline)
				{
					return;
				}
				if (ConfigHelper.PrilaLorLogin)
				{
					return;
				}
				if (NotificationsProcessor == null)
				{
					return;
				}
				if (!NotificationsProcessor.IsNotificationsEnabled())
				{
					NotificationsProcessorDispose();
					return;
				}
				if (_notificationsSemaphore.Wait(0))
				{
					acquired = true;
					LanguageService.RestoreCulture(Settings.GetCurrentCultureName());
					// The check time is stored before the work so the hook can compare it with the
					// previous check.
					NotificationsProcessor.NotificationsCheckDate = DateTime.Now;
               
					NotificationsTimerEventHandler(ref traceLog);
                    
					// The previous check time is updated only after the work, so a tick that fails
					// keeps the earlier value.
					NotificationsProcessor.PreviousNotificationsCheckDate = NotificationsProcessor.NotificationsCheckDate;
				}
			}
			catch
			{
				return;
			}
			finally
			{
				if (acquired && _notificationsSemaphore != null)
				{
					_notificationsSemaphore.Release();
				}
			}
		}
		#endregion

		#endregion

		#region Dispose
		/// <summary>
		/// Timers and semaphores are nulled after disposal, so the callbacks' finally blocks do not
		/// release a disposed semaphore.
		/// </summary>
		protected virtual void SynchronizationsProcessorDispose()
		{
			if (_synchronizationsTimer != null)
			{
				_synchronizationsTimer.Dispose();
				_synchronizationsTimer = null;
			}
			if (_synchronizationsSemaphore != null)
			{
				_synchronizationsSemaphore.Dispose();
				_synchronizationsSemaphore = null;
			}
		}

		protected virtual void OfflineSynchronizationsProcessorDispose()
		{
			if (_offlineDocsSynchronizationsTimer != null)
			{
				_offlineDocsSynchronizationsTimer.Dispose();
				_offlineDocsSynchronizationsTimer = null;
			}
			if (_offlineDocsSynchronizationsSemaphore != null)
			{
				_offlineDocsSynchronizationsSemaphore.Dispose();
				_offlineDocsSynchronizationsSemaphore = null;
			}
		}

		/// <summary>
		/// Only the timer is disposed here; the notifications semaphore is left as it is and
		/// replaced at the next login.
		/// </summary>
		protected virtual void NotificationsProcessorDispose()
		{
			if (_notificationsTimer != null)
			{
				_notificationsTimer.Dispose();
				_notificationsTimer = null;
			}
		}

		protected virtual void StatisticsProcessorDispose()
		{
			if (_statisticsTimer != null)
			{
				_statisticsTimer.Dispose();
				_statisticsTimer = null;
			}
			if (_statisticsSemaphore != null)
			{
				_statisticsSemaphore.Dispose();
				_statisticsSemaphore = null;
			}
		}
		#endregion

		#region File menu
		/// <summary>
		/// Refuses by throwing when logged out; otherwise starts the file update, just as the
		/// check-for-update button does.
		/// </summary>
		private void BarButtonUpdateAvailable_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!Settings.LoginService.IsLoggedIn)
			{
				throw new ASException(CommonResources.MustLogin);
			}
			_appUpdateService.TryUpdateAppFiles(false);
		}

		private void BarButtonCheckForUpdate_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!Settings.LoginService.IsLoggedIn)
			{
				throw new ASException(CommonResources.MustLogin);
			}
			_appUpdateService.TryUpdateAppFiles(false);
		}

		/// <summary>
		/// Public so other code can stop the license ping, for example before it closes the window
		/// itself.
		/// </summary>
		public void DisableTimerPing()
		{
			if (_timerPing != null)
			{
				_timerPing.IsEnabled = false;
			}
		}

		private void BarButtonRegExcel_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Registration of the spreadsheet add-in uses the path supplied by the derived window.
			MainRibbonSupportedPanel.BarButtonRegExcel_ItemClick(AddInPath);
		}

		#endregion

		#region Help menu
		protected void BarButtonHelp_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowHelp();
		}

		protected void HelpHeaderItem_Click(object sender, RoutedEventArgs e)
		{
			ShowHelp();
		}

		private void CloudUserHeaderItem_Click(object sender, RoutedEventArgs e)
		{
			// Opens the cloud user properties window each time the header item is clicked.
			var cupw = new CloudUserPropertiesWindow();
			cupw.Invoke();
		}
		#endregion
	}
}
