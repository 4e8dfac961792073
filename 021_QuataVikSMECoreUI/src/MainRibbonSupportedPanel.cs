/*
 * Builds and drives the application's main DevExpress ribbon: the application menu, the
 * quick-access toolbar, the Home, Favorites and Help pages, and the handlers behind their buttons.
 * BuildBarManagerItems creates and registers the bar items, and BuildBarManagerUI then wraps those
 * items in links on menus, toolbars and page groups, so it depends on the items already existing.
 * Clicks arrive through BarManager_ItemClick, which matches the clicked item by reference and
 * calls a static helper that opens a window, starts a process or writes registry keys.
 * SetBarsStates and ConfigureChangeOnlineStatusButton set enablement from the login and offline
 * settings. The favorites methods load a comma-separated list of command numbers from the
 * parameters service into the Favorites page and save it back.
 */
using System.Diagnostics;
using System.Security.Principal;
using System.Text.Json;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Mvvm;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Ribbon;
using Microsoft.Win32;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Navigation;
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.StandartWindow;
using System.IO;
using static QuataVik.SME.Core.UI.ImageService;
using CommonResources = QuataVik.SME.Common.Resources;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Core.UI;

/// <summary>
/// Ribbon panel for the main window that adds its own items and layout by overriding the build and
/// click hooks of RibbonSupportedPanelBase.
/// </summary>
public class MainRibbonSupportedPanel : RibbonSupportedPanelBase
{
    #region bar items

    /// <summary>
    /// The items and links below are assigned in BuildBarManagerItems and BuildBarManagerUI and are
    /// null until those run. The private setters keep other classes from swapping the instances
    /// that BarManager_ItemClick compares by reference.
    /// </summary>
    public ApplicationMenu AppMenu { get; private set; }
    public BarButtonItem LoginBarButtonItem { get; private set; }
    public BarButtonItem LoginOffLineBarButtonItem { get; private set; }
    public BarButtonItem LogoutBarButtonItem { get; private set; }
    public BarButtonItem OptionsWindowBarButtonItem { get; private set; }
    public BarButtonItem ExitBarButtonItem { get; private set; }
    public BarButtonItem ExplorerPanelBarItem { get; private set; }
    public BarButtonItem RecentPanelBarItem { get; private set; }
    public BarButtonItem HomePanelItemBarButtonItem { get; private set; }
    public BarButtonItem DatesBarButtonItem { get; private set; }
    public BarButtonItem CloseWindowsBarButtonItem { get; private set; }
    public BarButtonItem ExplorerPanelBarButtonItem { get; private set; }
    public BarButtonItem HomePanelBarButtonItem { get; private set; }
    public BarButtonItem AboutBarButtonItem { get; private set; }
    public BarButtonItem ChangeOnlineStatusBarButtonItem { get; private set; }
    public BarButtonItem LiveChatBarButtonItem { get; private set; }
    public BarButtonItem WebDownloadBarButtonItem { get; private set; }
    public BarButtonItem BarButtonCheckForUpdate { get; private set; }
    public BarButtonItem UpdateAvailableBarButtonItem { get; private set; }
    /// <summary>
    /// A static item rather than a button; it is configured in BuildBarManagerItems with a small
    /// glyph and far alignment.
    /// </summary>
    public BarStaticItem MobileBarButtonItem { get; private set; }
    public BarButtonItem AddToFavoritesBarButtonItem { get; private set; }
    public BarButtonItem RemoveFromFavoritesBarButtonItem { get; private set; }
    /// <summary>
    /// Stays null unless ConfigHelper.CallsRecordingIsAvailable was true when the items were built;
    /// BuildBarManagerUI links it under the same check.
    /// </summary>
    public BarCheckItem BarButtonRecordUserCalls { get; private set; }
    /// <summary>
    /// Its click opens the user-properties window through ChangePassword_ItemClick, and
    /// SetBarsStates ties its enabled state to LogoutBarButtonItem.
    /// </summary>
    public BarButtonItem _bChangePassword;
    public BarButtonItem _btnCalc;
    private BarButtonItem _btnSpreadSheet;
    private BarButtonItem _btnChangePin;
    private BarButtonItem _btnSpreadSheetOpen;
    private BarButtonItem _barButtonRefreshUICache;
    private BarButtonItem _barButtonTeamViewer;
    private BarButtonItem _barButtonAnyDesk;
    /// <summary>
    /// Created only when the system type is not APraatoHrah and the localization is not English;
    /// otherwise it stays null, which is why ReloadControlCaptions checks it before use.
    /// </summary>
    private BarButtonItem _barButtonTelegram;
    private BarButtonItem _barButtonWebSite;
    private BarButtonItem _barButtonCheckOnlineServices;
    private BarButtonItem _barButtonYouTube;
    /// <summary>
    /// Links are kept so other code can show or hide a single menu entry without changing the
    /// shared bar item, which can also be linked elsewhere.
    /// </summary>
    public BarItemLink ExplorerPanelBarItemLink { get; private set; }
    public BarItemLink RecentPanelBarItemLink { get; private set; }
    public BarItemLink HomePanelItemLink { get; private set; }
    private RibbonPage _ribbonPageHome;
    private RibbonPageGroup _ribbonPageGroupRecords;
    private RibbonPageGroup _ribbonPageGroupDataView;
    private RibbonPageGroup _ribbonPageGroupPrint;
    private RibbonPageGroup _ribbonPageGroupDocument;
    private RibbonPageGroup _ribbonPageGroupDirectory;
    private RibbonPageGroup _ribbonPageDates;
    private RibbonPageGroup _ribbonPageWindows;
    /// <summary>
    /// Holds a single group created in BuildBarManagerUI; every favorites method reads and writes
    /// Groups[0], so that group must stay first.
    /// </summary>
    public RibbonPage RibbonPageFavorites { get; private set; }
    private RibbonPage _ribbonPageHelp;
    private RibbonPageGroup _ribbonPageGroupQuatavikOnline;
    private RibbonPageGroup _ribbonPageGroupRemoteSupport;
    private RibbonPageGroup _ribbonPageGroupHelp;
    /// <summary>
    /// Created in BuildBarManagerUI rather than BuildBarManagerItems, and registered there under
    /// the merging name barButtonRegExcel.
    /// </summary>
    public BarButtonItem RegExcelBarButtonItem { get; private set; }
    public BarButtonItem BarButtonKB { get; private set; }
    /// <summary>
    /// These three links start hidden in the application menu and are exposed so other code can
    /// make them visible.
    /// </summary>
    public BarItemLink LoginOfflineBarItemLink { get; private set; }
    public BarItemLink ChangePinBarItemLink { get; private set; }
    public BarItemLink ChangeOnlineStatusBarItemLink { get; private set; }
    private BarButtonItem _barButtonOpenImport;
    #endregion

    /// <summary>
    /// Reports WithMergingProperties to the base class as this panel's merging type, in line with
    /// the AddWithMergingProperties and MergingProperties.SetName calls used while building the
    /// ribbon.
    /// </summary>
    public override MergingType BarItemMergingType => MergingType.WithMergingProperties;

    /// <summary>
    /// The flag goes to the base class; BuildBarManagerUI reads it back as _allowHomePanel to
    /// decide whether the home-panel links are created at all.
    /// </summary>
    public MainRibbonSupportedPanel(bool allowHomePanel)
        : base(allowHomePanel)
    {
    }

    #region Bar mange block

