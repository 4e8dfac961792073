/*
 * Hosts the trade application's main window. It builds the status bar items and the home document
 * panel, runs login and logout for cloud or local-database sessions, and passes input from
 * serial-port scanners, magnetic card readers and scales to whichever window is active. Login
 * creates the notification, synchronization and offline-synchronization processors, and the
 * timer-handler overrides here use them to pull partner statistics, push offline documents and
 * update marking receipts. Serial input is read on the port's event thread into _buffer, cut at
 * the first line break and handed to the UI thread through the Dispatcher. The first activation
 * chooses the login mode, checks the current date and starts a midnight timer; LogOut saves the
 * open module in homePanel.Tag so ShowHomePanel can return to it after the next login.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Windows;
using System.Windows.Threading;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Exceptions;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.UserAccess;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.StandartWindow;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.DataView.Reports.Analysis;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.UI.MetroNavigation;
using QuataVik.SME.Trade.UI.Navigation;
using QuataVik.SME.Trade.UI.Notifications;
using QuataVik.SME.Trade.UI.Services;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using Serilog;
using Binding = System.Windows.Data.Binding;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DockingDocumentPanel = DevExpress.Xpf.Docking.DocumentPanel;

namespace QuataVik.SME.Trade.Host;

public partial class MainWindow : MainWindowBase
{
    #region Status Bar Items

    /// <summary>
    /// Warning item whose visibility follows the isActualnessDateCorrect argument of
    /// RefreshActualnessDateStatusBar. It starts hidden, LogOutApp hides it again, and
    /// double-clicking it opens the actualness date change.
    /// </summary>
    private BarStaticItem StatusBarActualnessDateCorrect;
    /// <summary>
    /// Shows the actualness date prefix followed by the date in DDMMYY form; the width stays at
    /// least 100 so changing text does not collapse the item, and LogOutApp clears it.
    /// </summary>
    private BarStaticItem StatusBarActualnessDate;

    #endregion

    #region Fields

    /// <summary>
    /// The add-in assembly is looked up in an AddIn folder under the application's base directory,
    /// so the working directory does not matter.
    /// </summary>
    public override string AddInPath =>
        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddIn", "QuataVik.SME.Trade.AddIn.dll");

    /// <summary>
    /// Every contract type except Trial gets the first banner page and only Trial gets the second;
    /// the choice is re-evaluated on each read, so it follows the contract type of the current
    /// login.
    /// </summary>
    public override Uri AdsUri => Settings.LoginService.ContractType != ContractType.Trial
        ? new Uri("https://www.vendor.example/banners/trade_9_0_0_am.htm")
        : new Uri("https://www.vendor.example/banners/store_9_0_0_am.htm");

    /// <summary>
    /// Callback passed to InformationWindow.ShowIfActive during an online login; it points at
    /// DoWorkForInfoWindowClosing, which opens the contract window.
    /// </summary>
    public InformationWindowCloseDelegate CallBackForInfoWindowClosing { get; }

    /// <summary>
    /// True until the first MainWindowActivated run clears it, so login, the date check and the
    /// midnight timer setup happen only once per window lifetime.
    /// </summary>
    private bool _firstActivated;
    internal NavigationBarsController NavBarController;
    /// <summary>
    /// Fires first at the next local midnight and then every 24 hours to offer moving CurrentDate
    /// to the new day.
    /// </summary>
    DispatcherTimer TimerChangeCurrentDate;
    /// <summary>
    /// Discount card sync timer, created in InnerLogIn only when specific settings are on. Its
    /// callback runs on a thread-pool thread, and LogOutApp disposes it and sets it to null.
    /// </summary>
    System.Threading.Timer _discountServerSyncTimer;
    /// <summary>
    /// Home document panel built once in the constructor and reused across logins. Its Tag carries
    /// a module key from LogOut to the next ShowHomePanel, and each login replaces its Content with
    /// a new MainNavigationWindow.
    /// </summary>
    private DockingDocumentPanel homePanel;

    #endregion

    #region Constructor

    public MainWindow()
    {
        _firstActivated = true;
        NavBarController = new NavigationBarsController();
        _navBarController = new NavigationBarsController();

        // Both callbacks are stored as delegates rather than called directly;
        // CallBackForInfoWindowClosing is later passed to InformationWindow.ShowIfActive in
        // InnerLogIn.
        CallBackForInfoWindowClosing = DoWorkForInfoWindowClosing;
        CallBackForCreatePayOrderDelegate = CreatePayOrder;

        // Registers this window as the hosting environment before anything else runs, because code
        // in this class later reads Settings.HostingEnvironment for CurrentViewPanel, Dispatcher
        // and CurrentDate.
        Settings.InitHostingEnvironment(this);

        StatusBarActualnessDateCorrect = new BarStaticItem
        {
            Content = "",
            AutoSizeMode = BarItemAutoSizeMode.Fill,
            Name = nameof(StatusBarActualnessDateCorrect),
            Glyph = ImageService.GetImage("warning_16.svg"),
            LargeGlyph = ImageService.GetImage("warning_32.svg"),
            IsVisible = false
        };
        StatusBarActualnessDateCorrect.ItemDoubleClick += new SafeEventHandler<ItemClickEventArgs>(StatusBarActualnessDateCorrect_ItemDoubleClick).Handler;
        // AddWithSeparator appends the item after a separator in the left group; the actualness
        // date item is added next, so the warning sits to its left.
        _ribbonStatusBar.LeftItemLinks.AddWithSeparator(StatusBarActualnessDateCorrect.CreateLink());

        StatusBarActualnessDate = new BarStaticItem
        {
            Content = "",
            ItemMinWidth = 100d,
            AutoSizeMode = BarItemAutoSizeMode.None,
            Name = nameof(StatusBarActualnessDate)
        };
        _ribbonStatusBar.LeftItemLinks.AddWithSeparator(StatusBarActualnessDate.CreateLink());

        // The home panel cannot float, maximize or dock, so it stays a tab in the document group;
        // ShowHomePanel re-inserts it at index 0 whenever it has no parent.
        homePanel = new DockingDocumentPanel { Name = "HomePage" };
        homePanel.CaptionImage = ImageService.GetImage("t_home_16.svg");
        homePanel.Caption = QuataVik.SME.Common.Resources.HomePanel;
        homePanel.AllowFloat = false;
        homePanel.AllowMaximize = false;
        homePanel.AllowDock = false;

        MainRibbonPanel.RecentPanelBarItemLink.IsVisible = true;
        PanelsForClosing.Add(typeof(AnalysisDashBoardWindow));

        MainRibbonPanel.ShowTransactionsCheckItem.IsVisible = false;
        MainRibbonPanel.BarButtonKB.IsVisible = false;
        MainRibbonPanel.WebDownloadBarButtonItem.IsVisible = false;
        // A new link places the mobile button in the ribbon page header as a small item with text.
        var mobileBarItemLink = MainRibbonPanel.MobileBarButtonItem.CreateLink();
        mobileBarItemLink.RibbonStyle = RibbonItemStyles.SmallWithText;
        MainRibbonPanel.RibbonControl.PageHeaderItems.Add(mobileBarItemLink);

        MainRibbonPanel.LoginOfflineBarItemLink.IsVisible = true;
        MainRibbonPanel.ChangePinBarItemLink.IsVisible = true;
        MainRibbonPanel.ChangeOnlineStatusBarItemLink.IsVisible = true;

        SetBarsStates();
        _statusBarKeySerial.IsVisible = true;
        // The window icon is converted from the path in Settings.AppIconPath; the as cast leaves
        // Icon null if the converter returns anything other than an ImageSource.
        Icon =
          new System.Windows.Media.ImageSourceConverter().ConvertFromString(Settings.AppIconPath) as
               System.Windows.Media.ImageSource;
        MainRibbonPanel.AboutBarButtonItem.Content = Common.Resources.HlpAbout;

        // A Binding with neither Path nor Source binds to the window's DataContext, and
        // FontSizeConverter turns that value into the window font size.
        var bindingFont = new Binding
        {
            Converter = new FontSizeConverter()
        };
        SetBinding(FontSizeProperty, bindingFont);

        // An empty name produces the title with no database part, which is what shows before any
        // login.
        SetTitle("");
        ASFontHelper.SetFontSettings(this);
    }

    /// <summary>
    /// The title is an optional database prefix, then the program name (the start name for Trial
    /// contracts, otherwise Settings.ProgramName) and the version, followed by an offline marker
    /// and an x86 marker. With dbName "Shop", a non-trial contract, offline mode and a 32-bit
    /// process it reads "Shop - &lt;ProgramName&gt; &lt;version&gt; (&lt;Offline&gt;) (x86)".
    /// Without a database name the version is left out.
    /// </summary>
    protected override void SetTitle(string dbName)
    {
        if (String.IsNullOrWhiteSpace(dbName))
        {
            Title = Settings.LoginService.ContractType == ContractType.Trial
                ? Common.Resources.ProgramNameStart
                : Settings.ProgramName;
        }
        else
        {
            Title =
                $@"{dbName} - {(Settings.LoginService.ContractType == ContractType.Trial ? Common.Resources.ProgramNameStart : Settings.ProgramName)} {Settings.AppVersionString}";
        }

        if (Settings.IsOffline)
        {
            Title = $@"{Title} ({QuataVik.SME.Common.Resources.Offline})";
        }

        if (!Environment.Is64BitProcess)
        {
            Title = Title + " (x86)";
        }

    }

    /// <summary>
    /// Opens the actualness date change when the warning item in the status bar is double-clicked.
    /// </summary>
    private void StatusBarActualnessDateCorrect_ItemDoubleClick(object sender, ItemClickEventArgs e)
    {
        ActualnessDateHelpers.ChangeActualnessDate();
    }

    /// <summary>
    /// Errors from the cloud user properties window go to Settings.ErrorHandler instead of leaving
    /// the click handler.
    /// </summary>
    private void CloudUserHeaderItem_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            new CloudUserPropertiesWindow().Invoke();
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Reassigns the two captions the constructor took from resources, then lets the base class
    /// reload its own captions.
    /// </summary>
    public override void ReloadControlCaptions()
    {
        MainRibbonPanel.AboutBarButtonItem.Content = Common.Resources.HlpAbout;
        homePanel.Caption = QuataVik.SME.Common.Resources.HomePanel;
        base.ReloadControlCaptions();
    }
    #endregion

    #region HomePage

    protected override bool AllowHomePanel => true;

    protected override DockingDocumentPanel HomePanel => homePanel!;

    /// <summary>
    /// After the base call, a home panel with no parent is put back at index 0 of the document
    /// group. If LogOut left a module key in Tag, the new MainNavigationWindow navigates only when
    /// one of the user's accessible subsystems matches that key's subsystem. Tag is cleared whether
    /// or not navigation happened, so each saved key is used only once.
    /// </summary>
    public override void ShowHomePanel()
    {
        base.ShowHomePanel();
        if (homePanel is not null && homePanel.Parent is null)
        {
            if (homePanel.Tag is not null)
            {
                if (homePanel.Content is MainNavigationWindow mainNavigationWindow)
                {
                    if (Settings.UserAccessService.GetAccessibleSubsystems()
                        .Any(p => p.SubsystemId == mainNavigationWindow
                                    .GetSubSystemByKey(homePanel.Tag.ToString())))
                    {
                        // Offline sessions always open the point of sale module, whatever key was
                        // saved.
                        if (Settings.IsOffline)
                        {
                            mainNavigationWindow.NavigateToCommandByKey(nameof(UI.MetroNavigation.ViewModel.PointOfSaleModel));
                        }
                        else
                        {
                            // With the only-user-workplace setting on, only the user workplace and
                            // point of sale keys are restored; any other saved key is ignored.
                            if (!Settings.ParametersService.ShowOnlyUserAWP() ||
                                homePanel.Tag.ToString() == nameof(UI.MetroNavigation.ViewModel.UserAWPModel) ||
                                homePanel.Tag.ToString() == nameof(UI.MetroNavigation.ViewModel.PointOfSaleModel))
                                mainNavigationWindow.NavigateToCommandByKey(homePanel.Tag.ToString());
                        }
                    }
                }

                homePanel.Tag = null;
            }

            DocGroupPanels.Insert(0, homePanel);
        }

        // These lines run even when the panel already had a parent, so a hidden home panel becomes
        // visible and active again.
        homePanel.Visibility = Visibility.Visible;
        homePanel.IsActive = true;
    }

    #endregion

    #region Port Connections

    /// <summary>
    /// COM Портов холболт хийнэ
    /// </summary>
    public override void InitCOMPorts()
    {
        // The scanner, card reader and scale connect in that order, and an exception in one skips
        // the rest. The message is kept in FailedToOpenComPortError, and MainWindowActivated shows
        // it on the first activation if FailedToOpenComPort is still true.
        try
        {
            ScannerConnect();
            MCRConnect();
            ScaleConnect();
        }
        catch (Exception ex)
        {
            FailedToOpenComPort = true;
            FailedToOpenComPortError = ex.Message;
        }
    }

    /// <summary>
    /// Datacollector-ийн холболт
    /// </summary>
    public override void ScannerConnect(SerialPort port = null)
    {
        // Does nothing while Scanner is already assigned, so ScannerDisconnect must clear it
        // first. A supplied port is used as it is. Otherwise a port is built from ScannerInfo
        // settings, and a scanner switched off in settings leaves Scanner null.
        if (Scanner is null)
        {
            if (port is not null)
                Scanner = port;
            else
            {
                var scannerInfo = ScannerInfo.GetInstance();
                if (!scannerInfo.ScannerOn)
                    return;
                // Stop bits text that does not parse as a StopBits name falls back to One.
                Scanner = new SerialPort
                {
                    PortName = scannerInfo.COMPort,
                    BaudRate = Convert.ToInt32(scannerInfo.BaudRate),
                    DataBits = Convert.ToInt32(scannerInfo.DataBits),
                    Parity = scannerInfo.GetParity(),
                    StopBits = Enum.TryParse<StopBits>(scannerInfo.StopBits, out var stopBits) ?
                                stopBits : StopBits.One
                };
            }

            // Opens the port only if its name is among the system's current port names and it is
            // not already open, and attaches the DataReceived handler only after Open succeeds. If
            // the name is missing, Scanner stays assigned but closed, so later calls do nothing
            // until ScannerDisconnect clears it.
            if (SerialPort.GetPortNames().Contains(Scanner.PortName) && !Scanner.IsOpen)
            {
                Scanner.Open();
                Scanner.DataReceived += OnScannerDataReceived;
                FailedToOpenComPort = false;
            }
        }
    }

    /// <summary>
    /// MCR-ийн холболт
    /// </summary>
    public override void MCRConnect(SerialPort port = null)
    {
        // Follows the same flow as ScannerConnect, using MCRInfo settings and the MCR property.
        if (MCR is null)
        {
            if (port is not null)
                MCR = port;
            else
            {
                var mcrInfo = MCRInfo.GetInstance();
                if (!mcrInfo.MCROn)
                    return;
                MCR = new SerialPort
                {
                    PortName = mcrInfo.COMPort,
                    BaudRate = Convert.ToInt32(mcrInfo.BaudRate),
                    DataBits = Convert.ToInt32(mcrInfo.DataBits),
                    Parity = mcrInfo.GetParity()
                };
                Enum.TryParse(mcrInfo.StopBits, out StopBits stopBits);
                MCR.StopBits = stopBits;
            }

            if (SerialPort.GetPortNames().Contains(MCR.PortName) && !MCR.IsOpen)
            {
                MCR.Open();
                MCR.DataReceived += OnMCRDataReceived;
                FailedToOpenComPort = false;
            }
        }
    }

    private void ScaleConnect()
    {
        // This method is reached only if the scanner and reader steps did not throw, so the
        // failure flag is cleared after the scale connects.
        ScaleConnector.Initialize();
        FailedToOpenComPort = false;
    }

    public override void CloseCOMPorts()
    {
        // Errors during disconnect are ignored. Devices are released in the order scanner, reader,
        // scale, and an exception stops the sequence at the device that threw.
        try
        {
            ScannerDisconnect();
            MCRDisconnect();
            ScaleConnector.ScaleDisconnect();
        }
        catch
        {
            //ignore
        }
    }


    /// <summary>
    /// Datacollector-аас холболт салгана
    /// </summary>
    public override void ScannerDisconnect()
    {
        // Close, Dispose, then null: setting Scanner to null is what lets ScannerConnect build and
        // open a new port next time.
        if (Scanner is not null)
        {
            Scanner.Close();
            Scanner.Dispose();
            Scanner = null;
        }
    }

    /// <summary>
    /// MCR-аас холболт салгана
    /// </summary>
    public override void MCRDisconnect()
    {
        if (MCR is not null)
        {
            MCR.Close();
            MCR.Dispose();
            MCR = null;
        }
    }
    #endregion

    #region Event Handlers

    /// <summary>
    /// SerialPort raises DataReceived on a secondary thread, so the data is read here and each
    /// finished line is passed to the UI thread with Dispatcher.BeginInvoke. Text builds up in
    /// _buffer until a CR or LF arrives, so a partial read waits for the next event.
    /// </summary>
    private void OnScannerDataReceived(object sender, SerialDataReceivedEventArgs e)
    {
        if (Scanner is null) return;
        if (e.EventType == SerialData.Chars)
        {
            try
            {
                _buffer += Scanner.ReadExisting();
                int indexCR = _buffer.IndexOf('\r');
                int indexLF = _buffer.IndexOf('\n');

                if (indexCR >= 0 || indexLF >= 0)
                {
                    // The cut falls at the earlier terminator found; using int.MaxValue for a
                    // missing one makes it lose the Math.Min comparison. For _buffer "ABC123\r\n",
                    // indexCR is 6 and indexLF is 7, so "ABC123" is dispatched and the buffer,
                    // terminators included, is reset.
                    int index = Math.Min(indexCR >= 0 ? indexCR : int.MaxValue,
                                         indexLF >= 0 ? indexLF : int.MaxValue);
                    Dispatcher.BeginInvoke(new DelegateSerialPortDataReceived(ScannerDataReceived),
                                            _buffer.Substring(0, index));
                    _buffer = "";
                    Scanner.BaseStream.Flush();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged through Serilog and do not reach the UI.
                Log.Error(ex, "An unexpected error occurred while handling scanner input.");
            }
        }
    }

    /// <summary>
    /// Runs on the UI thread. The trimmed text goes to the first active window that implements
    /// IScanable and stops there. If there is none, it goes to the current DataViewPanel when that
    /// panel is active; otherwise the scan is dropped.
    /// </summary>
    private void ScannerDataReceived(string scannerData)
    {
        try
        {
            scannerData = scannerData.Trim();

            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window.IsActive && window is IScanable iScanable)
                {
                    iScanable.OnScanner(scannerData);
                    return;
                }
            }

            if (CurrentDataViewPanel() is not null && CurrentDataViewPanel().IsActive)
                CurrentDataViewPanel().OnScanner(scannerData);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Prefers the window's CurrentPanel when it is a DataViewPanel, and otherwise uses the hosting
    /// environment's CurrentViewPanel, which the caller checks for null.
    /// </summary>
    private DataViewPanel CurrentDataViewPanel()
    {
        var currentDataViewPanel = CurrentPanel as DataViewPanel;
        return currentDataViewPanel ?? Settings.HostingEnvironment.CurrentViewPanel;
    }

    /// <summary>
    /// Uses the same framing as OnScannerDataReceived, but reads from MCR into the same _buffer
    /// field and sends the line to MCRDataReceived.
    /// </summary>
    private void OnMCRDataReceived(object sender, SerialDataReceivedEventArgs e)
    {
        if (MCR is null) return;
        if (e.EventType == SerialData.Chars)
        {
            try
            {
                _buffer += MCR.ReadExisting();
                var indexCR = _buffer.IndexOf('\r');
                var indexLF = _buffer.IndexOf('\n');

                if (indexCR >= 0 || indexLF >= 0)
                {
                    var index = Math.Min(indexCR >= 0 ? indexCR : int.MaxValue,
                                         indexLF >= 0 ? indexLF : int.MaxValue);
                    Dispatcher.BeginInvoke(new DelegateSerialPortDataReceived(MCRDataReceived),
                        _buffer.Substring(0, index));
                    _buffer = "";
                    MCR.BaseStream.Flush();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "An unexpected error occurred while handling MCR input.");
            }
        }
    }

    /// <summary>
    /// Card data reaches only an active window implementing IMagneticCardReadable. Unlike scans,
    /// there is no DataViewPanel fallback, so with no such window the data is discarded.
    /// </summary>
    private void MCRDataReceived(string cardData)
    {
        try
        {
            cardData = cardData.Trim();

            foreach (Window window in System.Windows.Application.Current.Windows)
            {
                if (window.IsActive && window is IMagneticCardReadable iMagneticCardReadable)
                {
                    iMagneticCardReadable.OnMagneticCardReader(cardData);
                    return;
                }
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    #endregion

    #region InitSpreadsheetFunctions

    /// <summary>
    /// Registers no custom spreadsheet functions and leaves the collection unchanged.
    /// </summary>
    public override void InitSpreadsheetFunctions(DevExpress.Spreadsheet.Functions.CustomFunctionCollection customFunctionCollection) { }
    #endregion

    #region Active Window Options

    /// <summary>
    /// Тухайн цонх тохиргооны цонх мөн болохыг шалгах
    /// </summary>
    public override bool IsActiveWindowOptionsWindow(string callingSubName)
    {
        // Returns true when some active window other than the hosting environment is an
        // OptionsWindow, DialogWindow or MessageBoxWindow. A failure while going through the
        // windows is logged with callingSubName and also answers true, so callers behave as if
        // such a window were open.
        try
        {
            foreach (Window objWindow in System.Windows.Application.Current.Windows)
                if (objWindow != Settings.HostingEnvironment)
                    if (objWindow.IsActive)
                        if (objWindow is OptionsWindow || objWindow is DialogWindow || objWindow is MessageBoxWindow)
                            return true;
        }
        catch (Exception ex)
        {
            Log.Warning(@$"IsActiveWindowOptionsWindow: {callingSubName}", ex.Message);
            return true;
        }

        return false;
    }

    #endregion

    #region Login

    /// <summary>
    /// After the base load, binds each listed shortcut, such as Ctrl+B or F12, to the navigator
    /// command identified by a user access id.
    /// </summary>
    protected override void MainWindowLoaded()
    {
        base.MainWindowLoaded();
        RegisterNavigatorCommandHotKey(HotKeys.WithModifier.Control_B, UserAccessIdSE.PartRepCard.Value);
        RegisterNavigatorCommandHotKey(HotKeys.WithModifier.Control_Shift_B, UserAccessIdSE.Partners.Value);
        RegisterNavigatorCommandHotKey(HotKeys.WithModifier.Control_L, UserAccessIdSE.MatRepTAccount.Value);
        RegisterNavigatorCommandHotKey(HotKeys.WithModifier.Control_Shift_L, UserAccessIdSE.Goods.Value);
        RegisterNavigatorCommandHotKey(HotKeys.Functional.F12, UserAccessIdSE.MTBill.Value);
        RegisterNavigatorCommandHotKey(HotKeys.WithModifier.Shift_F12, UserAccessIdSE.MTBillReturn.Value);
        RegisterNavigatorCommandHotKey(HotKeys.WithModifier.Control_J, UserAccessIdSE.DocumentsJournal.Value);
    }

    /// <summary>
    /// The NavigationBarsController property returns _navBarController; the NavBarController field
    /// set in the constructor is a separate instance.
    /// </summary>
    private NavigationBarsController _navBarController;
    public override NavigationBarsControllerBase NavigationBarsController => _navBarController;

    private UserAccessManager userAccessManager;
    public override UserAccessManagerBase UserAccessManager => userAccessManager;

    /// <summary>
    /// The three processors are created in InnerLogIn and set to null by the matching Dispose
    /// overrides, so their properties return null outside a session. The synchronization processor
    /// also stays null for offline or PrilaLorLogin sessions.
    /// </summary>
    private NotificationsProcessor _notificationsProcessor;
    public override NotificationsProcessorBase NotificationsProcessor => _notificationsProcessor;

    private SynchronizationsProcessor _synchronizationsProcessor;
    public override SynchronizationsProcessorBase SynchronizationsProcessor => _synchronizationsProcessor;

    private OfflineSynchronizationsProcessor _offlineSynchronizationsProcessor;
    public override OfflineSynchronizationsProcessorBase OfflineSynchronizationsProcessor => _offlineSynchronizationsProcessor;

    protected override void MainWindowActivated()
    {
        base.MainWindowActivated();

        // Only the first activation runs the block, and the flag is cleared before the work, so an
        // exception inside does not make it run again.
        if (_firstActivated)
        {
            _firstActivated = false;

            try
            {
                // The splash screen is closed and the window brought forward before the login mode
                // prompt appears.
                CloseSplashScreen();
                Activate();
                // Local database login needs offline mode to be available, the cloud to be
                // unreachable and the user to answer Yes; every other case logs in to the cloud.
                if (Settings.OfflineModeIsAvailable && !MainFunctionsHelper.IsQuataVikCloudAvailable() &&
                    MessageBox.Show(QuataVik.SME.Common.Resources.LoginModeSelectionPrompt, null,
                                    MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    LogIn(false); // Local DB login
                else
                    LogIn(true); // Cloud login

                // If the stored CurrentDate is not today, the user is asked to switch. The timer
                // created next gets tomorrow's midnight minus now as its first interval: at 22:30
                // that is 1 h 30 min, and its handler then resets the interval to one day.
                if (CurrentDate != DateTime.Today.ToDateOnly())
                {
                    ConfirmCurDateChange();
                }

                //Тухайн өдөр солигдохыг мэдрэн, компьютерийн цагаар одоогийн огноо солигдоно
                TimerChangeCurrentDate = new DispatcherTimer(DateTime.Today.AddDays(1D) - DateTime.Now,
                                                        DispatcherPriority.Normal,
                                                        TimerChangeCurDateEventHandler, Dispatcher);
                // FailedToOpenComPort was set by InitCOMPorts; its message is shown here once, as
                // an error box.
                if (FailedToOpenComPort)
                    MessageBox.Show(FailedToOpenComPortError, QuataVik.SME.Common.Resources.ErrorWord, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                // The splash screen is also closed on failure so the error handler's output is not
                // hidden behind it; CloseSplashScreen tolerates being called twice.
                CloseSplashScreen();
                Settings.ErrorHandler(ex);
            }
        }
    }

    private static void CloseSplashScreen()
    {
        // Skips Close when the splash screen is already closing or closed, which makes repeated
        // calls harmless.
        if (App.SplashScreen.State != DevExpress.Mvvm.SplashScreenState.Closing && App.SplashScreen.State != DevExpress.Mvvm.SplashScreenState.Closed)
            App.SplashScreen.Close();
    }

    /// <summary>
    /// Each step sets its Checked flag before doing any work, so it runs once until the processor
    /// clears the flag again, even if the work throws. traceLog is overwritten with the name of the
    /// step in progress.
    /// </summary>
    protected override void SynchronizationsTimerEventHandler(ref string traceLog)
    {
        base.SynchronizationsTimerEventHandler(ref traceLog);

        if (!_synchronizationsProcessor.PartnerStatisticsChecked)
        {
            _synchronizationsProcessor.PartnerStatisticsChecked = true;
            // Partner statistics are pulled at most once per day. The last date is compared with
            // today, and today is saved before the request, so a failed request is not retried the
            // same day.
            if (_synchronizationsProcessor.PartnerStatisticsLastDate is null ||
                _synchronizationsProcessor.PartnerStatisticsLastDate < DateTime.Today.ToDateOnly())
            {
                Settings.ParametersService.PartnerDataReceivedDateFromb2b_set(DateTime.Today.ToDateOnly());
                traceLog = QuataVik.SME.Common.Resources.PartnerStatisticFromb2b;
                string errorMsg = string.Empty;
                short result = _synchronizationsProcessor.TryGetPartnersStatisticsFromb2b(Settings.HostingEnvironment.CurrentDate, ref errorMsg);

                string imageSource = string.Empty;
                string glyphSource = string.Empty;
                // A result of 0 shows nothing. -1 uses error images and 1 uses accept images. Any
                // other non-zero value still shows the notification, with empty image names.
                if (result != 0)
                {
                    if (result == -1)
                    {
                        imageSource = "error_32.svg";
                        glyphSource = "edit_16.svg";
                    }
                    else if (result == 1)
                    {
                        imageSource = "accept_32.svg";
                        glyphSource = "accept_16.svg";
                    }

                    TradeNotificationHelper.ShowTradeNotification(QuataVik.SME.Common.Resources.PartnerStatisticFromb2b, imageSource, errorMsg, 10106,
                                                    QuataVik.SME.Common.Resources.PartnerStatisticFromb2b, errorMsg, glyphSource, "");
                }
            }
        }

        // Offline database info is sent on the first tick after this flag is cleared, with no date
        // check.
        if (!_synchronizationsProcessor.OfflineDBInfoUpdatedChecked)
        {
            traceLog = @"Send Offline DB Info";
            _synchronizationsProcessor.OfflineDBInfoUpdatedChecked = true;
            QuataVik.SME.Trade.UI.Notifications.SynchronizationsProcessor.SendOfflineDBInfo();
        }

        if (!_synchronizationsProcessor.EMarkReceiptUpdateChecked)
        {
            _synchronizationsProcessor.EMarkReceiptUpdateChecked = true;
            // EMark receipts are updated only when marking is in use and the last sync date is
            // missing or before today; today's date is saved before the update call.
            if (Settings.ParametersService.UseMarking())
            {
                if (_synchronizationsProcessor.EMarkReceiptUpdateLastDate is null ||
                    _synchronizationsProcessor.EMarkReceiptUpdateLastDate < DateTime.Today.ToDateOnly())
                {
                    Settings.ParametersService.EMarkReceiptLastSyncDate_set(DateTime.Today.ToDateOnly());
                    traceLog = @"EMark Receipts update";
                    QuataVik.SME.Trade.UI.Notifications.SynchronizationsProcessor.TryUpdateEMarkReceipts(_synchronizationsProcessor.EMarkReceiptUpdateLastDate.Value);
                }
            }
        }
    }

    /// <summary>
    /// Old offline documents are deleted once per flag reset. Sending is limited by
    /// OfflineDocumentsSendPeriodInM: with a last send at 10:00 and a period of 15, nothing is sent
    /// before 10:15. The last date is set before sending, so a failed send also waits a full
    /// period.
    /// </summary>
    protected override void OfflineDocsSynchronizationsTimerEventHandler(ref string traceLog)
    {
        base.OfflineDocsSynchronizationsTimerEventHandler(ref traceLog);

        if (!_offlineSynchronizationsProcessor.OfflineDocumentsDeleteChecked)
        {
            traceLog = "Delete Old Offline Documents";
            _offlineSynchronizationsProcessor.OfflineDocumentsDeleteChecked = true;
            _offlineSynchronizationsProcessor.DeleteOldOfflineDocuments();
        }

        if (_offlineSynchronizationsProcessor.OfflineDocumentsSendLastDate is null ||
            ((DateTime)_offlineSynchronizationsProcessor.OfflineDocumentsSendLastDate).
                AddMinutes(_offlineSynchronizationsProcessor.OfflineDocumentsSendPeriodInM) <= DateTime.Now)
        {
            _offlineSynchronizationsProcessor.OfflineDocumentsSendLastDate = DateTime.Now;
            traceLog = QuataVik.SME.Common.Resources.OfflineDocsSending;
            _offlineSynchronizationsProcessor.SendOfflineDocuments(out int successCount, out int failedCount);
            // A history entry is written only if at least one document succeeded or failed, and
            // any failure gives it the error icon. Type 104 links the entry to HistoryItemClick,
            // which opens the send error report; the write is queued on the window's Dispatcher.
            if (successCount > 0 || failedCount > 0)
            {
                var details = string.Empty;
                string caption;
                if (failedCount > 0)
                {
                    caption = QuataVik.SME.Common.Resources.WorkCompletedWithErrors;
                    details = "error_16.svg";
                }
                else
                {
                    caption = QuataVik.SME.Common.Resources.WorkCompletedSuccess;
                    details = "accept_16.svg";
                }

                var historyItem = new HistoryItem(HistoryItem.ItemCategory.Info)
                {
                    Type = 104,
                    Description =
                        QuataVik.SME.Common.Resources.OfflineDocsSending,
                    Details = caption,
                    Icon = details
                };
                Dispatcher.BeginInvoke(WriteInHistory, historyItem);
            }
        }
    }

    /// <summary>
    /// Adds nothing to the base handler.
    /// </summary>
    protected override void NotificationsTimerEventHandler(ref string traceLog)
    {
        base.NotificationsTimerEventHandler(ref traceLog);
    }
    /// <summary>
    /// Trial and StoreTrial contracts warn with a toast. With a key expiration date, days left is
    /// the whole-day part of expiration minus today: 5 days ahead gives 5, and 0 or less gives the
    /// ended text. Without that date but with a positive next payment, 0 or fewer support days
    /// replace the key text in the status bar, and 1 to 9 days raise a toast, with 1 using the
    /// expires-today text. Other contract types use the base logic.
    /// </summary>
    protected override void RemainingSupportDaysCount()
    {
        if (Settings.LoginService.ContractType == ContractType.Trial || Settings.LoginService.ContractType == ContractType.StoreTrial)
        {
            if (Settings.LoginService.KeyExpirationDate != null) //Тест түлхүүр бол
            {
                var timeLeft = (DateTime)Settings.LoginService.KeyExpirationDate - DateTime.Today;
                var daysLeft = timeLeft.Days;
                var notification = new ToastNotificationViewModel
                {
                    Image = ImageService.GetImage("warning_32.svg"),
                    Caption = Settings.ProgramName,
                    Text = daysLeft > 0 ? QuataVik.SME.Trade.Common.Resources.TrialModeTimeEndDay + ' ' + daysLeft +
                                               ' ' + QuataVik.SME.Common.Resources.Day
                        : QuataVik.SME.Trade.Common.Resources.TrialModeTimeEnded,
                    HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Info)
                    {
                        Icon = "warning_16.svg",
                        Type = 3
                    }
                };
                // History type 3 marks contract warnings; HistoryItemClick opens the contract
                // window for Info items of that type.
                notification.HistoryItem.Description = notification.Caption;
                notification.HistoryItem.Details = notification.Text;
                ShowNotificationAsync(notification);
            }
            else if (Settings.LoginService.ContractNexPayment is not null && Settings.LoginService.ContractNexPayment > 0) //Төлбөртэй бол
            {
                // The status bar changes are queued on the hosting environment's Dispatcher at
                // Loaded priority.
                if (Settings.LoginService.ContractRemainingSupportDays <= 0)
                    Settings.HostingEnvironment.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        _statusBarKeySerial.IsVisible = true;
                        _statusBarKeySerial.Content = QuataVik.SME.Common.Resources.ProgramNotSupported;
                        _statusBarKeySerial.Glyph = ImageService.GetImage("warning_circle_16.svg");
                    }), DispatcherPriority.Loaded);
                else if (Settings.LoginService.ContractRemainingSupportDays <= 9)
                {
                    var notification = new ToastNotificationViewModel
                    {
                        Image = ImageService.GetImage("warning_32.svg"),
                        Caption = QuataVik.SME.Common.Resources.SupportContract,
                        Text = Settings.LoginService.ContractRemainingSupportDays == 1 ?
                            QuataVik.SME.Common.Resources.SupportContractExpiresToday :
                            string.Format(QuataVik.SME.Common.Resources.SupportContractExpiresDays, Settings.LoginService.ContractRemainingSupportDays)
                    };
                    notification.HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Info)
                    {
                        Icon = "warning_16.svg",
                        Type = 3,
                        Description = notification.Caption,
                        Details = notification.Text
                    };
                    ShowNotificationAsync(notification);
                }
            }
        }
        else
            base.RemainingSupportDaysCount();
    }

    #endregion

    #region Modes

    #region Login

    public override void InnerLogIn()
    {
        base.InnerLogIn();

        // A database that does not allow login stops the login with ASException after the base
        // login has already run.
        if (!Settings.ParametersService.AllowLogin())
        {
            throw new ASException(QuataVik.SME.Common.Resources.DBLoginNotAllowed);
        }

        _notificationsProcessor = new NotificationsProcessor();
        // Local data is stored only while online with offline mode available, so a later offline
        // session has the token, PIN, open cashier shift and next document numbers.
        if (!Settings.IsOffline && Settings.OfflineModeIsAvailable)
        {
            StoreDataInLocalDBAfterLogin();
        }

        _offlineSynchronizationsProcessor = new OfflineSynchronizationsProcessor();
        // The synchronization processor and the cloud database check exist only for online
        // sessions that are not PrilaLorLogin; SynchronizationsTimerEventHandler uses that
        // processor directly.
        if (!Settings.IsOffline && !ConfigHelper.PrilaLorLogin)
        {
            _synchronizationsProcessor = new SynchronizationsProcessor();
            MainFunctionsHelper.CheckCloudDatabaseProperties();
        }


        SetCloudUserHeaderInfo(Settings.LoginService.UserDescription, Settings.LoginService.UserName);
        RefreshWorkPeriodStatusBar();

        // Each login builds a new UserAccessManager with new(true), replacing the previous
        // session's manager.
        userAccessManager = new(true);
        if (!Settings.IsOffline)
            ActualnessDateHelpers.IsActualnessDateCorrect();
        if (Settings.ParametersService.ShowPoleDisplay())
            TradeSettings.PoleDisplay = new PoleDisplayWindow();
        // The new MainNavigationWindow is what ShowHomePanel later checks the saved Tag against.
        homePanel.Content = new MainNavigationWindow();
        if (!Settings.IsOffline)
        {
            if (Settings.LoginService.ContractExpirationDate is not null)
                InformationWindow.ShowIfActive(CallBackForInfoWindowClosing);
            // The discount sync timer starts only when online with bonus use, the discount server
            // connection and contract sync all on. It first fires two minutes after login and then
            // every DiscountServerSyncInterval() minutes; with 30 it fires at 2, 32 and 62
            // minutes.
            if (Settings.ParametersService.UseBonus() && Settings.ParametersService.ConnectTob2bquatavikDiscountServer() &&
                Settings.ParametersService.SyncContractsWithb2bquatavikDiscountServer())
                _discountServerSyncTimer = new(
                    DiscountServerTimerEventHandler, null,
                    new TimeSpan(0, 2, 0),
                    new TimeSpan(0, Settings.ParametersService.DiscountServerSyncInterval(), 0));
        }

        RefreshWorkPeriodStatusBar();
    }

    public override void LogOut(bool bSaveSettings)
    {
        SetCloudUserHeaderInfo(string.Empty, string.Empty);

        TradeSettings.PoleDisplay = null;
        // The current module code is saved in Tag before the base logout, so ShowHomePanel can
        // navigate back to it after the next login.
        if (homePanel is not null)
        {
            if (homePanel.Content is MainNavigationWindow mainWindow)
            {
                homePanel.Tag = mainWindow.GetCurrentModuleCode();
            }
        }

        // The local database is closed before the base logout runs.
        TradeSettings.LocalDBService.Close();

        base.LogOut(bSaveSettings);
    }

    public override void LogOutApp()
    {
        base.LogOutApp();

        // Clears status bar text set during the session and stops the discount timer. Disposing it
        // and setting it to null lets the next InnerLogIn create a fresh timer.
        StatusBarActualnessDateCorrect.IsVisible = false;
        StatusBarActualnessDate.Content = string.Empty;
        _statusBarKeySerial.Content = string.Empty;
        _statusBarKeySerial.Glyph = null;
        if (_discountServerSyncTimer is not null)
        {
            _discountServerSyncTimer.Dispose();
            _discountServerSyncTimer = null;
        }

    }

    /// <summary>
    /// Тухайн өдөр солигдохыг мэдрэн, компьютерийн цагаар одоогийн огноо солигдоно
    /// </summary>
    private void TimerChangeCurDateEventHandler(object sender, EventArgs e)
    {
        // After the first tick at midnight, the interval becomes exactly one day, so the timer
        // keeps firing daily.
        ConfirmCurDateChange();
        TimerChangeCurrentDate.Interval = new TimeSpan(1, 0, 0, 0);
    }

    private void ConfirmCurDateChange()
    {
        // Skipped while SyncVar is true, and the default answer is Yes. Accepting sets CurrentDate
        // to today, DateBegin to the first of that month and DateEnd to today; on the 17th the
        // range runs from the 1st to the 17th.
        if (!SyncVar && MessageBox.Show(QuataVik.SME.Common.Resources.ConfirmCurDateChange, "",
                                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
        {
            CurrentDate = DateTime.Today.ToDateOnly();
            DateBegin = new DateOnly(CurrentDate.Year, CurrentDate.Month, 1);
            DateEnd = CurrentDate;
        }
    }


    #endregion

    #region DiscountServer

    /// <summary>
    /// Runs on a thread-pool thread from System.Threading.Timer. It downloads the cards and imports
    /// each one through DiscountServerService.ImportCardInfo, which may add entries to syncedList,
    /// and only those entries are reported back as synced. No toast appears when nothing synced; an
    /// exception is logged as a warning and shown as an error toast.
    /// </summary>
    private void DiscountServerTimerEventHandler(object stateInfo)
    {
        var notification = new ToastNotificationViewModel
        {
            Caption = Common.Resources.DiscountServer,
            HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Info)
            {
                Type = 10107
            }
        };
        notification.HistoryItem.Description = notification.Caption;
        try
        {
            // The client is disposed when the method leaves, on success or exception.
            using var client = Settings.DiscountServerClient;
            var cards = client.Discount.GetCards(false);

            List<string> syncedList = new List<string>();
            foreach (var row in cards)
            {
                DiscountServerService.ImportCardInfo(row, ref syncedList);
            }

            if (syncedList.Count > 0)
            {
                client.Discount.UpdateCardsSyncState(syncedList);

                notification.Image = ImageService.GetImage("accept_32.svg");
                notification.Text = Common.Resources.DiscountServerCardsSynced;
                notification.HistoryItem.Icon = "accept_16.svg";
                notification.HistoryItem.Details = notification.Text;
                ShowNotificationAsync(notification);
            }

        }
        catch (Exception ex)
        {
            Log.Warning($"DiscountServerTimerEventHandler (Database - {Settings.LoginService.Database}, TraceLog - {Common.Resources.DiscountServer})",
                $"Exception - {ex.Message}");
            notification.Image = ImageService.GetImage("error_32.svg");
            notification.Text = ex.Message;
            notification.HistoryItem.Icon = "error_16.svg";
            notification.HistoryItem.Details = notification.Text;
            ShowNotificationAsync(notification);
        }
    }

    #endregion

    /// <summary>
    /// Besides the base user data, the trade cache is emptied so the next session starts without
    /// cached trade data.
    /// </summary>
    protected override void ClearUserData()
    {
        base.ClearUserData();
        TradeSettings.TradeCacheService.Clear();
    }

    /// <summary>
    /// Creates a new trade client for each call and asks for the description in TypeNum mode.
    /// </summary>
    public override string GetDocumentDescription(Guid exceptionDocISN)
    {
        return TradeSettings.CreateTradeClient().CommonServices.GetDocumentDescription(exceptionDocISN, SME.Common.Constants.Common.DocumentDescriptionMode.TypeNum);
    }

    /// <summary>
    /// Read-only takes priority over copy: isReadOnly gives View even when forCreateCopy is set,
    /// copy alone gives Copy, and neither gives Edit.
    /// </summary>
    public override void ShowDocument(Guid docISN, short docType = 0, bool isReadOnly = false, bool forCreateCopy = false, int dvpId = -1)
    {
        var viewMode = isReadOnly ? WindowViewMode.View : forCreateCopy ? WindowViewMode.Copy : WindowViewMode.Edit;
        // Without a type the document service loads the document first and opens the window of
        // its type.
        if (docType == 0)
            Settings.DocumentService.ShowWindow(docISN, viewMode, dvpId);
        else
            Settings.DocumentService.ShowWindow(docISN, docType, viewMode, dvpId);
    }

    // Operations run only once logged in, as ShowOptionsWindow requires.
    public override bool CheckOperationAccess() => Settings.LoginService.IsLoggedIn;

    public override void ShowOptionsWindow()
    {
        // Нэвтэрсэн бол л ажиллана
        if (!Settings.LoginService.IsLoggedIn) return;

        // Mouse.OverrideCursor shows the wait cursor across the whole application while the
        // options window is created and run.
        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        try
        {
            OptionsWindow optionsForm = new OptionsWindow();
            var result = Convert.ToBoolean(optionsForm.Invoke());

            // Only a confirmed dialog refreshes the work period, the key info and the company
            // name; font or theme changes are only announced here, not applied.
            if (result)
            {
                RefreshWorkPeriodStatusBar();
                Settings.HostingEnvironment.StatusBarCompanyName = Settings.ParametersService.CompanyName();
                if (optionsForm.FontOrThemeChanged)
                    MessageBox.Show(QuataVik.SME.Common.Resources.OptionsChgInfo, QuataVik.SME.Common.Resources.Options, MessageBoxButton.OK,
                        MessageBoxImage.Information);
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    #endregion

    #region Functions

    /// <summary>
    /// Online, the working period is read from the server and copied to the local database;
    /// offline, that copy is shown, so the offline display reflects the last online read. The key
    /// text is refreshed as well.
    /// </summary>
    public override void RefreshWorkPeriodStatusBar()
    {
        WorkingPeriod workingPeriod;
        if (Settings.IsOffline)
            workingPeriod = TradeSettings.LocalDBService.WorkingPeriod;
        else
        {
            workingPeriod = Settings.CommonCoreHelper.GetWorkingPeriod();
            TradeSettings.LocalDBService.WorkingPeriod = workingPeriod;
        }

        _statusBarWorkPeriod.Content = $@"{QuataVik.SME.Common.Resources.WorkPeriodShort} {workingPeriod.StartDate.FormatDDMMYY()} - {workingPeriod.EndDate.FormatDDMMYY()}";
        _statusBarKeySerial.Content = GetKeyInfo();
    }

    public override string GetKeyInfo()
    {
        // Builds the key label followed by "R", WSLimit and the key, with two spaces before the
        // key.
        return $@"{QuataVik.SME.Common.Resources.Key} R {Settings.LoginService.WSLimit} " +
             $" {Settings.LoginService.Key}";
    }

    /// <summary>
    /// When isActualnessDateChanged is true, ActualnessDate() must return a value, because .Value
    /// is read after the null-forgiving operator. The warning item's visibility is set from
    /// isActualnessDateCorrect in every case.
    /// </summary>
    public override void RefreshActualnessDateStatusBar(bool isActualnessDateCorrect,
        bool isActualnessDateChanged = true)
    {
        if (isActualnessDateChanged)
        {
            DateOnly aDate = Settings.ParametersService.ActualnessDate()!.Value;
            StatusBarActualnessDate.Content = $"{Common.Resources.ActualnessDateShort}{aDate.FormatDDMMYY()}";
        }

        StatusBarActualnessDateCorrect.IsVisible = isActualnessDateCorrect;
    }

    #endregion

    #region MainRibbonPanel Button Click EventHandlers

    #region Web Download quataVik

    /// <summary>
    /// UseShellExecute is set so Process.Start opens the address in the default browser; on .NET
    /// Core and later it defaults to false.
    /// </summary>
    protected override void BarButtonWebDownload_ItemClick(object sender, ItemClickEventArgs e)
    {
        Process.Start(new ProcessStartInfo("http://support.vendor.example/knowledgeBase/ViewKBArticle.aspx?kbarticleid=36beca6a-d742-e311-bd19-00155d640a02") { UseShellExecute = true });
    }

    #endregion

    #region Live Chat on line support

    /// <summary>
    /// Builds the chat address from a fixed prefix and a params value, then appends
    /// Settings.AppVersionString to that value.
    /// </summary>
    protected override void BarButtonLiveChat_ItemClick(object sender, ItemClickEventArgs e)
    {
        var sourceInfo = new System.Text.StringBuilder("https://secure.livechatinc.com/licence/LIVECHAT_LICENSE_ID/v2/open_chat.cgi?groups=0");
        sourceInfo.Append("&params=App%3DTrade%20");
        sourceInfo.Append(Settings.AppVersionString);
        Process.Start(new ProcessStartInfo(sourceInfo.ToString()) { UseShellExecute = true });
    }

    #endregion

    #region Show info

    /// <summary>
    /// Opens the mobile application help page in the default browser.
    /// </summary>
    protected override void BarButtonMobile_ItemClick(object sender, ItemClickEventArgs e)
    {
        Process.Start(new ProcessStartInfo("https://online.vendor.example/trade7/index.html?mobileapplication.htm") { UseShellExecute = true });
    }

    #endregion

    #region Show About window

    /// <summary>
    /// The About window is shown modally.
    /// </summary>
    protected override void BarButtonAbout_ItemClick(object sender, ItemClickEventArgs e)
    {
        new About().ShowDialog();
    }

    #endregion

    #region Online help
    /// <summary>
    /// An empty or whitespace helpId opens the help index; any other id is appended with .htm as
    /// the page to open, so "sales" opens sales.htm.
    /// </summary>
    public override void ShowHelp(string helpId = "")
    {
        if (string.IsNullOrWhiteSpace(helpId))
        {
            Process.Start(new ProcessStartInfo("https://online.vendor.example/trade7/index.html") { UseShellExecute = true });
        }
        else
        {
            Process.Start(new ProcessStartInfo($"https://online.vendor.example/trade7/index.html?{helpId}.htm") { UseShellExecute = true });
        }
    }


    #endregion

    #endregion

    #region Constants

    /// <summary>
    /// A new dictionary is built from the current resources on every read. The keys are subsystem
    /// ids 1 to 5, 7 and 8, with no 6, and the insertion order puts 7 right after 2.
    /// </summary>
    public override Dictionary<short, string> Subsystems => new()
                                                        {
                                                          {1, Common.Resources.Purchases},
                                                          {2, QuataVik.SME.Common.Resources.Sales},
                                                          {7, Common.Resources.PointOfSalePOS},
                                                          {3, QuataVik.SME.Common.Resources.Storage},
                                                          {4, Common.Resources.CashBank},
                                                          {5, QuataVik.SME.Common.Resources.AnalysisCaption},
                                                          {8, QuataVik.SME.Common.Resources.EInvoicing}
                                                        };
    #endregion

    #region Helpers

    /// <summary>
    /// The field is set to null after the base dispose, so NotificationsProcessor returns null
    /// until the next login creates one.
    /// </summary>
    protected override void NotificationsProcessorDispose()
    {
        base.NotificationsProcessorDispose();
        _notificationsProcessor = null;
    }

    /// <summary>
    /// Setting the field to null makes SynchronizationsProcessor return null until an online login
    /// creates a new one.
    /// </summary>
    protected override void SynchronizationsProcessorDispose()
    {
        base.SynchronizationsProcessorDispose();
        _synchronizationsProcessor = null;
    }

    /// <summary>
    /// Setting the field to null makes OfflineSynchronizationsProcessor return null until the next
    /// InnerLogIn.
    /// </summary>
    protected override void OfflineSynchronizationsProcessorDispose()
    {
        base.OfflineSynchronizationsProcessorDispose();
        _offlineSynchronizationsProcessor = null;
    }

    /// <summary>
    /// Saves the login to the local database, then the two tokens and the user PIN. The open
    /// cashier shift's begin date is loaded only when a shift number exists, and the next document
    /// numbers for MTBill, MTReturnFromCustomer and MTBillReturn are fetched, with an offline
    /// refresh when needed.
    /// </summary>
    private void StoreDataInLocalDBAfterLogin()
    {
        Settings.LoginService.StoreToLocalDB();
        // store some additional parameters
        TradeSettings.LocalDBService.Token = ApplicationServiceConfig.Token;
        TradeSettings.LocalDBService.ADB2CToken = ADHelper.ADB2CToken;
        TradeSettings.LocalDBService.PIN = Settings.ParametersService.UserPIN();

        var cashierShiftNumber = CashierShiftHelper.GetOpenCashierShiftNumber();
        if (!String.IsNullOrWhiteSpace(cashierShiftNumber))
            CashierShiftHelper.GetOpenCashierShiftBeginDate(cashierShiftNumber);
        SaleWindowHelper.IsDefaultStorageRetail();
        SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(DocumentTypeSE.MTBill);
        SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(
            DocumentTypeSE.MTReturnFromCustomer);
        SaleWindowHelper.GetNextDocumentNumberAndRefreshOfflineIfNeeded(
            DocumentTypeSE.MTBillReturn);
    }

    /// <summary>
    /// Going online reads both token properties and discards the values; the status change is
    /// always accepted, since the method returns true.
    /// </summary>
    protected override bool OnOnlineStatusChange(bool newOnlineStatus)
    {
        if (newOnlineStatus)
        {
            // get new tokens
            _ = ADHelper.ADB2CToken;
            _ = ApplicationServiceConfig.Token;
        }

        return true;
    }

    /// <summary>
    /// Callback for the information window: opens the contract window and returns true as its
    /// object result.
    /// </summary>
    public object DoWorkForInfoWindowClosing()
    {
        OpenContractWindow();
        return true;
    }

    /// <summary>
    /// Static callback stored in CallBackForCreatePayOrderDelegate; it creates a payment order
    /// document and returns true.
    /// </summary>
    public static object CreatePayOrder()
    {
        UI.Helpers.DocumentHelpers.CreatePaymentOrderDoc();
        return true;
    }

    public override void HistoryItemClick(HistoryItem item)
    {
        base.HistoryItemClick(item);
        try
        {
            // Info items of type 3, the contract warnings from RemainingSupportDaysCount, open the
            // contract window. Type 104 items from the offline send open the error report only
            // when it has errors.
            if (item.Category == HistoryItem.ItemCategory.Info && item.Type == 3)
                base.OpenContractWindow();
            else if (item.Type ==104 &&
                _offlineSynchronizationsProcessor.OfflineDocumentsSendErrorRepViewer.HasErrors)
            {
                _offlineSynchronizationsProcessor.OfflineDocumentsSendErrorRepViewer.Show(false, true);
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }

    /// <summary>
    /// Toast notification activations are routed to CustomNotificationActivator.
    /// </summary>
    protected override Type NotificationActivatorType => typeof(CustomNotificationActivator);

    /// <summary>
    /// Registered as a COM class with a fixed GUID, which toast activation needs. OnActivate runs
    /// MainFunctionsHelper.Activator synchronously on the UI thread through Dispatcher.Invoke.
    /// </summary>
    [ComVisible(true)]
    [Guid("DC19A1A0-35A6-43A5-853E-552FABDBDF7D")]
    public class CustomNotificationActivator : ToastNotificationActivator
    {
        public override void OnActivate(string arguments, Dictionary<string, string> data)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                MainFunctionsHelper.Activator();
            });
        }
    }

    #endregion

    #region Events

    protected override void MainWindow_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.MainWindow_PropertyChanged(sender, e);
        // A CurrentDate change forces exchange rates and current prices to refresh for the new
        // date.
        if (e.PropertyName == nameof(CurrentDate))
        {
            Settings.CoreCacheService.CurrentExchangeRates.Refresh(true, false);
            TradeSettings.TradeCacheService.CurrentPrices.Refresh(true, false);
        }
    }
    #endregion
}