    /// <summary>
    /// Creates and registers every bar item this panel owns, grouped by the tab they appear on;
    /// nothing is placed on the ribbon here.
    /// </summary>
    protected override void BuildBarManagerItems()
    {
        // Runs first so the base class's items, such as the data-view, print and document buttons
        // that BuildBarManagerUI links later, exist before this panel adds its own.
        base.BuildBarManagerItems();

        #region Ribbon tab File

        // Each AddBarButtonItem call takes a name, a caption, small and large glyphs and an
        // optional key gesture, and returns the item so it can be stored for linking and for the
        // reference checks in BarManager_ItemClick.
        LoginBarButtonItem = AddBarButtonItem("bLogin", CommonResources.Login, GetImage("power_button_on_16.svg"),
            GetImage("power_button_on_32.svg"));
        LoginOffLineBarButtonItem = AddBarButtonItem("bLoginOffLine", CommonResources.LoginOffline,
            GetImage("power_button_on_16.svg"), GetImage("power_button_on_32.svg"));
        LogoutBarButtonItem = AddBarButtonItem("bLogout", CommonResources.Logout, GetImage("power_button_off_16.svg"),
            GetImage("power_button_off_32.svg"));
        _bChangePassword = AddBarButtonItem("bChangePassword", CommonResources.UserProperties, GetImage("user_16.svg"),
            GetImage("user_32.svg"));
        OptionsWindowBarButtonItem = AddBarButtonItem("bOptionsWindow", CommonResources.Options, GetImage("options_16.svg"),
            GetImage("options_32.svg"), new KeyGesture(Key.O, ModifierKeys.Control));
        ExitBarButtonItem = AddBarButtonItem("bExit", CommonResources.ExitWord, GetImage("close_16.svg"),
            GetImage("close_32.svg"), new KeyGesture(Key.F4, ModifierKeys.Alt));

        // These application-menu items share the Ctrl+F11 and F11 gestures with
        // ExplorerPanelBarButtonItem and HomePanelBarButtonItem below. One pair serves the
        // application menu, the other the Home tab and toolbar.
        ExplorerPanelBarItem = AddBarButtonItem("explorerPanelBarItem", CommonResources.Explorer,
            GetImage("pane_expand_16.svg"), GetImage("pane_expand_32.svg"), new KeyGesture(Key.F11, ModifierKeys.Control));
        RecentPanelBarItem = AddBarButtonItem("recentPanelBarItem", CommonResources.History, GetImage("recent_16.svg"),
            GetImage("recent_32.svg"), new KeyGesture(Key.F10, ModifierKeys.Control));
        HomePanelItemBarButtonItem = AddBarButtonItem("homePanelItem", CommonResources.HomePanel, GetImage("home_16.svg"),
            GetImage("home_32.svg"), new KeyGesture(Key.F11));
        #endregion

        #region Ribbon tab Home

        // No fixed images are passed because both glyphs come from the bindings below.
        DatesBarButtonItem = AddBarButtonItem("btnDates", CommonResources.Dates, null, null);
        DatesBarButtonItem.KeyGesture =
            HotKeys.WithModifier.Control_F12;
        // Both glyphs follow CurrentDate on the nearest ancestor Window: ConvertDateToImageSource
        // turns the date into an image, the converter parameter picks the Small or Large variant,
        // and OneWay means the button never writes back to the window.
        DatesBarButtonItem.SetBinding(BarItem.GlyphProperty,
            new Binding("CurrentDate")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Window), 1),
                Converter = new Converters.ConvertDateToImageSource(),
                ConverterParameter = "Small",
                Mode = BindingMode.OneWay
            });
        DatesBarButtonItem.SetBinding(BarItem.LargeGlyphProperty,
            new Binding("CurrentDate")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Window), 1),
                Converter = new Converters.ConvertDateToImageSource(),
                ConverterParameter = "Large",
                Mode = BindingMode.OneWay
            });

        _btnCalc = AddBarButtonItem("btnCalc", CommonResources.Calculator, GetImage("Calculator_16.svg"),
            GetImage("Calculator_32.svg"));
        _btnCalc.KeyGesture = HotKeys.WithModifier.Control_F9;

        CloseWindowsBarButtonItem = AddBarButtonItem("btnCloseWindows", CommonResources.RibbonCloseAllWnds,
            GetImage("close_all_windows_16.svg"), GetImage("close_all_windows_32.svg"),
            new KeyGesture(Key.F4, ModifierKeys.Shift));

        ExplorerPanelBarButtonItem = AddBarButtonItem("btnExplorerPanel", CommonResources.Explorer,
            GetImage("pane_expand_16.svg"), GetImage("pane_expand_32.svg"), new KeyGesture(Key.F11, ModifierKeys.Control));
        HomePanelBarButtonItem = AddBarButtonItem("btnHomePanel", CommonResources.HomePanel, GetImage("home_16.svg"),
            GetImage("home_32.svg"), new KeyGesture(Key.F11));

        _btnSpreadSheet = AddBarButtonItem("btnSpreadSheet", CommonResources.NewSpreadSheet, GetImage("spreadsheet_16.svg"),
            GetImage("spreadsheet_32.svg"));
        // Starts with an empty caption; ConfigureChangeOnlineStatusButton later sets the close or
        // restore cloud-connection text depending on Settings.IsOffline.
        ChangeOnlineStatusBarButtonItem = AddBarButtonItem("btnChangeOnlineStatus", "",
            GetImage("network_cloud_16.svg"), GetImage("network_cloud_32.svg"));
        _btnChangePin = AddBarButtonItem("btnChangePin", CommonResources.ChangePinCode, GetImage("key_16.svg"),
            GetImage("key_32.svg"));
        _btnSpreadSheetOpen = AddBarButtonItem("btnSpreadSheetOpen", CommonResources.OpenSpreadSheet,
            GetImage("open_16.svg"), GetImage("open_32.svg"));

        // Placed in the Directories group; its click reloads the UI cache through RefreshUICache,
        // and SetBarsStates enables it only while logged in.
        _barButtonRefreshUICache = AddBarButtonItem("barButtonRefreshUICache", CommonResources.Refresh,
            GetImage("refresh_all_16.svg"), GetImage("refresh_all_32.svg"));

        #endregion

        #region Ribbon tab Help

        // The caption is empty and ReloadControlCaptions never sets one, so the button shows only
        // its information glyph.
        AboutBarButtonItem = AddBarButtonItem("barButtonAbout", "", GetImage("information_16.svg"),
            GetImage("information_32.svg"));
        BarButtonKB = AddBarButtonItem("barButtonKB", CommonResources.KnowledgeBase, GetImage("books_stack_16.svg"),
            GetImage("books_stack_32.svg"));

        _barButtonTeamViewer = AddBarButtonItem("barButtonTeamViewer", "TeamViewer", GetImage("TeamViewer_16.svg"),
            GetImage("TeamViewer_32.svg"));
        _barButtonAnyDesk = AddBarButtonItem("barButtonAnyDesk", "AnyDesk", GetImage("AnyDesk_16.svg"),
            GetImage("AnyDesk_32.svg"));
        // The messaging button is offered only outside the APraatoHrah system type and the English
        // localization; BuildBarManagerUI repeats this exact condition before linking it.
        if (Settings.SystemType != SystemTypes.APraatoHrah && Settings.Localization != Localizations.English)
        {
            _barButtonTelegram = AddBarButtonItem("barButtonTelegram", "Telegram", GetImage("Telegram_16.svg"),
                GetImage("Telegram_32.svg"));
        }

        // The caption depends on Settings.Localization: Armenia gets the QuataVik text and every
        // other localization gets the MibeNor text. ReloadControlCaptions repeats the same choice.
        LiveChatBarButtonItem = AddBarButtonItem("barButtonLiveChat",
            Settings.Localization == Localizations.Armenia
                ? CommonResources.QuataVikLiveChat
                : CommonResources.MibeNorLiveChat, GetImage("Chat_16.svg"), GetImage("Chat_32.svg"));
        WebDownloadBarButtonItem = AddBarButtonItem("barButtonWebDownload", CommonResources.TempSmall,
            GetImage("download_16.svg"), GetImage("download_32.svg"));
        _barButtonWebSite = AddBarButtonItem("barButtonWebSite",
            Settings.Localization == Localizations.Armenia
                ? CommonResources.QuataVikHomePage
                : CommonResources.MibeNorHomePage, GetImage("AS_Logo_32.svg"), GetImage("AS_Logo_32.svg"));

        BarButtonCheckForUpdate = AddBarButtonItem("barButtonCheckForUpdate", CommonResources.CheckForUpdates,
            GetImage("update_16.svg"), GetImage("update_32.svg"));

        _barButtonCheckOnlineServices = AddBarButtonItem("barButtonCheckOnlineServices", CommonResources.CheckOnlineServices,
            GetImage("acs_check_16.svg"), GetImage("acs_check_32.svg"));
        UpdateAvailableBarButtonItem = AddBarButtonItem("barButtonUpdateAvailable", CommonResources.UpdateAvailable,
            GetImage("software_update_available_16.svg"), GetImage("software_update_available_32.svg"));
        // A static item, not a button. Both glyph arguments use the small image, GlyphSize is
        // forced to Small, and Far alignment pushes the item to the far end of its bar.
        MobileBarButtonItem = AddBarStaticItem("barButtonMobile", CommonResources.MobileVersion,
            GetImage("smartphone_16.svg"), GetImage("smartphone_16.svg"));
        MobileBarButtonItem.GlyphSize = GlyphSize.Small;
        MobileBarButtonItem.Alignment = BarItemAlignment.Far;
        _barButtonYouTube = AddBarButtonItem("barButtonYouTube", CommonResources.YouTube, GetImage("Youtube_16.svg"),
            GetImage("Youtube_32.svg"));

        #endregion

        #region Others

        // Only the remove button is dispatched in BarManager_ItemClick; AddToFavorites_ItemClick
        // is public and takes its item and command from the caller.
        AddToFavoritesBarButtonItem = AddBarButtonItem("btnAddToFavorites", CommonResources.AddToFavorites,
            GetImage("favorite_16.svg"), GetImage("favorite_32.svg"));
        RemoveFromFavoritesBarButtonItem = AddBarButtonItem("btnRemoveFromFavorites", CommonResources.RemoveFromFavorites,
            GetImage("favorite_delete_16.svg"), GetImage("favorite_delete_32.svg"));

        // The caption is built from the CaptionWithHotKey format, filled with "Record calls" and
        // the display string of Alt+Shift+C, and the same gesture is attached to the check item.
        if (ConfigHelper.CallsRecordingIsAvailable)
        {
            BarButtonRecordUserCalls = AddBarCheckItem("barButtonRecordUserCalls",
                string.Format(global::QuataVik.SME.Common.Resources.CaptionWithHotKey, "Record calls",
                    HotKeys.WithModifier.Alt_Shift_C.DisplayString), GetImage("test_16.svg"), GetImage("test_32.svg"),
                HotKeys.WithModifier.Alt_Shift_C);
        }
        #endregion
    }

    /// <summary>
    /// Assembles the ribbon from the items created earlier: the application menu, the quick-access
    /// toolbar, then the Home, Favorites and Help pages in tab order.
    /// </summary>
    protected override void BuildBarManagerUI()
    {
        // Base setup runs before the RibbonControl is created. Everything below dereferences items
        // built in BuildBarManagerItems, so calling this before that method would throw
        // NullReferenceException.
        base.BuildBarManagerUI();

        // Office 2010 style, with user customization off, the simplified layout allowed, and the
        // control kept out of the keyboard tab order.
        RibbonControl = new RibbonControl
        {
            RibbonStyle = RibbonStyle.Office2010,
            UseLayoutRounding = true,
            AllowCustomization = false,
            AllowSimplifiedRibbon = true,
            IsTabStop = false,
            AllowDrop = true
        };
        DockPanel.SetDock(RibbonControl, Dock.Top);
        AppMenu = new ApplicationMenu();
        RibbonControl.ApplicationMenu = AppMenu;
        // The application button shows only the hamburger icon, with no text.
        RibbonControl.ApplicationButtonText = "";
        RibbonControl.ApplicationButtonSmallIcon = GetImage("hamburger_horizontal_16.svg");

        AppMenu.RightPaneWidth = 200;

        #region ApplicationMenu

        // Menu entries are added in display order, with the offline-login, PIN-change and
        // online-status links inserted but hidden until other code shows them.
        AppMenu.ItemLinks.Add(LoginBarButtonItem.CreateLink());
        LoginOfflineBarItemLink = LoginOffLineBarButtonItem.CreateLink();
        LoginOfflineBarItemLink.IsVisible = false;
        AppMenu.ItemLinks.Add(LoginOfflineBarItemLink);
        AppMenu.ItemLinks.Add(LogoutBarButtonItem.CreateLink());
        AppMenu.ItemLinks.Add(_bChangePassword.CreateLink());
        ChangePinBarItemLink = _btnChangePin.CreateLink();
        ChangePinBarItemLink.IsVisible = false;
        AppMenu.ItemLinks.Add(ChangePinBarItemLink);
        // MergeOrder 0 and MergeType Add control where this options link goes, and how it is
        // treated, when another bar is merged into this menu.
        BarItemLink link = OptionsWindowBarButtonItem.CreateLink();
        link.MergeOrder = 0;
        link.MergeType = BarItemMergeType.Add;
        AppMenu.ItemLinks.Add(link);

        ExplorerPanelBarItemLink = ExplorerPanelBarItem.CreateLink();
        AppMenu.ItemLinks.Add(ExplorerPanelBarItemLink);
        RecentPanelBarItemLink = RecentPanelBarItem.CreateLink();
        AppMenu.ItemLinks.Add(RecentPanelBarItemLink);
        // Home-panel entries exist only when the panel was built with allowHomePanel true;
        // otherwise HomePanelItemLink stays null.
        if (_allowHomePanel)
        {
            HomePanelItemLink = HomePanelItemBarButtonItem.CreateLink();
            AppMenu.ItemLinks.Add(HomePanelItemLink);
        }

        ChangeOnlineStatusBarItemLink = ChangeOnlineStatusBarButtonItem.CreateLink();
        ChangeOnlineStatusBarItemLink.IsVisible = false;
        AppMenu.ItemLinks.Add(ChangeOnlineStatusBarItemLink);
        AppMenu.ItemLinks.Add(new BarItemLinkSeparator());
        // The link variable is reused, but each CreateLink call returns a new link object, so
        // reassigning it leaves links already added unchanged.
        link = _btnSpreadSheet.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        link.VerticalAlignment = VerticalAlignment.Center;
        AppMenu.ItemLinks.Add(link);
        link = _btnSpreadSheetOpen.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        link.VerticalAlignment = VerticalAlignment.Center;
        AppMenu.ItemLinks.Add(link);
        AppMenu.ItemLinks.Add(new BarItemLinkSeparator());

        AppMenu.ItemLinks.Add(ExitBarButtonItem.CreateLink());
        #endregion

        #region RibbonToolbar items

        // These are the quick-access toolbar entries, and ConvertForToolbar supplies
        // toolbar-specific icons. SetBarsStates later enables or disables every link in this
        // collection by login state.
        RibbonControl.ToolbarItemLinks.Add(
            CloseWindowsBarButtonItem.ConvertForToolbar("t_close_all_windows_16.svg", true));
        RibbonControl.ToolbarItemLinks.Add(
            ExplorerPanelBarButtonItem.ConvertForToolbar("t_pane_expand_16.svg", true));
        if (_allowHomePanel)
        {
            RibbonControl.ToolbarItemLinks.Add(HomePanelBarButtonItem.ConvertForToolbar("t_home_16.svg", true));
        }
        #endregion

        // All pages go into one default category, so Home, Favorites and Help appear in the order
        // they are added.
        RibbonDefaultPageCategory = new RibbonDefaultPageCategory();
        RibbonControl.Categories.Add(RibbonDefaultPageCategory);

        #region Ribbon tab Home

        _ribbonPageHome = new RibbonPage { Name = "RibbonPageHome" };
        // The cast throws InvalidCastException if this resource entry is not a DataTemplate.
        _ribbonPageHome.CaptionTemplate = (DataTemplate)Settings.GenericResources["RibbonPageHeaderTemplate"];
        RibbonDefaultPageCategory.Pages.Add(_ribbonPageHome);
        _ribbonPageHome.Caption = CommonResources.Home;
        // MergeOrder 0 fixes Home's position when pages from another ribbon are merged in.
        _ribbonPageHome.MergeOrder = 0;

        #region _ribbonPageGroupRecords

        _ribbonPageGroupRecords = new RibbonPageGroup
            { Caption = CommonResources.Records, AllowCollapse = false, Glyph = GetImage("add_small_32.svg") };
        // This group gets its name through MergingProperties.SetName, while the other Home groups
        // only set Name.
        MergingProperties.SetName(_ribbonPageGroupRecords, "RibbonPageGroupRecords");

        // Add is the large button, and edit, delete and copy sit beside it as small buttons with
        // text.
        link = DataViewAddBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        _ribbonPageGroupRecords.ItemLinks.Add(link);

        link = DataViewEditBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupRecords.ItemLinks.Add(link);

        link = DataViewDeleteBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupRecords.ItemLinks.Add(link);

        link = DataViewCreateCopyBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupRecords.ItemLinks.Add(link);

        _ribbonPageHome.Groups.Add(_ribbonPageGroupRecords);

        #endregion

        #region _ribbonPageGroupDataView

        _ribbonPageGroupDataView = new RibbonPageGroup
            { Caption = CommonResources.DataView, AllowCollapse = false, Glyph = GetImage("table_16.svg") };
        _ribbonPageGroupDataView.Name = "RibbonPageGroupDataView";

        link = ShowDataViewDialogBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        _ribbonPageGroupDataView.ItemLinks.Add(link);

        link = RefreshDataViewBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupDataView.ItemLinks.Add(link);

        link = _bExportToExcel.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupDataView.ItemLinks.Add(link);

        link = _cmdGroupPanel.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupDataView.ItemLinks.Add(link);

        _ribbonPageGroupDataView.ItemLinks.Add(new BarItemLinkSeparator());

        // The link is added before its style is set; because the same object is changed
        // afterwards, Find still shows as a large button.
        link = _cmdFind.CreateLink();

        _ribbonPageGroupDataView.ItemLinks.Add(link);
        link.RibbonStyle = RibbonItemStyles.Large;
        link = _cmdAutoFilter.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupDataView.ItemLinks.Add(link);

        link = _btnFilterSelected.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupDataView.ItemLinks.Add(link);

        link = _cmdClearSort.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupDataView.ItemLinks.Add(link);
        _ribbonPageHome.Groups.Add(_ribbonPageGroupDataView);

        #endregion

        #region _ribbonPageGroupPrint

        _ribbonPageGroupPrint = new RibbonPageGroup
            { Caption = CommonResources.Print, AllowCollapse = false, Glyph = GetImage("print_16.svg") };
        _ribbonPageGroupPrint.Name = "RibbonPageGroupPrint";

        link = _bPrintPreview.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        _ribbonPageGroupPrint.ItemLinks.Add(link);

        link = _bPrint.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupPrint.ItemLinks.Add(link);

        link = PrintOptionsBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupPrint.ItemLinks.Add(link);

        _ribbonPageHome.Groups.Add(_ribbonPageGroupPrint);

        #endregion

        #region _ribbonPageGroupDocument

        _ribbonPageGroupDocument = new RibbonPageGroup
            { Caption = CommonResources.Documents, AllowCollapse = false, Glyph = GetImage("doc_preview_16.svg") };
        _ribbonPageGroupDocument.Name = "RibbonPageGroupDocument";

        // MergeType Replace sets how this link is treated when another bar is merged in, unlike
        // the default merge type used by its neighbours.
        link = ShowTransactionsCheckItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        link.MergeType = BarItemMergeType.Replace;
        _ribbonPageGroupDocument.ItemLinks.Add(link);

        link = DataViewDocumentBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupDocument.ItemLinks.Add(link);

        link = ExportDocumentExcelBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupDocument.ItemLinks.Add(link);

        link = DocumentHistoryBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.SmallWithText;
        _ribbonPageGroupDocument.ItemLinks.Add(link);

        _ribbonPageHome.Groups.Add(_ribbonPageGroupDocument);

        #endregion

        #region _ribbonPageGroupDirectory

        _ribbonPageGroupDirectory = new RibbonPageGroup
            { Caption = CommonResources.Directories, AllowCollapse = false, Glyph = GetImage("doc_preview_16.svg") };
        _ribbonPageGroupDirectory.Name = "RibbonPageGroupDirectory";

        link = _barButtonRefreshUICache.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        _ribbonPageGroupDirectory.ItemLinks.Add(link);
        _ribbonPageHome.Groups.Add(_ribbonPageGroupDirectory);

        #endregion

        #region _ribbonPageDates

        // Despite the field name, this group is captioned Tools and holds the date button and the
        // calculator.
        _ribbonPageDates = new RibbonPageGroup { Caption = CommonResources.Tools, AllowCollapse = false };
        _ribbonPageDates.Name = "RibbonPageDates";

        link = DatesBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        link.VerticalAlignment = VerticalAlignment.Center;
        _ribbonPageDates.ItemLinks.Add(link);
        link = _btnCalc.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        link.VerticalAlignment = VerticalAlignment.Center;
        _ribbonPageDates.ItemLinks.Add(link);
        _ribbonPageHome.Groups.Add(_ribbonPageDates);

        #endregion

        #region _ribbonPageWindows

        _ribbonPageWindows = new RibbonPageGroup { Caption = CommonResources.RibbonPageWindows, AllowCollapse = false };
        _ribbonPageWindows.Name = "RibbonPageWindows";

        link = CloseWindowsBarButtonItem.CreateLink();
        link.RibbonStyle = RibbonItemStyles.Large;
        link.VerticalAlignment = VerticalAlignment.Center;
        _ribbonPageWindows.ItemLinks.Add(link);
        _ribbonPageHome.Groups.Add(_ribbonPageWindows);

        #endregion

        #region RibbonPageFavorites

        // The Favorites page starts with one empty, non-collapsible group. LoadFavoriteRibbon and
        // AddCommandToFavorites fill it, and SaveFavoritesRibbon empties it after saving.
        RibbonPageFavorites = new RibbonPage { Name = nameof(RibbonPageFavorites) };
        RibbonPageFavorites.CaptionTemplate = (DataTemplate)Settings.GenericResources["RibbonFavoritePageHeaderTemplate"];
        RibbonPageFavorites.AllowDrop = true;
        RibbonPageFavorites.Caption = CommonResources.RibbonPageFavorites;
        RibbonPageFavorites.Groups.Add(new RibbonPageGroup { AllowCollapse = false });
        RibbonDefaultPageCategory.Pages.Add(RibbonPageFavorites);

        #endregion

        #endregion

        #region Ribbon tab Help

        _ribbonPageHelp = new RibbonPage { Name = "RibbonPageHelp" };
        _ribbonPageHelp.Caption = CommonResources.Help;
        _ribbonPageHelp.CaptionTemplate = (DataTemplate)Settings.GenericResources["RibbonPageHeaderTemplate"];
        RibbonDefaultPageCategory.Pages.Add(_ribbonPageHelp);
        #region _ribbonPageGroupQuatavikOnline

        // The group caption uses the same Armenia-or-other localization choice as the live-chat
        // and website buttons.
        var bgroup = new RibbonPageGroup
        {
            Caption = Settings.Localization == Localizations.Armenia
                ? CommonResources.QuatavikOnline
                : CommonResources.MibeNorOnline,
            AllowCollapse = false
        };

        _ribbonPageGroupQuatavikOnline = bgroup;
        _ribbonPageGroupQuatavikOnline.Name = "RibbonPageGroupQuatavikOnline";
        _ribbonPageGroupQuatavikOnline.ItemLinks.Add(BarButtonKB.CreateLink());
        _ribbonPageGroupQuatavikOnline.ItemLinks.Add(WebDownloadBarButtonItem.CreateLink());
        _ribbonPageGroupQuatavikOnline.ItemLinks.Add(_barButtonWebSite.CreateLink());
        _ribbonPageGroupQuatavikOnline.ItemLinks.Add(_barButtonYouTube.CreateLink());
        _ribbonPageGroupQuatavikOnline.ItemLinks.Add(BarButtonCheckForUpdate.CreateLink());
        _ribbonPageGroupQuatavikOnline.ItemLinks.Add(_barButtonCheckOnlineServices.CreateLink());

        _ribbonPageHelp.Groups.Add(_ribbonPageGroupQuatavikOnline);

        #endregion

        #region _ribbonPageGroupRemoteSupport

        bgroup = new RibbonPageGroup { Caption = CommonResources.RemoteSupport, AllowCollapse = false };
        _ribbonPageGroupRemoteSupport = bgroup;
        _ribbonPageGroupRemoteSupport.Name = "RibbonPageGroupRemoteSupport";
        _ribbonPageGroupRemoteSupport.ItemLinks.Add(_barButtonTeamViewer.CreateLink());
        _ribbonPageGroupRemoteSupport.ItemLinks.Add(_barButtonAnyDesk.CreateLink());
        // This is the same condition as in BuildBarManagerItems; without it, CreateLink would be
        // called on a null _barButtonTelegram.
        if (Settings.SystemType != SystemTypes.APraatoHrah && Settings.Localization != Localizations.English)
        {
            _ribbonPageGroupRemoteSupport.ItemLinks.Add(_barButtonTelegram.CreateLink());
        }
        _ribbonPageHelp.Groups.Add(_ribbonPageGroupRemoteSupport);

        #endregion

        #region _ribbonPageGroupHelp

        _ribbonPageGroupHelp = new RibbonPageGroup { Caption = CommonResources.Help, AllowCollapse = false };
        _ribbonPageGroupHelp.ItemLinks.Add(HelpBarButtonItem.CreateLink());
        _ribbonPageGroupHelp.ItemLinks.Add(AboutBarButtonItem.CreateLink());
        // Built directly rather than through AddBarButtonItem, then registered under a merging
        // name and inserted at index 0, ahead of Help and About.
        RegExcelBarButtonItem = new BarButtonItem
        {
            Content = CommonResources.RegisterExcelAddin,
            Glyph = GetImage("excelAddin_16.svg"),
            LargeGlyph = GetImage("excelAddin_32.svg")
        };
        BarManager.Items.AddWithMergingProperties(RegExcelBarButtonItem, "barButtonRegExcel");
        _ribbonPageGroupHelp.ItemLinks.Insert(0, RegExcelBarButtonItem.CreateLink());

        // Inserted at index 1, so the group reads register add-in, import files, Help, About and,
        // when available, record calls.
        _barButtonOpenImport = new BarButtonItem
        {
            Content = CommonResources.ImportFiles,
            Glyph = GetImage("folder_excel_16.svg"),
            LargeGlyph = GetImage("folder_excel_32.svg")
        };
        BarManager.Items.AddWithMergingProperties(_barButtonOpenImport, "barButtonOpenImport");
        _ribbonPageGroupHelp.ItemLinks.Insert(1, _barButtonOpenImport.CreateLink());
        if (ConfigHelper.CallsRecordingIsAvailable)
            _ribbonPageGroupHelp.ItemLinks.Add(BarButtonRecordUserCalls.CreateLink());
        _ribbonPageHelp.Groups.Add(_ribbonPageGroupHelp);

        #endregion

        #endregion
    }
    #endregion
    /// <summary>
    /// Dispatches by reference equality on the clicked BarButtonItem. Items not listed here, and
    /// items that are not BarButtonItem, do nothing in this override.
    /// </summary>
    protected override void BarManager_ItemClick(object sender, ItemClickEventArgs e)
    {
        if (e.Item is BarButtonItem button)
        {
            if (button == _bChangePassword) ChangePassword_ItemClick();
            else if (button == _btnChangePin) ButtonChangePin_ItemClick();
            else if (button == _barButtonRefreshUICache) RefreshUICache();
            else if (button == _barButtonCheckOnlineServices) BarButtonCheckOnlineServices_ItemClick();
            else if (button == RemoveFromFavoritesBarButtonItem) RemoveFromFavorites_ItemClick();
            else if (button == _btnCalc) ShowWindowsCalculator();
            else if (button == _btnSpreadSheet) NewSpreadSheet();
            else if (button == _btnSpreadSheetOpen) AsSpreadSheet.OpenFile();
            else if (button == _barButtonYouTube) BarButtonYouTube_ItemClick();
            else if (button == _barButtonWebSite) BarButtonWebSite_ItemClick();
            else if (button == _barButtonTeamViewer) BarButtonTeamViewer_ItemClick();
            else if (button == _barButtonAnyDesk) BarButtonAnyDesk_ItemClick();
            else if (button == _barButtonTelegram) BarButtonTelegram_ItemClick();
            else if (button == _barButtonOpenImport)
                BarButtonOpenImport_ItemClick();
        }
    }

    /// <summary>
    /// Opens the Import folder under the application base directory in the file explorer. The
    /// folder is not created here, and a missing folder raises ASException with the path in the
    /// message.
    /// </summary>
    private static void BarButtonOpenImport_ItemClick()
    {
        var importDirectoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Import");
        if(!Directory.Exists(importDirectoryPath))
        {
            throw new ASException(string.Format(CommonResources.IncorrectDirectoryPath, importDirectoryPath));
        }

        var psi = new ProcessStartInfo("explorer.exe", importDirectoryPath) { UseShellExecute = true };
        Process.Start(psi);
    }

    /// <summary>
    /// Registers an Excel VSTO add-in for the machine and for the current user. The checks run in
    /// order: administrator role, the add-in file, its ".manifest" beside it, and a ".vsto" with
    /// the same base name in the AddIn folder under the base directory; the first failure throws
    /// ASException. For an addInPath ending in Foo.dll, addInName is Foo, the manifest is
    /// Foo.dll.manifest and the deployment file is AddIn\Foo.vsto.
    /// </summary>
    public static void BarButtonRegExcel_ItemClick(string addInPath)
    {
        // Administrator rights are checked first because the following steps create keys under
        // HKEY_LOCAL_MACHINE.
        var principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
        if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
        {
            throw new ASException(CommonResources.RunPrilaLoristrator);
        }

        if (!File.Exists(addInPath))
        {
            throw new ASException(string.Format(CommonResources.FileDoesNotExist, addInPath));
        }

        var addInName = Path.GetFileNameWithoutExtension(addInPath);
        var manifestFile = addInPath + ".manifest";
        if (!File.Exists(manifestFile))
        {
            throw new ASException(string.Format(CommonResources.FileDoesNotExist, manifestFile));
        }

        var vstoFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddIn", addInName + ".vsto");
        if (!File.Exists(vstoFile))
        {
            throw new ASException(string.Format(CommonResources.FileDoesNotExist, vstoFile));
        }

        // CreateSubKey opens the key if it already exists, so running this again overwrites the
        // four values instead of failing.
        using (var localAddInKey = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Office\Excel\Addins\" + addInName))
        {
            if (localAddInKey == null)
            {
                throw new ASException(CommonResources.ErrorCreatingRegKeyInLocalMachine);
            }
            localAddInKey.SetValue("Description", addInName, RegistryValueKind.String);
            localAddInKey.SetValue("FriendlyName", addInName, RegistryValueKind.String);
            // LoadBehavior 3 is the Office value for an add-in that is loaded and loads at
            // startup. The "|vstolocal" suffix makes the VSTO runtime load the add-in from the
            // file's own location rather than from the ClickOnce cache.
            localAddInKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
            localAddInKey.SetValue("Manifest", vstoFile + "|vstolocal", RegistryValueKind.String);
        }

        // The same four values are written under HKEY_CURRENT_USER. If this step throws, the keys
        // already written under HKEY_LOCAL_MACHINE remain.
        using (var currentUserAddInKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\Excel\Addins\" + addInName))
        {
            if (currentUserAddInKey == null)
            {
                throw new ASException(CommonResources.ErrorCreatingRegKeyInCurrentUser);
            }
            currentUserAddInKey.SetValue("Description", addInName, RegistryValueKind.String);
            currentUserAddInKey.SetValue("FriendlyName", addInName, RegistryValueKind.String);
            currentUserAddInKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
            currentUserAddInKey.SetValue("Manifest", vstoFile + "|vstolocal", RegistryValueKind.String);
        }

        // On a 64-bit OS the values are repeated under Wow6432Node, the registry view that 32-bit
        // Office reads, in both hives.
        if (Environment.Is64BitOperatingSystem)
        {
            using (var local64AddInKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\Excel\Addins\" + addInName))
            {
                if (local64AddInKey == null)
                {
                    throw new ASException(CommonResources.ErrorCreatingRegKeyInLocalMachine);
                }
                local64AddInKey.SetValue("Description", addInName, RegistryValueKind.String);
                local64AddInKey.SetValue("FriendlyName", addInName, RegistryValueKind.String);
                local64AddInKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                local64AddInKey.SetValue("Manifest", vstoFile + "|vstolocal", RegistryValueKind.String);
            }

            using (var currentUser64AddInKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\Excel\Addins\" + addInName))
            {
                if (currentUser64AddInKey == null)
                {
                    throw new ASException(CommonResources.ErrorCreatingRegKeyInCurrentUser);
                }
                currentUser64AddInKey.SetValue("Description", addInName, RegistryValueKind.String);
                currentUser64AddInKey.SetValue("FriendlyName", addInName, RegistryValueKind.String);
                currentUser64AddInKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                currentUser64AddInKey.SetValue("Manifest", vstoFile + "|vstolocal", RegistryValueKind.String);
            }
        }

        // Success is reported only after every key has been written; any earlier failure leaves
        // through an exception instead.
        MessageBox.Show(CommonResources.OperationSucceeded, Settings.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
    }

    private static void BarButtonTelegram_ItemClick()
    {
        // UseShellExecute defaults to false on .NET Core and later, and it must be true for
        // Process.Start to hand an address to the shell's default handler.
        var psi = new ProcessStartInfo("https://t.me/+ExampleSupportChat") { UseShellExecute = true };
        Process.Start(psi);
    }

    private static void BarButtonAnyDesk_ItemClick()
    {
        // Prefers a copy of the remote-support tool in the application directory. If it is absent,
        // the shell is given a download address instead.
        var executablePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AnyDesk.exe");
        if (!File.Exists(executablePath))
        {
            executablePath = "https://download.anydesk.com/AnyDesk.exe";
        }
        var psi = new ProcessStartInfo(executablePath) { UseShellExecute = true };
        Process.Start(psi);
    }

    private static void BarButtonTeamViewer_ItemClick()
    {
        // Same fallback as the other remote-support button: a local executable in the base
        // directory if present, otherwise a download address passed to the shell.
        var executablePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ASRemoteSupport.exe");
        if (!File.Exists(executablePath))
        {
            executablePath = "https://download.vendor.example/TechSupport/RemoteSupport.exe";
        }
        var psi = new ProcessStartInfo(executablePath) { UseShellExecute = true };
        Process.Start(psi);
    }

    private static void BarButtonWebSite_ItemClick()
    {
        var psi = new ProcessStartInfo("http://www.vendor.example") { UseShellExecute = true };
        Process.Start(psi);
    }

    private static void BarButtonYouTube_ItemClick()
    {
        // The Hrahatvak system type gets a playlist address, and every other system type gets the
        // channel address.
        var psi = new ProcessStartInfo(Settings.SystemType == SystemTypes.Hrahatvak
                ? "https://www.youtube.com/playlist?list=PLexamplePlaylist"
                : "http://www.youtube.com/ExampleVendor")
            { UseShellExecute = true };
        Process.Start(psi);
    }
    #region Ribbon APP Menu

    private static void NewSpreadSheet()
    {
        // Opens a new, empty spreadsheet window.
        var f = new AsSpreadSheet();
        f.Show(true);
    }

    private static void ShowWindowsCalculator()
    {
        // Starts Calc.exe by bare file name and returns without waiting for it to exit.
        var calcProcess = new Process
        {
            StartInfo = { FileName = "Calc.exe" }
        };
        calcProcess.Start();
    }
    #endregion

    #region AddToFavorites

    /// <summary>
    /// Looks up the bar item registered under the command's name and adds a new link to it in the
    /// Favorites group. If no item has that name, the call returns without adding anything.
    /// </summary>
    public void AddToFavorites_ItemClick(BarButtonItem itm, NavigationCommand ti, UserAccessManagerBase userAccessManager)
    {
        var barItem = MainFunctionsHelper.FindBarItemByName(BarManager, userAccessManager.GetCommandName(ti.Command));
        if (barItem == null)
        {
            return;
        }

        var favoriteItem = barItem.CreateLink();
        favoriteItem.RibbonStyle = RibbonItemStyles.Default;
        RibbonPageFavorites.Groups[0].ItemLinks.Add(favoriteItem);
    }
    /// <summary>
    /// The link to remove is read from the remove button's Tag, which is expected to hold a
    /// BarItemLink. A null Tag makes the click a no-op, and any other type throws
    /// InvalidCastException.
    /// </summary>
    private void RemoveFromFavorites_ItemClick()
    {
        if (RemoveFromFavoritesBarButtonItem.Tag != null)
        {
            RibbonPageFavorites.Groups[0].ItemLinks.Remove((BarItemLink)RemoveFromFavoritesBarButtonItem.Tag);
        }
    }
    #endregion

    private static void BarButtonCheckOnlineServices_ItemClick()
    {
        // Shows the online-services check window modally; the click handler blocks until it
        // closes.
        var w = new CheckOnlineServicesWindow();
        w.ShowDialog();
    }
    private static void RefreshUICache()
    {
        // Shows CacheLoadingWindow modally, passing true to its constructor, and blocks until it
        // closes.
        var f = new CacheLoadingWindow(true);
        f.ShowDialog();
    }

    #region changePass
    private static void ChangePassword_ItemClick()
    {
        var f = new CloudUserPropertiesWindow();
        f.Invoke();
    }
    #endregion

    #region Код для осуществления смены пин-кода

    /// <summary>
    /// PIN changes are handled only online. While Settings.IsOffline is true the click does
    /// nothing, which matches ConfigureChangeOnlineStatusButton disabling the button in that mode.
    /// </summary>
    private static void ButtonChangePin_ItemClick()
    {
        if (!Settings.IsOffline)
        {
            var f = new PinChangeWindow();
            f.ShowDialog();
        }
    }
    #endregion

    /// <summary>
    /// Reassigns the captions from CommonResources so the ribbon picks up a changed language
    /// without being rebuilt. It needs BuildBarManagerUI to have run, because the page and group
    /// fields are null before then. Captions that depend on localization or system type are
    /// recomputed with the same checks used at build time.
    /// </summary>
    public void ReloadControlCaptions()
    {
        _ribbonPageHome.Caption = CommonResources.Home;
        _ribbonPageGroupRecords.Caption = CommonResources.Records;
        _ribbonPageGroupDataView.Caption = CommonResources.DataView;
        _ribbonPageGroupDocument.Caption = CommonResources.Documents;
        _ribbonPageDates.Caption = CommonResources.Tools;
        _ribbonPageWindows.Caption = CommonResources.RibbonPageWindows;
        _ribbonPageGroupPrint.Caption = CommonResources.Print;
        RibbonPageFavorites.Caption = CommonResources.RibbonPageFavorites;

        //Ribbon Page Help
        _ribbonPageHelp.Caption = CommonResources.Help;
        _ribbonPageGroupQuatavikOnline.Caption = Settings.Localization == Localizations.Armenia
            ? CommonResources.QuatavikOnline
            : CommonResources.MibeNorOnline;
        _ribbonPageGroupRemoteSupport.Caption = CommonResources.RemoteSupport;
        _ribbonPageGroupHelp.Caption = CommonResources.Help;

        //AppMenu
        _ribbonPageGroupDirectory.Caption = CommonResources.Directories;
        LoginBarButtonItem.Content = CommonResources.Login;
        LoginOffLineBarButtonItem.Content = CommonResources.LoginOffline;
        LogoutBarButtonItem.Content = CommonResources.Logout;
        _bChangePassword.Content = CommonResources.UserProperties;
        OptionsWindowBarButtonItem.Content = CommonResources.Options;
        ExitBarButtonItem.Content = CommonResources.ExitWord;
        ExplorerPanelBarItem.Content = CommonResources.Explorer;
        RecentPanelBarItem.Content = CommonResources.History;
        HomePanelItemBarButtonItem.Content = CommonResources.HomePanel;

        _btnCalc.Content = CommonResources.Calculator;
        DatesBarButtonItem.Content =  CommonResources.Dates;
        CloseWindowsBarButtonItem.Content = CommonResources.RibbonCloseAllWnds;
        ExplorerPanelBarButtonItem.Content = CommonResources.Explorer;
        HomePanelBarButtonItem.Content = CommonResources.Home;
        _btnSpreadSheet.Content = CommonResources.NewSpreadSheet;
        _btnSpreadSheetOpen.Content = CommonResources.OpenSpreadSheet;

        //ClientWindow
        DataViewAddBarButtonItem.Content = CommonResources.NewAdd;
        DataViewEditBarButtonItem.Content = CommonResources.Edit;
        DataViewDeleteBarButtonItem.Content = CommonResources.Delete;
        DataViewCreateCopyBarButtonItem.Content = CommonResources.Copy;
        ShowDataViewDialogBarButtonItem.Content = CommonResources.ShowDialog;
        RefreshDataViewBarButtonItem.Content = CommonResources.Refresh;
        _bExportToExcel.Content = CommonResources.ExportToExcel;
        _cmdGroupPanel.Content = CommonResources.Grouping;
        _cmdFind.Content = CommonResources.Find;
        _cmdClearSort.Content = CommonResources.ClearSortShort;
        _btnFilterSelected.Content = CommonResources.FilterSelected;
        _cmdAutoFilter.Content = CommonResources.ShowFilterRow;

        _bPrintPreview.Content = CommonResources.PrintPreview;
        _bPrint.Content = CommonResources.Print;
        PrintOptionsBarButtonItem.Content = CommonResources.PreviewOptions;

        // Payroll systems label this item ViewMoreDetails, and other system types use ViewTrans.
        ShowTransactionsCheckItem.Content = Settings.SystemType == SystemTypes.Payroll
            ? CommonResources.ViewMoreDetails
            : CommonResources.ViewTrans;
        DataViewDocumentBarButtonItem.Content = CommonResources.PrintPreview;
        ExportDocumentExcelBarButtonItem.Content = CommonResources.ExportToExcel;
        DocumentHistoryBarButtonItem.Content = CommonResources.History;
        _barButtonRefreshUICache.Content = CommonResources.Refresh;

        HelpBarButtonItem.Content = CommonResources.Help;
        BarButtonKB.Content = CommonResources.KnowledgeBase;
        _barButtonTeamViewer.Content = "TeamViewer";
        _barButtonAnyDesk.Content = "AnyDesk";
        // The null check is needed because this button exists only for some system types and
        // localizations.
        if (_barButtonTelegram != null)
        {
            _barButtonTelegram.Content = "Telegram";
        }
        LiveChatBarButtonItem.Content = Settings.Localization == Localizations.Armenia
            ? CommonResources.QuataVikLiveChat
            : CommonResources.MibeNorLiveChat;
        WebDownloadBarButtonItem.Content = CommonResources.TempSmall;
        _barButtonWebSite.Content = Settings.Localization == Localizations.Armenia
            ? CommonResources.QuataVikHomePage
            : CommonResources.MibeNorHomePage;
        BarButtonCheckForUpdate.Content = CommonResources.CheckForUpdates;
        _barButtonCheckOnlineServices.Content = CommonResources.CheckOnlineServices;
        UpdateAvailableBarButtonItem.Content = CommonResources.UpdateAvailable;
        MobileBarButtonItem.Content = CommonResources.MobileVersion;
        _barButtonYouTube.Content = CommonResources.YouTube;

        AddToFavoritesBarButtonItem.Content = CommonResources.AddToFavorites;
        RemoveFromFavoritesBarButtonItem.Content = CommonResources.RemoveFromFavorites;
        RegExcelBarButtonItem.Content = CommonResources.RegisterExcelAddin;
        _barButtonOpenImport.Content = CommonResources.ImportFiles;
    }

    /// <summary>
    /// Sets the online-status toggle, the PIN-change button and the offline-login button from the
    /// current mode. Offline, the toggle restores the cloud connection and is enabled only if a
    /// user is logged in and disconnectedAfterLoggingIntoCloud is true, and PIN change is off.
    /// Online, the toggle closes the connection and, like PIN change, is enabled only when logged
    /// in with offline mode available. Offline login follows Settings.OfflineModeIsAvailable alone.
    /// </summary>
    public void ConfigureChangeOnlineStatusButton(bool disconnectedAfterLoggingIntoCloud)
    {
        if (Settings.IsOffline)
        {
            ChangeOnlineStatusBarButtonItem.IsEnabled = Settings.LoginService.IsLoggedIn && disconnectedAfterLoggingIntoCloud;
            ChangeOnlineStatusBarButtonItem.Content = CommonResources.RestoreCloudConnection;
            _btnChangePin.IsEnabled = false;
        }
        else
        {
            if (Settings.LoginService.IsLoggedIn && Settings.OfflineModeIsAvailable)
            {
                ChangeOnlineStatusBarButtonItem.IsEnabled = true;
                _btnChangePin.IsEnabled = true;
            }
            else
            {
                ChangeOnlineStatusBarButtonItem.IsEnabled = false;
                _btnChangePin.IsEnabled = false;
            }

            ChangeOnlineStatusBarButtonItem.Content = CommonResources.CloseCloudConnection;
        }

        if (Settings.OfflineModeIsAvailable)
        {
            LoginOffLineBarButtonItem.IsEnabled = true;
        }
        else
        {
            LoginOffLineBarButtonItem.IsEnabled = false;
        }
    }

    /// <summary>
    /// Resets enablement for the current login state. Session items follow
    /// Settings.LoginService.IsLoggedIn, home-panel items also need allowHomePanel, and every
    /// data-view, print and document item is set disabled.
    /// </summary>
    public void SetBarsStates(bool allowHomePanel, IAppUpdateService appUpdateService)
    {

        LoginBarButtonItem.IsEnabled = true;
        LogoutBarButtonItem.IsEnabled = Settings.LoginService.IsLoggedIn;
        // User properties and options copy the logout button's state, so all three follow
        // IsLoggedIn.
        _bChangePassword.IsEnabled = LogoutBarButtonItem.IsEnabled;
        OptionsWindowBarButtonItem.IsEnabled = LogoutBarButtonItem.IsEnabled;
        ExitBarButtonItem.IsEnabled = true;
        ExplorerPanelBarItem.IsEnabled = Settings.LoginService.IsLoggedIn;
        HomePanelItemBarButtonItem.IsEnabled = allowHomePanel && ExplorerPanelBarItem.IsEnabled;
        RecentPanelBarItem.IsEnabled = ExplorerPanelBarItem.IsEnabled;

        DataViewAddBarButtonItem.IsEnabled = false;
        DataViewEditBarButtonItem.IsEnabled = false;
        DataViewCreateCopyBarButtonItem.IsEnabled = false;
        DataViewDeleteBarButtonItem.IsEnabled = false;
        ShowDataViewDialogBarButtonItem.IsEnabled = false;
        RefreshDataViewBarButtonItem.IsEnabled = false;
        _bExportToExcel.IsEnabled = false;
        _cmdGroupPanel.IsEnabled = false;
        _cmdFind.IsEnabled = false;
        _cmdAutoFilter.IsEnabled = false;
        _btnFilterSelected.IsEnabled = false;
        _cmdClearSort.IsEnabled = false;

        _bPrintPreview.IsEnabled = false;
        _bPrint.IsEnabled = false;
        PrintOptionsBarButtonItem.IsEnabled = false;

        ShowTransactionsCheckItem.IsEnabled = false;
        DataViewDocumentBarButtonItem.IsEnabled = false;
        ExportDocumentExcelBarButtonItem.IsEnabled = false;
        DocumentHistoryBarButtonItem.IsEnabled = false;

        _barButtonRefreshUICache.IsEnabled = Settings.LoginService.IsLoggedIn;

        CloseWindowsBarButtonItem.IsEnabled = Settings.LoginService.IsLoggedIn;
        ExplorerPanelBarButtonItem.IsEnabled = Settings.LoginService.IsLoggedIn;
        // Reads ExplorerPanelBarItem's state, which was just set to IsLoggedIn, so this equals
        // allowHomePanel && IsLoggedIn.
        HomePanelBarButtonItem.IsEnabled = allowHomePanel && ExplorerPanelBarItem.IsEnabled;

        // The update button is added to the page header only while the header has no links, so
        // repeated calls do not add a second link.
        if (appUpdateService.UpdateAvailable)
        {
            if (RibbonControl.PageHeaderItemLinks.Count == 0)
            {
                RibbonControl.PageHeaderItemLinks.Add(UpdateAvailableBarButtonItem.CreateLink());
            }
        }

        // Each quick-access toolbar link, including the close-windows, explorer and home links
        // added in BuildBarManagerUI, follows the login state.
        foreach (BarItemLinkBase link in RibbonControl.ToolbarItemLinks)
        {
            link.IsEnabled = Settings.LoginService.IsLoggedIn;
        }

        // When logged out the quick-access toolbar is hidden; this method sets no show mode when
        // logged in.
        if (!Settings.LoginService.IsLoggedIn)
        {
            RibbonControl.ToolbarShowMode = RibbonQuickAccessToolbarShowMode.Hide;
        }
    }
    /// <summary>
    /// Rebuilds the Favorites group from the stored list, a comma-separated string of command
    /// numbers such as "12,40". Each entry goes through short.Parse, so a non-numeric or
    /// out-of-range entry throws FormatException or OverflowException. Entries for which
    /// GetTreeNodeByCommand returns null are skipped.
    /// </summary>
    public void LoadFavoriteRibbon(UserAccessManagerBase userAccessManager, NavigationBarsControllerBase navigationBarsController)
    {
        // The group is cleared first so reloading does not duplicate links, and an empty or
        // whitespace list leaves the group empty.
        RibbonPageFavorites.Groups[0].ItemLinks.Clear();
        var favoriteItems = Settings.ParametersService.FavoriteItems();
        if (string.IsNullOrWhiteSpace(favoriteItems))
        {
            return;
        }
        var items = favoriteItems.Split(",");
        // subsystem is passed by ref, so each lookup can set it, and the value is copied into that
        // entry's NavigationCommand.
        short subsystem = 0;
        for (var i = 0; i <= items.Length - 1; i++)
        {
            var treeNode = NavigationBarsControllerBase.GetTreeNodeByCommand(short.Parse(items[i]), userAccessManager, ref subsystem);
            if (treeNode != null)
            {
                var ti = new NavigationCommand
                {
                    Command = treeNode.Command,
                    Subsystem = subsystem,
                    CommandType = treeNode.CommandType,
                    CommandTag = treeNode.CommandTag
                };
                // The node's FullHeader becomes the caption, and its Image name is turned into a
                // glyph through GetImage.
                AddCommandToFavorites(treeNode.FullHeader, ti, GetImage(treeNode.Image), userAccessManager, navigationBarsController);
            }
        }
    }
    /// <summary>
    /// Adds one command to Favorites unless a favorite with the same command name is already there.
    /// An existing bar item with that name is reused; otherwise a new button is created and
    /// registered, with its Tag holding the NavigationCommand and its click running Favorite_click.
    /// </summary>
    public void AddCommandToFavorites(string title, NavigationCommand nc, ImageSource img, UserAccessManagerBase userAccessManager, NavigationBarsControllerBase navigationBarsController)
    {
        var commandName = userAccessManager.GetCommandName(nc.Command);
        var mergedFavoriteItem = MainFunctionsHelper.FindBarItemByNameInFavorites(commandName);
        if (mergedFavoriteItem != null)
        {
            return;
        }

        var originalItem = MainFunctionsHelper.FindBarItemByName(BarManager, commandName);
        if (originalItem == null)
        {
            //Create new if not in bar manager
            originalItem = new BarButtonItem { Content = title, Tag = nc, Name = commandName, Glyph = img };
            // The lambda captures navigationBarsController and is wrapped in SafeEventHandler; the
            // sender it forwards is the clicked item, whose Tag Favorite_click reads.
            originalItem.ItemClick += new ItemClickEventHandler(new SafeEventHandler<ItemClickEventArgs>((s, e) => { Favorite_click(s, navigationBarsController); }).Handler);
            BarManager.Items.Add(originalItem);
        }
        // A reused item keeps its own Tag, so SaveFavoritesRibbon stores this favorite only if
        // that Tag is a NavigationCommand.
        mergedFavoriteItem = (BarButtonItemLink)originalItem.CreateLink();
        RibbonPageFavorites.Groups[0].ItemLinks.Add(mergedFavoriteItem);
    }
    /// <summary>
    /// Ignores clicks while logged out, shows an access-denied message when CheckUserAccess rejects
    /// the command, and otherwise passes the stored NavigationCommand to ExecuteCommand. The sender
    /// must be a BarButtonItem whose Tag is a NavigationCommand, as AddCommandToFavorites sets it.
    /// </summary>
    private static void Favorite_click(object sender, NavigationBarsControllerBase navigationBarsController)
    {
        if (!Settings.LoginService.IsLoggedIn)
        {
            return;
        }

        var nc = (NavigationCommand)((BarButtonItem)sender).Tag;
        if (!navigationBarsController.CheckUserAccess(nc.Command))
        {
            MessageBox.Show(CommonResources.AccessDenied, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            return;
        }
        navigationBarsController.ExecuteCommand(nc);
    }
    /// <summary>
    /// Saves the Favorites group for the current user as a comma-separated list of command numbers,
    /// then clears the group. Nothing is saved while the page is hidden or the session is offline,
    /// and in that case the group is left as it is.
    /// </summary>
    public void SaveFavoritesRibbon()
    {
        if (!RibbonPageFavorites.IsVisible || Settings.IsOffline)
        {
            return;
        }

        var favoriteItems = "";
        // Only links whose item Tag is a NavigationCommand are written; other links in the group
        // are skipped.
        foreach (var item in RibbonPageFavorites.Groups[0].ItemLinks)
        {
            if (item is BarButtonItemLink link &&
                link.Item.Tag is NavigationCommand nc)
            {
                // Each command is written with a leading comma, so commands 12 and 40 build
                // ",12,40".
                favoriteItems += $",{nc.Command}";
            }
        }
        if (favoriteItems.Length > 0)
        {
            // Dropping the first character turns ",12,40" into "12,40". A result longer than 255
            // characters keeps only its first 254.
            favoriteItems = favoriteItems.Substring(1);
            if (favoriteItems.Length > 255)
            {
                favoriteItems = favoriteItems.Substring(0, 254);
            }
        }
        // An empty group saves an empty string, which LoadFavoriteRibbon later treats as no
        // favorites.
        Settings.ParametersService.FavoriteItems_set(favoriteItems, Settings.LoginService.UserId, false);
        // The group is emptied after saving, so LoadFavoriteRibbon must run again before favorites
        // show.
        RibbonPageFavorites.Groups[0].ItemLinks.Clear();
    }
}
