/*
 * Holds the client's process-wide state in static members and builds it once through Init. Init
 * stores the system type, version and configuration from appsettings.json, sets up Serilog, builds
 * the dependency-injection container, reads resource key sets, picks theme brushes and prepares
 * the temp folder. Most other members resolve a service from ServiceProvider on each read, or
 * choose a value, palette entry or file extension by SystemType and IsDarkTheme, so they give
 * meaningful results only after Init has run. DialogService, LayoutService, CreateApiClient and
 * CloudClient also consult the IsOffline flag. ErrorHandler turns many client exception types into
 * ASException instances, logs unexpected ones and shows them in an ErrorWindow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.XPath;
using System.Xml.Schema;

using QuataVik.b2b.V2;
using QuataVik.Cloud.Client;
using static QuataVik.ECRConnector.Utilities;
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.OpenBanking.Api.Client.Core;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.SmartEnums;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Utils.Themes;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Themes;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Themes;
using DevExpress.Xpf.Core.Native;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using QuataVik.SME.Common.SmartEnums;
using Microsoft.Win32;
using Serilog.Extensions.Logging;
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Exceptions;
using Serilog;
using QuataVik.SME.Core.UI.Localizers;
using Microsoft.Web.WebView2.Wpf;
using Microsoft.Web.WebView2.Core;
using QuataVik.SME.Common.Parameters;
using Environment = System.Environment;

namespace QuataVik.SME.Core.UI
{
    public class Settings
    {
        #region Constants

        /// <summary>
        /// Fault codes that ErrorHandler compares, by first character only, with the code name of a
        /// FaultException.
        /// </summary>
        private struct ServiceConsts
        {
            public const string FaultInfoCode = "1";
            public const string FaultWarningCode = "2";
            public const string FaultErrorCode = "3";
            public const string FaultFatalErrorCode = "4";
        }

        /// <summary>
        /// Day-first format strings for dates and date-times; the short forms use a two-digit year.
        /// </summary>
        public const string DateShortFormat = "dd/MM/yy";
        public const string DateLongFormat = "dd/MM/yyyy";
        public const string DateTimeFormatWithoutSeconds = "dd/MM/yy HH:mm";

        /// <summary>
        /// Section prefixes that GetConfigValue tries in this order when it looks up a setting in
        /// an XML config file.
        /// </summary>
        public const string FirstSectionName = "QuataVik";
        public const string SecondSectionName = "LandeNix";

        #endregion

        #region Private variables

        /// <summary>
        /// Cached font size; zero means not yet loaded, so GetFontSize reads the registry on its
        /// first call.
        /// </summary>
        private static double _fontSize;
        /// <summary>
        /// Nullable so that Init can tell whether a value was already set earlier in the process;
        /// null means unset.
        /// </summary>
        private static bool? _b2CUsesEmbeddedWebView;
        /// <summary>
        /// Set by Init from the Storage:Location configuration value; when that is blank,
        /// LocalDataFolderPath fills it with a per-system-type folder under the roaming application
        /// data folder.
        /// </summary>
        private static string _localDataFolderPath;
        /// <summary>
        /// Appended to an assembly name to form the resource-set base name that ReadResources
        /// opens.
        /// </summary>
        private const string _resourcesStringSuffix = ".g";
        /// <summary>
        /// Instance-level cache for IsWindows7, filled on first read.
        /// </summary>
        private bool? _isWindows7;
        /// <summary>
        /// Filled by IsWin11Theme on first read, so a later change to the registry setting is not
        /// seen for the rest of the run.
        /// </summary>
        private static bool? _isWin11Theme;
        /// <summary>
        /// Per-program folder under the system temp folder; Init sets it with a trailing separator,
        /// the temp-file helpers build names from it and CleanTemp empties it.
        /// </summary>
        private static string _tempPath;
        /// <summary>
        /// Cached by ProcessId so the process is queried only once.
        /// </summary>
        private static int? _processId;
        /// <summary>
        /// Set by Init from configuration, or by the B2BCloudBaseAddress getter, which falls back
        /// to a fixed default when it is blank.
        /// </summary>
        private static string _b2bCloudBaseAddress;
        /// <summary>
        /// Name and display name under which CreateTheme registers its custom Win11 palette theme;
        /// the theme name is also what ApplicationThemeHelper is switched to.
        /// </summary>
        private const string _win11SMEThemeName = "Win11SMETheme";
        private const string _win11SMEThemeDisplayName = "SME Win 11 theme";
        /// <summary>
        /// Lazily created SQLite-backed services that DialogService and LayoutService return while
        /// IsOffline is true; they are separate from any instances the container holds.
        /// </summary>
        private static SQLiteDialogService _sqliteDialogService;
        private static SQLiteLayoutService _sqliteLayoutServicee;
        /// <summary>
        /// Cached application token and its expiration, filled by GetApplicationToken and reset by
        /// ClearApplicationToken; an empty token forces a new fetch.
        /// </summary>
        private static string _applicationToken = "";
        private static int? _expiration = null;
        /// <summary>
        /// Stays null until OfflineModeIsAvailable first reads the registry or its setter assigns a
        /// value.
        /// </summary>
        private static bool? _offlineModeIsAvailable = null;
        
        #endregion

        #region Kernel32
        /// <summary>
        /// Win32 call that maps a process id to the session the process runs in; the bool result
        /// reports whether the lookup succeeded.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern bool ProcessIdToSessionId(int processID, out int sessionID);
        #endregion

        #region Interop

        /// <summary>
        /// Win32 call that sets the taskbar application identity of the current process;
        /// SetSettingsForWindows7 uses it.
        /// </summary>
        [DllImport("Shell32.dll")]
        static extern int SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string appID);

        #endregion

        #region Public variables

        /// <summary>
        /// Editor background brushes created by Init, with one colour for dark themes and another
        /// for light themes; they stay null until Init runs.
        /// </summary>
        public static SolidColorBrush RequiredBrush { get; private set; }

        public static SolidColorBrush ReadOnlyBrush { get; private set; }

        public static SolidColorBrush EditorErrorBrush { get; private set; }

        public static SolidColorBrush ReadOnlyEditorErrorBrush { get; private set; }

        public static System.Windows.Media.FontFamily FontFamily { get; private set; } = new System.Windows.Media.FontFamily("Tahoma");

        /// <summary>
        /// Main window passed to InitHostingEnvironment; GetArrowBrush looks up theme resources
        /// through it.
        /// </summary>
        public static MainWindowBase HostingEnvironment { get; private set; }

        /// <summary>
        /// Shared client that Init creates over the handler from ConfigureHttp, which drops pooled
        /// connections after five idle minutes.
        /// </summary>
        public static HttpClient HttpClient { get; private set; }

        /// <summary>
        /// Built by Init from ConfigureServices plus the optional delegate. Every service accessor
        /// below resolves from it, so none of them works before Init.
        /// </summary>
        public static ServiceProvider ServiceProvider { get; private set; }

        /// <summary>
        /// Case-insensitive sets of compiled resource keys from the core UI assembly and from the
        /// application assembly, filled by ReadResources during Init.
        /// </summary>
        internal static HashSet<string> CoreResources { get; private set; }

        internal static HashSet<string> AppResources { get; private set; }

        /// <summary>
        /// Resolved from the container on each read rather than cached here; the registration
        /// lifetime decides whether the same instance comes back.
        /// </summary>
        public static DefinitionMappingsService DefinitionMappingsService => ServiceProvider.GetRequiredService<DefinitionMappingsService>();

        public static IStringResourceService StringResourceService => ServiceProvider.GetRequiredService<IStringResourceService>();

        /// <summary>
        /// Generic.xaml dictionary of the core UI assembly, loaded by Init through an absolute pack
        /// URI.
        /// </summary>
        public static ResourceDictionary GenericResources { get; private set; }

        /// <summary>
        /// Pack URI of the window icon that Init picks per system type.
        /// </summary>
        public static string AppIconPath { get; private set; }

        /// <summary>
        /// Taken by Init from the application assembly's name; AppVersionString, IsBetaVersion and
        /// the logger all read it.
        /// </summary>
        public static Version AppVersion { get; private set; }

        public static string AppVersionString
        {
            get
            {
                return AppVersion?.Major + "." + AppVersion?.Minor + "." + AppVersion?.Build;
            }
        }

        public static bool IsBetaVersion
        {
            get
            {
                return AppVersion.Revision > 0;
            }
        }

        public static string RegistryKey
        {
            get
            {
                // Relative registry path made of a common base under Software and a subkey per
                // system type. Any other type keeps only the base path, so its values are read
                // from the base key itself.
                var value = @"Software\LandeNix\";
                switch (SystemType)
                {
                    case SystemTypes.Trade:
                        value += "AS Trade 9";
                        break;
                    case SystemTypes.Accountant:
                        value += "AS Accountant 9";
                        break;
                    case SystemTypes.SalesManagement:
                        value += "AS SalesManagement 9";
                        break;
                    case SystemTypes.Cabinet:
                        value += "Cabinet";
                        break;
                    default:
                        break;
                }
                return value;
            }
        }

        /// <summary>
        /// Read once in Init from the registry; the brushes, CreateTheme and every palette getter
        /// branch on it.
        /// </summary>
        public static bool IsDarkTheme { get; private set; }

        public static string ProgramName
        {
            get
            {
                var name = "";
                switch (SystemType)
                {
                    case SystemTypes.Trade:
                        name = SME.Common.Resources.ProgramNameTrade;
                        break;
                    case SystemTypes.SalesManagement:
                        name = SME.Common.Resources.ProgramNameSalesManagement;
                        break;
                    case SystemTypes.Accountant:
                        // Accountant appends a localized public-sector label in parentheses when
                        // ConfigHelper.IsPublicSector is true; this resolves
                        // StringResourceService, so it needs the container built by Init.
                        name = SME.Common.Resources.ProgramNameAccountant + (ConfigHelper.IsPublicSector ? " (" + StringResourceService.GetStringResource("PublicSector") + ")" : "");
                        break;
                    case SystemTypes.Cabinet:
                        name = SME.Common.Resources.ProgramNameCabinet;
                        break;
                    default:
                        // Fallback display name for system types without a name of their own.
                        name = "Program Name";
                        break;
                }
                return name;
            }
        }
        
        public static bool IsWin11Theme
        {
            get
            {
                // Compares the registry theme string with the Win11 smart-enum value once and
                // caches the result in _isWin11Theme.
                _isWin11Theme ??= ApplicationTheme() == Core.UI.SmartEnums.ApplicationThemeSE.Win11.Value;
                return (bool)_isWin11Theme;
            }
        }

        public static string ProgramInnerName
        {
            get
            {
                var name = "";
                switch (SystemType)
                {
                    case SystemTypes.Trade:
                        name = "Trade";
                        break;
                    case SystemTypes.Accountant:
                        name = "Accountant";
                        break;
                    case SystemTypes.SalesManagement:
                        name = "SalesManagement";
                        break;
                    case SystemTypes.Cabinet:
                        name = "Cabinet";
                        break;
                    default:
                        name = "Program Name";
                        break;
                }
                return name;
            }
        }

        public static string ApplicationId
        {
            get
            {
                // Fixed prefix joined with ProgramInnerName by a dot, so Trade gives an id ending
                // in ".Trade".
                return "QuataVik." + ProgramInnerName;
            }
        }

        public static string LocalDataFolderPath
        {
            get
            {
                // A blank string counts as unset just like null, so an empty Storage:Location
                // value in configuration also falls back to the defaults below.
                if (string.IsNullOrWhiteSpace(_localDataFolderPath))
                {
                    // Only the three listed system types have a fallback folder; for any other
                    // type the getter returns whatever Init stored.
                    if (Settings.SystemType == SystemTypes.SalesManagement)
                    {
                        _localDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\LandeNix\SalesManagement\";
                    }
                    else if (Settings.SystemType == SystemTypes.Trade)
                    {
                        _localDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\LandeNix\Trade\";
                    }
                    else if (Settings.SystemType == SystemTypes.Accountant)
                    {
                        _localDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\LandeNix\Accountant\";
                    }
                }
                return _localDataFolderPath;
            }
        }

        public static string LocalStoragePath
        {
            get
            {
                // Combined with the base folder, which already ends in a separator; Path.Combine
                // accepts that without doubling it.
                return Path.Combine(LocalDataFolderPath, "Local Storage");
            }
        }

        public static string LocalImagesPath
        {
            get
            {
                return Path.Combine(LocalDataFolderPath, "Images");
            }
        }

        public static string LocalTemplatesPath
        {
            get
            {
                // Relative path, so file APIs resolve it against the process's current directory.
                return "Templates";
            }
        }

        /// <summary>
        /// Set first in Init; registry paths, names, folders, themes, palettes and backup
        /// extensions all branch on it.
        /// </summary>
        public static SystemTypes SystemType { get; private set; }

        /// <summary>
        /// Init sets this to the Armenia localization.
        /// </summary>
        public static SME.Common.Localizations Localization { get; private set; }

        public static string B2BCloudBaseAddress
        {
            get
            {
                // Covers reads that happen before Init, and the case where Init left the field
                // blank, by using the built-in default address.
                if (string.IsNullOrWhiteSpace(_b2bCloudBaseAddress))
                {
                    _b2bCloudBaseAddress = "https://cloud.quatavik.example/";
                }
                return _b2bCloudBaseAddress;
            }
        }

        public static bool B2CUsesEmbeddedWebView
        {
            get
            {
                // Defaults to true when neither Init nor configuration supplied a value.
                _b2CUsesEmbeddedWebView ??= true;
                return (bool)_b2CUsesEmbeddedWebView;
            }
        }

        /// <summary>
        /// Each of these accessors resolves from ServiceProvider on every read; transient
        /// registrations such as ITreeService return a new instance each time.
        /// </summary>
        public static LoginService LoginService => ServiceProvider.GetRequiredService<LoginService>();

        public static ICacheFunctionsService CacheFunctionsService => ServiceProvider.GetRequiredService<ICacheFunctionsService>();

        public static QuataVik.SME.Core.UI.Caches.CoreCacheService CoreCacheService => ServiceProvider.GetRequiredService<QuataVik.SME.Core.UI.Caches.CoreCacheService>(); 

        public static ILocalDB LocalDB => ServiceProvider.GetRequiredService<ILocalDB>();

        public static ILocalDBUserAccessService LocalDBUserAccessService => ServiceProvider.GetRequiredService<ILocalDBUserAccessService>();

        public static IParametersService ParametersService => ServiceProvider.GetRequiredService<IParametersService>();

        public static IUserAccessService UserAccessService => ServiceProvider.GetRequiredService<IUserAccessService>();

        public static IImagesService ImagesService => ServiceProvider.GetRequiredService<IImagesService>();

        public static ICommonCoreService CommonCoreService => ServiceProvider.GetRequiredService<ICommonCoreService>();

        public static ICommonCoreHelper CommonCoreHelper => ServiceProvider.GetRequiredService<ICommonCoreHelper>();

        public static ApiClient CreateApiClient()
        {
            // Throws ASException while offline unless AllowOpInOfflineMode is set, before any
            // client is created.
            ThrowExceptionIfOffline();

            return LoginService.CreateClient();
        }

        public static Services.TaxService TaxService => ServiceProvider.GetRequiredService<Services.TaxService>();

        public static QuataVik.SME.Core.UI.HelpClasses.ITaxServiceHelper TaxServiceHelper => ServiceProvider.GetRequiredService<HelpClasses.ITaxServiceHelper>();

        public static IDirectoryService DirectoryService => ServiceProvider.GetRequiredService<IDirectoryService>();

        public static ITreeService TreeService => ServiceProvider.GetRequiredService<ITreeService>();

        public static IDocumentService DocumentService => ServiceProvider.GetRequiredService<IDocumentService>();

        public static ILocalDBDocumentService LocalDBDocumentService => ServiceProvider.GetRequiredService<ILocalDBDocumentService>();

        public static IDataViewService DataViewService => ServiceProvider.GetRequiredService<IDataViewService>();

        public static IDialogService DialogService
        {
            get
            {
                // In offline mode a single SQLite-backed instance is created on the first offline
                // read and reused. Once IsOffline is false again, the container's registration is
                // used.
                if (IsOffline)
                {
                    _sqliteDialogService ??= new SQLiteDialogService();

                    return _sqliteDialogService;
                }

                return ServiceProvider.GetRequiredService<IDialogService>();
            }
        }

        public static ILayoutService LayoutService
        {
            get
            {
                if (IsOffline)
                {
                    // Same offline pattern as DialogService, with its own cached SQLite instance
                    // for layouts.
                    _sqliteLayoutServicee ??= new SQLiteLayoutService();

                    return _sqliteLayoutServicee;
                }

                return ServiceProvider.GetRequiredService<ILayoutService>();
            }
        }

        /// <summary>
        /// Registered only for system types other than Cabinet, so under Cabinet GetRequiredService
        /// throws InvalidOperationException here.
        /// </summary>
        public static IUnboundColumnsService UnboundColumnsService => ServiceProvider.GetRequiredService<IUnboundColumnsService>();

        public static CloudClient CloudClient
        {
            get
            {
                // Cloud calls are refused while offline unless AllowOpInOfflineMode is set.
                ThrowExceptionIfOffline();

                // CloudClientService is registered as transient, so each read resolves a fresh
                // service and returns its Client.
                return ServiceProvider.GetRequiredService<CloudClientService>().Client;
            }

        }

        public static CloudClient DiscountServerClient
        {
            get
            {
                // This getter does not check offline mode itself. The token comes from
                // GetApplicationToken, which reuses a cached token or fetches a new one through
                // CreateApiClient, and that call performs the offline check.
                CloudClient client = ServiceProvider.GetRequiredService<CloudClientService>().Client;
                // The token is set on the client before it is returned, so callers receive a
                // client that already carries the application token.
                client.Token = GetApplicationToken();
                return client;
            }
        }

        /// <summary>
        /// Both client services are transient, so each read resolves a new service, as with
        /// CloudClient.
        /// </summary>
        public static CBA.ExchangeRates.GateSoapClient CBAExchangeRatesClient => ServiceProvider.GetRequiredService<CBAService>().Client;

        public static B2BClient B2BClient => ServiceProvider.GetRequiredService<B2BClientV2Service>().Client;

        public static IInternetBankService InternetBankService => ServiceProvider.GetRequiredService<IInternetBankService>();

        public static IOpenBankingService OpenBankingService => ServiceProvider.GetRequiredService<IOpenBankingService>();

        #endregion

        /// <summary>
        /// Builds all shared state. It only assigns static members, so a Settings instance exists
        /// to call Init and to let a subclass override ConfigureServices. It must run before any
        /// service accessor, theme method or temp-path helper is used.
        /// </summary>
        public void Init(SystemTypes systemType, Assembly appAssembly, Assembly[] localServicesAssemblies, ConfigureServicesDelegate configureServicesDelegate = null)
        {
            // Assigned first because GetCurrentCultureName reads RegistryKey, which branches on
            // SystemType.
            SystemType = systemType;
            Localization = SME.Common.Localizations.Armenia;
            // Needed before ConfigureLogger, which reads IsBetaVersion and writes AppVersion as
            // the ClientVersion property.
            AppVersion = appAssembly.GetName().Version;

            // Reads appsettings.json next to the application assembly; when the file is absent the
            // configuration is empty and every default below applies.
            IConfigurationRoot config = GetConfiguration(appAssembly);

            // GetCurrentCultureName already restores the culture it reads from the registry; this
            // call restores the same name again.
            LanguageService.RestoreCulture(GetCurrentCultureName());
            // The container does not exist yet, so the configuration is passed explicitly and the
            // logger gets no user properties at this point.
            ConfigureLogger(config, null);
            // Overwrites any earlier value; a blank result lets LocalDataFolderPath fall back to
            // its per-system defaults.
            _localDataFolderPath = config.GetSection("Storage").GetSection("Location").Value;

            // Filled only while still null, so an earlier value is kept. Otherwise it is parsed
            // from the B2CUsesEmbeddedWebView key, defaulting to true when the key is missing or
            // not a bool: "false" gives false and "no" gives true.
            if (_b2CUsesEmbeddedWebView is null)
            {
                if (bool.TryParse(config["B2CUsesEmbeddedWebView"], out bool B2CUsesEmbeddedWebViewVal))
                {
                    _b2CUsesEmbeddedWebView = B2CUsesEmbeddedWebViewVal;
                }
                else
                {
                    _b2CUsesEmbeddedWebView = true;
                }
            }

            // Read from the b2bCloud key only when unset, with the same built-in default used for
            // a blank or missing value.
            if (_b2bCloudBaseAddress is null)
            {
                _b2bCloudBaseAddress = config["b2bCloud"];

                if (string.IsNullOrWhiteSpace(_b2bCloudBaseAddress))
                {
                    _b2bCloudBaseAddress = "https://cloud.quatavik.example/";
                }
            }

            Localizer.Configure();
            var services = new ServiceCollection();
            // The delegate's registrations come after those of the virtual ConfigureServices, and
            // the container returns the last registration when a single service is resolved, so
            // the delegate can replace core services.
            ConfigureServices(services, config);
            configureServicesDelegate?.Invoke(services);
            // Built without scope validation, so scoped services resolved from this root provider
            // live as long as the provider.
            ServiceProvider = services.BuildServiceProvider();
            HttpClient = new HttpClient(ConfigureHttp());

            // DefinitionMappingsService can be resolved only now that the provider exists;
            // application assemblies are configured before the three core assemblies.
            foreach (var assembly in localServicesAssemblies)
            {
                DefinitionMappingsService.Configure(assembly);
            }

            DefinitionMappingsService.Configure(typeof(IPOWindow).Assembly); //Ensure loading of core UI assembly
            DefinitionMappingsService.Configure(typeof(SME.Common.Resources).Assembly); //Ensure loading of common assembly
            DefinitionMappingsService.Configure(typeof(ApiClient).Assembly); //Ensure loading of WPF client assembly

            // Resource sets are read for the current UI culture, which the culture restore above
            // has already set.
            AppResources = ReadResources(appAssembly);
            CoreResources = ReadResources(Assembly.GetExecutingAssembly());

            GenericResources = new ResourceDictionary() { Source = new Uri("pack://application:,,,/QuataVik.SME.Core.UI;component/generic.xaml", UriKind.Absolute) };

            // Picks the icon file and temp folder name per system type; other types leave both
            // unset.
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    AppIconPath = "ASTrade.ico";
                    _tempPath = "ASTrade9";
                    break;
                case SystemTypes.SalesManagement:
                    AppIconPath = "SalesManagement.ico";
                    _tempPath = "ASSalesManagement9";
                    break;
                case SystemTypes.Accountant:
                    AppIconPath = "ASAccountant.ico";
                    _tempPath = "ASAccountant9";
                    break;
                case SystemTypes.Cabinet:
                    AppIconPath = "acs.ico";
                    _tempPath = "ACSCabinet";
                    break;
                default:
                    break;
            }

            // Turns the file name into a pack URI, so Trade ends with "/Images/ASTrade.ico".
            AppIconPath = "pack://application:,,,/Images/" + AppIconPath;
            // Path.GetTempPath ends with a separator, so Trade gives "<temp>\ASTrade9\". The
            // trailing separator matters because GetTempFileName appends names to this string
            // directly.
            _tempPath = $@"{Path.GetTempPath()}{_tempPath}{Path.DirectorySeparatorChar}";

            // Must come before the brushes below, which pick their colours by theme.
            IsDarkTheme = IsApplicationThemeDark();

            // Each brush is fully opaque (alpha 0xFF), with one RGB value for the dark theme and
            // another for the light theme.
            RequiredBrush = new SolidColorBrush(IsDarkTheme ? System.Windows.Media.Color.FromArgb(0xFF, 152, 122, 0x00) : System.Windows.Media.Color.FromArgb(0xFF, 250, 250, 174));
            ReadOnlyBrush = new SolidColorBrush(Colors.DarkGray);
            EditorErrorBrush = new SolidColorBrush(IsDarkTheme ? System.Windows.Media.Color.FromArgb(0xFF, 240, 113, 116) : System.Windows.Media.Color.FromArgb(0xFF, 252, 94, 94));
            ReadOnlyEditorErrorBrush = new SolidColorBrush(IsDarkTheme ? System.Windows.Media.Color.FromArgb(0xFF, 242, 127, 130) : System.Windows.Media.Color.FromArgb(0xFF, 255, 102, 102));

            // The Windows 7 taskbar identity is set before CleanTemp empties the temp folder.
            SetSettingsForWindows7();
            CleanTemp();

            // Class handlers apply to every DateEdit and PopupCalcEdit in the process, so
            // double-clicking any of them selects all of its text.
            EventManager.RegisterClassHandler(typeof(DateEdit), Control.MouseDoubleClickEvent, new RoutedEventHandler(TextBoxSelectAll));
            EventManager.RegisterClassHandler(typeof(PopupCalcEdit), Control.MouseDoubleClickEvent, new RoutedEventHandler(TextBoxSelectAll));
        }

        private void SetSettingsForWindows7()
        {
            if (IsWindows7)
            {
                // The identity joins the system type, major version and process id, so Trade 9 in
                // process 4321 ends with "Trade.9.4321". Each running instance therefore gets a
                // distinct identity; the returned HRESULT is discarded.
                _ = SetCurrentProcessExplicitAppUserModelID("QuataVik." + SystemType.ToString() + "." + AppVersion.Major + "." + ProcessId());
            }
        }

        private bool IsWindows7
        {
            get
            {
                if (!_isWindows7.HasValue)
                {
                    OperatingSystem os = Environment.OSVersion;
                    // Windows 7 reports NT version 6.1, so only Major 6 together with Minor 1
                    // matches.
                    _isWindows7 = os.Platform == PlatformID.Win32NT && os.Version.Major == 6 && os.Version.Minor == 1;
                }
                return _isWindows7.Value;
            }
        }

        private static SocketsHttpHandler ConfigureHttp()
        {
            // Only the idle timeout is changed; every other handler setting keeps its default.
            return new SocketsHttpHandler
            {
                PooledConnectionIdleTimeout = new TimeSpan(0, 5, 0)
            };
        }

        public static string GetCurrentCultureName()
        {
            string value = "";
            // CreateSubKey opens the key or creates it when missing, so on a first run the key is
            // empty and the method returns an empty name.
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegistryKey))
            {

                if (rk != null)
                {
                    // A missing Culture value yields an empty string, which is still passed to
                    // RestoreCulture.
                    value = rk.GetValue("Culture", string.Empty).ToString();
                    LanguageService.RestoreCulture(value);
                }
                return value;
            }
        }

        /// <summary>
        /// Virtual so that a derived Settings can change registrations; Init calls it before the
        /// optional delegate.
        /// </summary>
        protected virtual void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // The configuration object is registered so that ConfigureLogger can find it when it
            // is called without arguments.
            services.AddSingleton(typeof(IConfiguration), configuration);

            services.AddSingleton<LoginService>();
            services.AddSingleton<DefinitionMappingsService>();
            services.AddSingleton<IAttachmentsService, AttachmentsService>();
            services.AddSingleton<IUIRequestService, UIRequestService>();

            // Cabinet keeps dialogs, layouts and parameters in local SQLite services. Other system
            // types use API-backed services and also register unbound columns and document
            // extensions.
            if (SystemType is SystemTypes.Cabinet)
            {
                services.AddSingleton<IDialogService, SQLiteDialogService>();
                services.AddSingleton<ILayoutService, SQLiteLayoutService>();
                services.AddSingleton<IParametersService, SQLiteParametersService>();
            }
            else
            {
                services.AddSingleton<IDialogService, ApiDialogService>();
                services.AddSingleton<ILayoutService, ApiLayoutService>();
                services.AddSingleton<IParametersService, ApiParametersService>();
                services.AddSingleton<IUnboundColumnsService, ApiUnboundColumnsService>();
                services.AddSingleton<IDocumentExtensionService, DocumentExtensionService>();
            }

            services.AddSingleton<IUserAccessService, UserAccessService>();
            services.AddSingleton<ITemplateSubstitutionService, TemplateSubstitutionService>();
            services.AddSingleton<Caches.CoreCacheService>();
            services.AddSingleton<IAppUpdateService, AppUpdateService>();

            // These services are resolved from the root provider, so each scoped registration
            // behaves like one instance per provider.
            services.AddScoped<SQLiteStorageService>();
            services.AddScoped<IDirectoryService, DirectoryService>();
            services.AddScoped<IDocumentService, DocumentService>();
            services.AddScoped<IDataViewService, DataViewService>();
            services.AddScoped<IDropDownService, DropDownService>();
            services.AddScoped<ITemplateService, TemplateService>();
            services.AddScoped<ICommonCoreService, CommonCoreService>();
            services.AddScoped<ICacheFunctionsService, CacheFunctionsService>();

            // The factory is created with a null logger, so it writes through the static
            // Log.Logger that ConfigureLogger installs.
            services.AddSingleton<ILoggerFactory>(a =>
            {
                return new SerilogLoggerFactory(null, false, null);
            });

            services.AddSingleton<Services.TaxService>();
            services.AddSingleton<IInternetBankService, InternetBankService>();
            services.AddSingleton<IOpenBankingService, OpenBankingService>();

            // Transient registrations give a new instance on every resolution.
            services.AddTransient<CloudClientService>();
            services.AddTransient<B2BClientV2Service>();
            services.AddTransient<CBAService>();
            services.AddTransient<IAWPService, AWPService>();
            services.AddTransient<IUserScriptService, UserScriptService>();
            services.AddTransient<IDVDService, DVDService>();
            services.AddTransient<ITreeService, TreeService>();
            services.AddTransient<ITreeDefinitionService, TreeDefinitionService>();
            services.AddTransient<IDocumentExtensionDefinitionService, DocumentExtensionDefinitionService>();
            services.AddTransient<IContextFunctionService, ContextFunctionService>();
        }

        private static HashSet<string> ReadResources(Assembly assembly)
        {
            // Case-insensitive comparison, so lookups match regardless of casing even though
            // stored keys are lowercased as well.
            HashSet<string> resources = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            // A null assembly yields an empty set.
            if (assembly != null)
            {
                // Opens the assembly's ".g" resource set, where WPF stores compiled XAML and other
                // resources keyed by path.
                var resourceManager = new ResourceManager(assembly.GetName().Name + _resourcesStringSuffix, assembly);
                // tryParents falls back through parent cultures. Keys are normalised below:
                // "Images/My%20Logo.png" becomes "images/mylogo.png" because "%20" is removed
                // rather than turned into a space.
                var resourceSet = resourceManager.GetResourceSet(System.Threading.Thread.CurrentThread.CurrentUICulture, createIfNotExists: true, tryParents: true);
                foreach (System.Collections.DictionaryEntry entry in resourceSet)
                {
                    resources.Add(entry.Key.ToString().ToLower().Replace("%20", ""));
                }
            }

            return resources;
        }

        public static void InitHostingEnvironment(MainWindowBase hostingEnvironment)
        {
            // Must be called with the main window before GetArrowBrush can find theme resources.
            HostingEnvironment = hostingEnvironment;
        }

        private static IConfigurationRoot GetConfiguration(Assembly appAssembly)
        {
            // The base path is the folder of the application assembly, not the current directory.
            var path = Path.GetDirectoryName(appAssembly.Location);
            return new ConfigurationBuilder()
                .SetBasePath(path)
                .AddJsonFile("appsettings.json", optional: true)
                .Build();
        }

        /// <summary>
        /// Returns brush that is used for arrows of spinner buttons
        /// </summary>
        public static Brush GetArrowBrush()
        {
            // Theme key for the spin-edit arrow colour in the currently applied theme; the
            // resource holds a Color that is wrapped in a new brush.
            SpinEditThemeKeyExtension themeExtension = new SpinEditThemeKeyExtension
            {
                ResourceKey = SpinEditThemeKeys.ArrowBrush,
                ThemeName = ApplicationThemeHelper.ApplicationThemeName
            };
            try
            {
                return new SolidColorBrush((Color)HostingEnvironment.FindResource(themeExtension));
            }
            catch (Exception)
            {
                // Any failure, including a missing resource, a failed cast or an unset hosting
                // window, yields null, so callers must handle having no brush.
                return null;
            }
        }

        /// <summary>
        /// Returns brush that is used for chapter and group separators
        /// </summary>
        public static Brush GetReportSeparatorBrush()
        {
            // Fixed blues: a lighter one for the dark theme and pure blue for the light theme.
            if (IsDarkTheme)
                return new SolidColorBrush((Color)ColorConverter.ConvertFromString("#58B8FE"));
            else
                return new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0000FF"));
        }

        #region Theme

        /// <summary>
        /// Applies the application theme and needs SystemType and IsDarkTheme from Init plus a
        /// running WPF Application. Win11 mode registers a custom palette built from the
        /// application colour; otherwise an Office 2019 variant is chosen by system type and the
        /// dark flag.
        /// </summary>
        public static void CreateTheme()
        {
            if (IsWin11Theme)
            {
                System.Windows.Media.Color applicationColor = GetApplicationColor();
                // Accent and checked-button states reuse the application colour at the opacities
                // passed to ColorExtensions.ChangeColorOpacity, while the alternate selection uses
                // the active row colour.
                var paletteDictionary = new Dictionary<string, System.Windows.Media.Color>
                {
                    { "Accent", applicationColor },
                    { "Button.CheckedBackground", ColorExtensions.ChangeColorOpacity(applicationColor, 200)},
                    { "Button.CheckedBorder", ColorExtensions.ChangeColorOpacity(applicationColor, 180)},
                    { "Button.CheckedHoverBackground", ColorExtensions.ChangeColorOpacity(applicationColor, 200)},
                    { "Button.CheckedHoverBorder", ColorExtensions.ChangeColorOpacity(applicationColor, 200)},
                    { "Button.CheckedPressedBackground", ColorExtensions.ChangeColorOpacity(applicationColor, 200)},
                    { "Button.CheckedPressedBorder", ColorExtensions.ChangeColorOpacity(applicationColor, 160)},
                    { "ListItem.SelectionAlt", GetActiveRowColor()},
                    { "Custom.Blue", applicationColor }
                };

                LightweightTheme win11ProSMETheme;
                // The dark or light Win11 base theme is cloned under the custom name with these
                // palette overrides.
                if (IsDarkTheme)
                {
                    win11ProSMETheme = LightweightTheme.OverridePalette(LightweightTheme.Win11Dark, _win11SMEThemeName, false, _win11SMEThemeDisplayName, paletteDictionary);

                }
                else
                {
                    win11ProSMETheme = LightweightTheme.OverridePalette(LightweightTheme.Win11Light, _win11SMEThemeName, false, _win11SMEThemeDisplayName, paletteDictionary);
                }

                // The theme is registered before the application theme name is switched to it, so
                // the name can be found.
                LightweightThemeManager.RegisterTheme(win11ProSMETheme);
                ApplicationThemeHelper.ApplicationThemeName = win11ProSMETheme.Name;

                // Implicit style keyed by type, so every CheckEdit gets a 16 by 16 check box.
                Style checkEditStyle = new Style(typeof(CheckEdit));
                checkEditStyle.Setters.Add(new Setter(CheckEdit.CheckBoxHeightProperty, 16d));
                checkEditStyle.Setters.Add(new Setter(CheckEdit.CheckBoxWidthProperty, 16d));
                System.Windows.Application.Current.Resources[typeof(CheckEdit)] = checkEditStyle;

                object key = new ThemedWindowThemeKeyExtension
                {
                    ResourceKey = ThemedWindowThemeKeys.FormBorderThickness
                };
                // Sets the themed window border thickness to zero in application resources.
                System.Windows.Application.Current.Resources[key] = new Thickness(0);

                // Replaces the in-place editor template used by grid cells.
                AddRowStyleForWin11();
            }
            else if (SystemType == SystemTypes.Trade)
            {
                // Trade and SalesManagement have their own theme variants; every other system type
                // uses the plain Office 2019 themes, matching the palette getters below.
                ApplicationThemeHelper.ApplicationThemeName = IsDarkTheme ? LightweightTheme.Office2019BlackSpruceLeaves.Name : LightweightTheme.Office2019ColorfulSpruceLeaves.Name;
            }
            else if (SystemType == SystemTypes.SalesManagement)
            {
                ApplicationThemeHelper.ApplicationThemeName = IsDarkTheme ? LightweightTheme.Office2019BlackBrickwork.Name : LightweightTheme.Office2019ColorfulBrickwork.Name;
            }
            else
            {
                ApplicationThemeHelper.ApplicationThemeName = IsDarkTheme ? LightweightTheme.Office2019Black.Name : LightweightTheme.Office2019Colorful.Name;
            }

            AddAutomationIds();
        }

        private static void AddAutomationIds()
        {
        }

        private static void AddRowStyleForWin11()
        {
            // Theme-independent key for the in-place editor template; it is mapped to a
            // lightweight render template whose text block has 4-by-3 margins.
            var key = new InplaceBaseEditThemeKeyExtension
            {
                ResourceKey = InplaceBaseEditThemeKeys.EditorTemplate,
                IsThemeIndependent = true
            };

            var renderElement = new RenderTextBlock
            {
                Name = "PART_Editor",
                Margin = new Thickness(4, 3, 4, 3),
            };

            var template = new RenderTemplate
            {
                RenderTree = renderElement
            };

            Application.Current.Resources.Add(key, template);
        }

        public static Brush GetApplicationBrush()
        {
            return new SolidColorBrush(GetApplicationColor());
        }

        /// <summary>
        /// Colour used as the Win11 accent. Accountant in the dark theme uses a fixed light blue;
        /// the other cases take the Color.Focused entry of the matching Office 2019 palette, and
        /// unlisted types use the plain palettes.
        /// </summary>
        private static System.Windows.Media.Color GetApplicationColor()
        {
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    return IsDarkTheme ? (System.Windows.Media.Color)LightweightTheme.Office2019BlackSpruceLeaves.Palette["Color.Focused"] : (System.Windows.Media.Color)LightweightTheme.Office2019ColorfulSpruceLeaves.Palette["Color.Focused"];
                case SystemTypes.Accountant:
                    return IsDarkTheme ? (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#80c3fa") : (System.Windows.Media.Color)LightweightTheme.Office2019Colorful.Palette["Color.Focused"];
                case SystemTypes.SalesManagement:
                    return IsDarkTheme ? (System.Windows.Media.Color)LightweightTheme.Office2019BlackBrickwork.Palette["Color.Focused"] : (System.Windows.Media.Color)LightweightTheme.Office2019ColorfulBrickwork.Palette["Color.Focused"];
                default:
                    return IsDarkTheme ? (System.Windows.Media.Color)LightweightTheme.Office2019Black.Palette["Color.Focused"] : (System.Windows.Media.Color)LightweightTheme.Office2019Colorful.Palette["Color.Focused"];
            }
        }

        /// <summary>
        /// Reads the same Office 2019 palette that CreateTheme applies outside Win11 mode, keyed by
        /// system type and dark flag; Accountant and Cabinet fall to the plain palettes. The cast
        /// expects the entry to hold a Brush.
        /// </summary>
        public static Brush GetBackgroundBrush()
        {
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackSpruceLeaves.Palette["Brush.Window.Background"] : (Brush)LightweightTheme.Office2019ColorfulSpruceLeaves.Palette["Brush.Window.Background"];
                case SystemTypes.SalesManagement:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackBrickwork.Palette["Brush.Window.Background"] : (Brush)LightweightTheme.Office2019ColorfulBrickwork.Palette["Brush.Window.Background"];
                default:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019Black.Palette["Brush.Window.Background"] : (Brush)LightweightTheme.Office2019Colorful.Palette["Brush.Window.Background"];
            }
        }

        public static Brush GetControlBackground()
        {
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackSpruceLeaves.Palette["Brush.Control.Background"] : (Brush)LightweightTheme.Office2019ColorfulSpruceLeaves.Palette["Brush.Control.Background"];
                case SystemTypes.SalesManagement:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackBrickwork.Palette["Brush.Control.Background"] : (Brush)LightweightTheme.Office2019ColorfulBrickwork.Palette["Brush.Control.Background"];
                default:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019Black.Palette["Brush.Control.Background"] : (Brush)LightweightTheme.Office2019Colorful.Palette["Brush.Control.Background"];
            }
        }

        public static Brush GetBorderBrush()
        {
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackSpruceLeaves.Palette["Brush.Border"] : (Brush)LightweightTheme.Office2019ColorfulSpruceLeaves.Palette["Brush.Border"];
                case SystemTypes.SalesManagement:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackBrickwork.Palette["Brush.Border"] : (Brush)LightweightTheme.Office2019ColorfulBrickwork.Palette["Brush.Border"];
                default:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019Black.Palette["Brush.Border"] : (Brush)LightweightTheme.Office2019Colorful.Palette["Brush.Border"];
            }
        }

        public static Brush GetEditorBackground()
        {
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackSpruceLeaves.Palette["Brush.Editor.Background"] : (Brush)LightweightTheme.Office2019ColorfulSpruceLeaves.Palette["Brush.Editor.Background"];
                case SystemTypes.SalesManagement:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackBrickwork.Palette["Brush.Editor.Background"] : (Brush)LightweightTheme.Office2019ColorfulBrickwork.Palette["Brush.Editor.Background"];
                default:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019Black.Palette["Brush.Editor.Background"] : (Brush)LightweightTheme.Office2019Colorful.Palette["Brush.Editor.Background"];
            }
        }

        public static Brush GetForegroundBrush()
        {
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackSpruceLeaves.Palette["Brush.Foreground"] : (Brush)LightweightTheme.Office2019ColorfulSpruceLeaves.Palette["Brush.Foreground"];
                case SystemTypes.SalesManagement:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackBrickwork.Palette["Brush.Foreground"] : (Brush)LightweightTheme.Office2019ColorfulBrickwork.Palette["Brush.Foreground"];
                default:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019Black.Palette["Brush.Foreground"] : (Brush)LightweightTheme.Office2019Colorful.Palette["Brush.Foreground"];
            }
        }

        public static System.Windows.Media.Color GetForegroundColor()
        {
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    return IsDarkTheme ? (System.Windows.Media.Color)LightweightTheme.Office2019BlackSpruceLeaves.Palette["Color.Foreground"] : (System.Windows.Media.Color)LightweightTheme.Office2019ColorfulSpruceLeaves.Palette["Color.Foreground"];
                case SystemTypes.SalesManagement:
                    return IsDarkTheme ? (System.Windows.Media.Color)LightweightTheme.Office2019BlackBrickwork.Palette["Color.Foreground"] : (System.Windows.Media.Color)LightweightTheme.Office2019ColorfulBrickwork.Palette["Color.Foreground"];
                default:
                    return IsDarkTheme ? (System.Windows.Media.Color)LightweightTheme.Office2019Black.Palette["Color.Foreground"] : (System.Windows.Media.Color)LightweightTheme.Office2019Colorful.Palette["Color.Foreground"];
            }
        }

        /// <summary>
        /// Fixed named brushes that do not depend on system type.
        /// </summary>
        public static Brush GetSelectedRowBrush()
        {
            if (IsDarkTheme)
                return System.Windows.Media.Brushes.DarkCyan;
            else
                return System.Windows.Media.Brushes.Wheat;
        }

        /// <summary>
        /// Active rows use the palette's hover border entry.
        /// </summary>
        public static Brush GetActiveRowBrush()
        {
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackSpruceLeaves.Palette["Brush.HoverBorder"] : (Brush)LightweightTheme.Office2019ColorfulSpruceLeaves.Palette["Brush.HoverBorder"];
                case SystemTypes.SalesManagement:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019BlackBrickwork.Palette["Brush.HoverBorder"] : (Brush)LightweightTheme.Office2019ColorfulBrickwork.Palette["Brush.HoverBorder"];
                default:
                    return IsDarkTheme ? (Brush)LightweightTheme.Office2019Black.Palette["Brush.HoverBorder"] : (Brush)LightweightTheme.Office2019Colorful.Palette["Brush.HoverBorder"];
            }
        }

        public static System.Windows.Media.Color GetActiveRowColor()
        {
            switch (SystemType)
            {
                case SystemTypes.Trade:
                    return IsDarkTheme ? (System.Windows.Media.Color)LightweightTheme.Office2019BlackSpruceLeaves.Palette["Color.HoverBorder"] : (System.Windows.Media.Color)LightweightTheme.Office2019ColorfulSpruceLeaves.Palette["Color.HoverBorder"];
                case SystemTypes.SalesManagement:
                    return IsDarkTheme ? (System.Windows.Media.Color)LightweightTheme.Office2019BlackBrickwork.Palette["Color.HoverBorder"] : (System.Windows.Media.Color)LightweightTheme.Office2019ColorfulBrickwork.Palette["Color.HoverBorder"];
                default:
                    return IsDarkTheme ? (System.Windows.Media.Color)LightweightTheme.Office2019Black.Palette["Color.HoverBorder"] : (System.Windows.Media.Color)LightweightTheme.Office2019Colorful.Palette["Color.HoverBorder"];
            }
        }

        #region Application Settings

        public static bool IsApplicationThemeDark()
        {
            // Registry reads go through RegistryHelper with an empty subkey; a missing dark-theme
            // value means false.
            return RegistryHelper.ReadBoolFromRegistry("ApplicationThemeIsDark", "", false);
        }

        public static string ApplicationTheme()
        {
            return RegistryHelper.ReadStringFromRegistry("ApplicationTheme", "");
        }

        public static double GetFontSize(bool getFromRegistry = false)
        {
            // Zero means not yet loaded, and passing true forces a fresh read; the registry
            // default is 12.
            if ((_fontSize == 0) || getFromRegistry)
            {
                _fontSize = RegistryHelper.ReadDoubleFromRegistry("FontSize", "", 12);
            }
            return _fontSize;
        }

        #endregion

        #endregion

        public static System.Windows.Media.Brush RepBulletBackgroundBrush()
        {
            // The key is built only to read the current theme name; MetropolisLight gets light
            // gray and any other theme gets the active row brush.
            var key = new GridRowThemeKeyExtension { ResourceKey = GridRowThemeKeys.BackgroundLight, ThemeName = ApplicationThemeHelper.ApplicationThemeName };

            if (key.ThemeName == "MetropolisLight")
            {
                return System.Windows.Media.Brushes.LightGray;
            }

            return GetActiveRowBrush();
        }

        /// <summary>
        /// Возвращает папку для временных файлов
        /// </summary>
        public static string GetTempPath()
        {
            // Recreates the folder if it was removed since start-up.
            EnsureTempPath();
            return _tempPath;
        }

        /// <summary>
        /// Возвращает уникальное имя файла для временного файла
        /// </summary>
        public static string GetTempFileName(string extension = ".tmp", string prephix = "")
        {
            // Creates the temp folder if it is missing.
            EnsureTempPath();

            // An extension without a leading dot gets one, so "pdf" and ".pdf" behave the same.
            if (!extension.StartsWith('.'))
            {
                extension = "." + extension;
            }
            // Path.GetRandomFileName gives a random name with its own short extension and creates
            // no file, so prefix "inv_" and "pdf" give something like
            // "<temp>\inv_k3j5q0wd.x2b.pdf". Uniqueness relies on randomness, not on a check of
            // the disk.
            return _tempPath + prephix + System.IO.Path.GetRandomFileName() + extension;
        }
        /// <summary>
        /// Формирует имя файла из общего префикса и временного имени с оригинальным файлом
        /// </summary>
        /// <param name="prephix">общий префикс</param>
        /// <param name="extension">оригинальное расширение файла</param>
        public static string GetTempFileNameByPrephix(string prephix, string extension = ".tmp")
        {
            // Suffixes start at 2. With "report" and "pdf" the result is report.pdf if that is
            // free, else report_2.pdf, report_3.pdf and so on up to the first name not on disk. No
            // file is created, so two callers can receive the same name.
            int counter = 2;
            if (!extension.StartsWith('.'))
            {
                extension = "." + extension;
            }
            string fileName = Path.Combine(_tempPath, prephix + extension);
            EnsureTempPath();
            bool fileExists = File.Exists(fileName);

            while (fileExists)
            {
                fileName = Path.Combine(_tempPath, prephix + "_" + counter + extension);
                fileExists = File.Exists(fileName);
                counter++;
            }
            return fileName;
        }

        private static void EnsureTempPath()
        {
            if (!System.IO.Directory.Exists(_tempPath))
            {
                System.IO.Directory.CreateDirectory(_tempPath);
            }
        }

        /// <summary>
        /// Очистить папку с временными файлами
        /// </summary>
        private static void CleanTemp()
        {
            // The folder is opened inside one try and deleted in separate loops, so a failure to
            // open it just leaves nothing to delete.
            IEnumerable<DirectoryInfo> directories = null;
            IEnumerable<FileInfo> files = null;

            try
            {
                var tmpPath = Settings.GetTempPath();
                if (!Directory.Exists(tmpPath))
                {
                    Directory.CreateDirectory(tmpPath);
                }
                var targetDirectory = new DirectoryInfo(tmpPath);
                if (targetDirectory != null)
                {
                    // These enumerations are lazy; entries are read while the loops below delete
                    // them.
                    directories = targetDirectory.EnumerateDirectories();
                    files = targetDirectory.EnumerateFiles();
                }
            }
            catch (Exception) { }

            if (directories != null)
            {
                foreach (var directoryInfo in directories)
                {
                    // Each delete has its own try, so a locked file or folder is skipped and the
                    // rest are still removed; subfolders are deleted recursively.
                    try
                    {
                        directoryInfo.Delete(true);
                    }
                    catch (Exception) { }
                }
            }
            if (files != null)
            {
                foreach (var fileInfo in files)
                {
                    try
                    {
                        fileInfo.Delete();
                    }
                    catch (Exception) { }
                }
            }
        }

        public static void ShowFileUsingDefaultApp(string filePath)
        {
            // The extension without its dot is compared with the PRNX print template format: such
            // files open in PreviewWindow, and all others through the shell's default association.
            // A path without an extension makes Substring(1) throw ArgumentOutOfRangeException.
            if (System.IO.Path.GetExtension(filePath).Substring(1) == PrintTemplateFileFormatSE.PRNX)
            {
                new PreviewWindow(null, filePath).Show();
            }
            else
            {
                // UseShellExecute lets a document path open with its associated program instead of
                // being started as an executable.
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = filePath,
                    UseShellExecute = true
                };
                System.Diagnostics.Process.Start(psi);
            }
        }

        public static int ProcessId()
        {
            if (!_processId.HasValue)
            {
                // The Process object is disposed right away; only its id is kept.
                using (var process = System.Diagnostics.Process.GetCurrentProcess())
                {
                    _processId = process.Id;
                }
            }
            return _processId.Value;
        }

        public static Guid GetMachineGuid()
        {
            // Windows stores a per-installation GUID under this local-machine key.
            string registryKeyPath = @"SOFTWARE\Microsoft\Cryptography";

            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryKeyPath))
                {
                    if (key != null)
                    {
                        Object o = key.GetValue("MachineGuid");
                        if (o != null)
                        {
                            return new Guid(o.ToString());
                        }
                    }
                }
            }
            catch (Exception) { }

            // Returned when the key or value is missing or unreadable, or when the value is not a
            // valid GUID.
            return Guid.Empty;
        }

        public static string GetHostName()
        {
            try
            {
                return System.Net.Dns.GetHostName();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static string GetDisplayResolution()
        {
            try
            {
                var displayInfo = "";
                // Sorting descending on Primary puts the primary screen first, since true sorts
                // after false. Two screens give "1920x1080, 1280x1024"; Substring(2) drops the
                // leading ", ", and with no screens it throws, so the catch returns an empty
                // string.
                foreach (var screen in System.Windows.Forms.Screen.AllScreens.OrderByDescending(p => p.Primary))
                {
                    displayInfo += $", {screen.Bounds.Width}x{screen.Bounds.Height}";
                }
                return displayInfo.Substring(2);
            }
            catch
            {
                return "";
            }
        }

        public static string GetDisplayeScale()
        {
            try
            {
                using (var form = new System.Windows.Forms.Form())
                {
                    // 96 DPI counts as 100 percent, so 144 DPI gives 1.5 and the string "150%".
                    var realScale = form.CreateGraphics().DpiX / 96f;
                    return $"{realScale * 100}%";
                }
            }
            catch
            {
                return "";
            }
        }

        private static void TextBoxSelectAll(object sender, RoutedEventArgs e)
        {
            // Selects all text and marks the double-click handled so it stops routing further.
            switch (sender)
            {
                case DateEdit dateEdit:
                    dateEdit.SelectAll();
                    e.Handled = true;
                    break;

                case PopupCalcEdit calcEdit:
                    calcEdit.SelectAll();
                    e.Handled = true;
                    break;
            }
        }
        public static string ConvertCaptionToControlName(string prefix, string caption)
        {
            // Each listed punctuation mark, space and line break becomes an underscore, so prefix
            // "col" and caption "Total (%)" give "col_Total____". Other characters, including
            // letters of any script, are kept.
            return prefix + "_" + caption.Replace(' ', '_')
                                         .Replace('\\', '_')
                                         .Replace('/', '_')
                                         .Replace('.', '_')
                                         .Replace(':', '_')
                                         .Replace('-', '_')
                                         .Replace('(', '_')
                                         .Replace(')', '_')
                                         .Replace(',', '_')
                                         .Replace('%', '_')
                                         .Replace('\'', '_')
                                         .Replace('’', '_')
                                         .Replace('`', '_')
                                         .Replace('?', '_')
                                         .Replace('+', '_')
                                         .Replace('$', '_')
                                         .Replace('․', '_')
                                         .Replace('\n', '_')
                                         .Replace('\r', '_');
        }

        /// <summary>
        /// Rebuilds the global Serilog logger and can be called again after login to add user
        /// properties. Without a configuration argument it takes IConfiguration from the container,
        /// which then must have been built by Init.
        /// </summary>
        public static void ConfigureLogger(IConfiguration configuration = null, Dictionary<string, string> additionalProperties = null)
        {
            if (configuration == null)
            {
                configuration = ServiceProvider.GetRequiredService<IConfiguration>();
            }

            bool isLoggerConfigurationPresent = false;
            // Only a top-level Serilog section switches to configuration-driven setup.
            foreach (IConfigurationSection section in configuration.GetChildren())
            {
                if (section.Key == "Serilog")
                {
                    isLoggerConfigurationPresent = true;
                    break;
                }
            }

            var loggerConfiguration = new LoggerConfiguration();

            if (isLoggerConfigurationPresent)
            {
                loggerConfiguration.ReadFrom.Configuration(configuration);
            }
            else
            {
                // Without that section, logging is fixed at warning level with a Seq sink whose
                // API key depends on IsBetaVersion.
                loggerConfiguration.MinimumLevel.Warning();
                string seqApiKey = IsBetaVersion ? "YOUR_SEQ_API_KEY_BETA" : "YOUR_SEQ_API_KEY";
                loggerConfiguration.WriteTo.Seq("http://203.0.113.10:5341/", Serilog.Events.LogEventLevel.Verbose, apiKey: seqApiKey);
            }

            // These enrichers are added in both cases: log context, machine name, system type,
            // process id and client version.
            loggerConfiguration.Enrich.FromLogContext()
                        .Enrich.WithMachineName()
                        .Enrich.WithProperty("Application", $"{SystemType.ToString()} WPF client")
                        .Enrich.WithProperty("ProcessId", ProcessId())
                        .Enrich.WithProperty("ClientVersion", AppVersion);

            // Null-conditional because Init calls this method before ServiceProvider exists.
            LoginService loginService = ServiceProvider?.GetRequiredService<LoginService>();
            if (loginService is not null && loginService.IsLoggedIn)
            {
                loggerConfiguration.Enrich.WithProperty("UserId", loginService.UserId)
                            .Enrich.WithProperty("UserName", loginService.UserName)
                            .Enrich.WithProperty("ServiceAddress", loginService.ServiceAddress)
                            .Enrich.WithProperty("Database", loginService.Database);
                // Additional properties are applied only when a user is logged in; otherwise they
                // are ignored.
                if (additionalProperties is not null)
                {
                    foreach (KeyValuePair<string, string> item in additionalProperties)
                    {
                        loggerConfiguration.Enrich.WithProperty(item.Key, item.Value);
                    }
                }
            }
            // The previous logger is flushed and closed before the new one is installed, so
            // buffered events are written out.
            Log.CloseAndFlush();
            Log.Logger = loggerConfiguration.CreateLogger();
            // Serilog's own internal errors are written to standard error.
            Serilog.Debugging.SelfLog.Enable(Console.Error);
        }

        public static void ErrorHandler(Exception ex, bool showMessage = true)
        {
            // Holds details from an API exception for ErrorWindow; null for every other kind.
            ExceptionInfo info = null;
            bool faultException = false;
            if (showMessage)
            {
                // Clears any busy cursor so the error window can be used.
                if (Mouse.OverrideCursor != null)
                {
                    Mouse.OverrideCursor = null;
                }
            }

            // First pass: known service, schema and client exceptions are rewritten. Later passes
            // see the result of earlier ones.
            FaultException fex = ex as FaultException;
            if (fex != null && fex.Code != null && !string.IsNullOrWhiteSpace(fex.Code.Name))
            {
                // Only the first character of the fault code name counts. "3001" gives "3" and
                // becomes ASException with code 16, "1…" gets code 64, and "2…" uses the
                // constructor without a code. Any other first character leaves the FaultException
                // unchanged, so it is logged below as unexpected.
                string errorCode = fex.Code.Name.Left(1);

                if (errorCode.InList(ServiceConsts.FaultInfoCode.Left(1), ServiceConsts.FaultWarningCode.Left(1), ServiceConsts.FaultErrorCode.Left(1)))
                {
                    if (errorCode == ServiceConsts.FaultInfoCode.Left(1))
                    {
                        ex = new ASException(fex.Message, 64);
                    }
                    else if (errorCode == ServiceConsts.FaultErrorCode.Left(1))
                    {
                        ex = new ASException(fex.Message, 16);
                    }
                    else
                    {
                        ex = new ASException(fex.Message);
                    }
                    faultException = true;
                }
            }
            else if (ex is EndpointNotFoundException)
            {
                // Endpoint and XML schema failures get a localized explanation, with the original
                // message after a "---" line.
                ex = new ASException($"{SME.Common.Resources.IBEndpointNotFound}\r\n---\r\n{ex.Message}", 48);
                faultException = true;
            }
            else if (ex is XmlSchemaValidationException)
            {
                ex = new ASException($"{SME.Common.Resources.XmlSchemaValidationError}\r\n---\r\n{ex.Message}", 48);
                faultException = true;
            }
            else if (ex is QuataVik.TaxService.ApiException)
            {
                // Tax service errors drop a localized prefix from the message and carry a title;
                // internet bank and open banking errors get their text from InternetBankHelper.
                ex = new ASException(ex.Message.Replace(SME.Common.Resources.EInvoicingError, ""), ex.InnerException) { Title = $"{SME.Common.Resources.EInvoicing}" };
            }
            else if (ex is QuataVik.InternetBank.APIClient.Core.ApiException apiException)
            {
                ex = new ASException($"{InternetBankHelper.GetIBApiExceptionMsg(apiException)}", ex.InnerException) { Title = $"{SME.Common.Resources.InternetBank}" };
            }
            else if (ex is QuataVik.OpenBanking.Api.Client.Core.ApiException obApiException)
            {
                ex = new ASException($"{InternetBankHelper.GetOBApiExceptionMsg(obApiException)}", ex.InnerException) { Title = $"{SME.Common.Resources.InternetBank}" };
            }

            // Second pass on the possibly replaced exception: a cloud REST status from 400 to 499,
            // such as 404, becomes a plain ASException, while a 500 is kept and logged below.
            if (ex is QuataVik.Cloud.Client.RESTException rest)
            {
                if ((int)rest.StatusCode >= 400 && (int)rest.StatusCode < 500)
                {
                    ex = new ASException(ex.Message);
                }
            }
            else if (ex is B2BException b2bEx)
            {
                // B2B errors are converted only for status 400 or 404.
                if (b2bEx.StatusCode == 400 || b2bEx.StatusCode == 404)
                {
                    ex = new ASException(ex.Message);
                }
            }
            else if (ex is ECRException ecrEx)
            {
                // ECR errors are converted for any code other than -1.
                if (ecrEx.ErrCode != -1)
                {
                    ex = new ASException(ex.Message);
                }
            }

            // Third pass: anything that is not an ASException, a common REST exception or a
            // REST-flagged API exception counts as unexpected. An inner SocketException is
            // replaced by the cloud-unavailable message without logging; everything else is
            // logged.
            if (!(ex is ASException || ex is SME.Common.Exceptions.RESTException || ex is SME.Client.ApiException api && api.IsRestException))
            {
                if (ex.InnerException is SocketException)
                {
                    ex = new ASException(SME.Common.Resources.CloudServicesUnavailable);
                }
                else
                {
                    Log.Error(ex, ex.Message);
                }
            }
            else if (ex is SME.Client.ApiException apiEx)
            {
                // Reached for REST-flagged API exceptions. Any status except 403 is converted
                // while keeping the field name and code, and ExceptionInfo is built from the
                // original exception in both cases.
                if (apiEx.IsRestException && apiEx.StatusCode != 403)
                {
                    ex = new ASException(apiEx.Message, apiEx.FieldName) { ErrorCode = apiEx.Code };
                }
                info = new ExceptionInfo()
                {
                    Details = apiEx.ErrorDetails,
                    StackTrace = apiEx.ServiceStackTrace,
                    IsRestException = apiEx.IsRestException,
                    Message = apiEx.InnerMessage ?? apiEx.Message,
                    Title = apiEx.Title
                };
            }
            else if (ex is SME.Common.Exceptions.RESTException rex)
            {
                // Common REST exceptions keep their field name and code in the new ASException.
                ex = new ASException(ex.Message, rex.FieldName) { ErrorCode = rex.Code };
            }

            // Both InvisibleException types suppress the window, and nothing is shown when
            // showMessage is false.
            if (showMessage && ex is not InvisibleException && ex is not SME.Common.Exceptions.InvisibleException)
            {
                ErrorWindow errorWindow = new ErrorWindow(ex, faultException, info);
                errorWindow.ShowDialog();
            }
        }

        internal static bool ShowTransactionsSupport()
        {
            // Only the listed system types support transactions.
            return SystemType switch
            {
                SystemTypes.Accountant or SystemTypes.Bank or SystemTypes.SalesManagement or SystemTypes.MarketPlace or SystemTypes.Trade => true,
                _ => false,
            };
        }

        /// <summary>
        /// Returns null when the file is missing, when neither section prefix holds the setting, or
        /// when reading fails. The default empty path fails the File.Exists check.
        /// </summary>
        public static string GetConfigValue(string settingName, string configFile = "")
        {
            try
            {
                if (File.Exists(configFile))
                {
                    XPathDocument xDoc = new XPathDocument(configFile);
                    XPathNavigator nav = xDoc.CreateNavigator();
                    // For "Server" under Trade, the query selects setting[@name='Server'] inside
                    // the section built from FirstSectionName, "Trade" and
                    // ".WPFClient.MySettings". SecondSectionName is tried only when that finds
                    // nothing.
                    string query = @"/configuration/applicationSettings/{0}.{1}.WPFClient.MySettings/setting[@name='{2}']";

                    XPathNavigator node = nav.SelectSingleNode(string.Format(query, FirstSectionName, SystemType.ToString(), settingName));
                    if (node != null)
                    {
                        return node.Value;
                    }
                    else
                    {
                        node = nav.SelectSingleNode(string.Format(query, SecondSectionName, SystemType.ToString(), settingName));
                        if (node != null)
                        {
                            return node.Value;
                        }
                    }
                }
            }
            catch (Exception) { }

            return null;
        }

        public static void RestoreWindowSize(System.Windows.Window wnd, RegistryKey rk, double defaultWidth, double defaultHeight)
        {
            // rk must not be null. A missing value returns the default, while text that is not a
            // number, or a value of zero or less, also falls back to it: "812.5" is used as is,
            // and "0" gives the default width.
            if (double.TryParse(rk.GetValue("Width", defaultWidth).ToString(), out double w))
            {
                if (w > 0)
                {
                    wnd.Width = w;
                }
                else
                {
                    wnd.Width = defaultWidth;
                }
            }
            else
            {
                wnd.Width = defaultWidth;
            }
            if (double.TryParse(rk.GetValue("Height", defaultHeight).ToString(), out double h))
            {
                if (h > 0)
                {
                    wnd.Height = h;
                }
                else
                {
                    wnd.Height = defaultHeight;
                }
            }
            else
            {
                wnd.Height = defaultHeight;
            }
        }

        public static string GetExportDirectory()
        {
            // Uses the stored directory, or the current directory when none is stored or the
            // stored one no longer exists.
            string pathString = RegistryHelper.ReadStringFromRegistry("ExportDirectory", "", Directory.GetCurrentDirectory());

            if (!Directory.Exists(pathString))
            {
                pathString = Directory.GetCurrentDirectory();
            }

            return pathString;
        }

        public static string BackupExtension
        {
            get
            {
                // Backup extension per system type; Accountant differs between public sector and
                // others, and unknown types get a generic extension.
                switch (SystemType)
                {
                    case SystemTypes.Trade:
                        return "ast";
                    case SystemTypes.MarketPlace:
                        return "asmp";
                    case SystemTypes.Accountant:
                        return ConfigHelper.IsPublicSector ? "asps" : "asb";
                    case SystemTypes.SalesManagement:
                        return "assm";
                    case SystemTypes.ShopAccount:
                        return "assa";
                    case SystemTypes.Bank:
                        return "asbk";
                    default:
                        return "asnn";
                }
            }
        }

        public static string NewBackupExtension
        {
            get
            {
                // The same extension for every system type.
                return "bak";
            }
        }

        public static string DropBoxAppKey
        {
            get
            {
                // One key per listed system type; all others get an empty string.
                switch (SystemType)
                {
                    case SystemTypes.Trade:
                        return "YOUR_DROPBOX_APP_KEY_TRADE";
                    case SystemTypes.Accountant:
                        return "YOUR_DROPBOX_APP_KEY_ACCOUNTANT";
                    case SystemTypes.SalesManagement:
                        return "YOUR_DROPBOX_APP_KEY_SALESMANAGEMENT";
                    default:
                        return string.Empty;
                }
            }
        }

        public static string GetApplicationToken()
        {
            // The token is reused only when it is not blank and ADHelper.CheckExpiration accepts
            // the stored expiration with a 30-minute span. The cast relies on _expiration having
            // been set with the token by the lines below.
            if (!string.IsNullOrWhiteSpace(_applicationToken) && ADHelper.CheckExpiration((int)_expiration, new TimeSpan(0, 30, 0)))
            {
                return _applicationToken;
            }

            // Fetching goes through CreateApiClient, so it throws while offline unless allowed;
            // the client fingerprint is sent with the request.
            _applicationToken = CreateApiClient().ApplicationToken.GetApplicationToken(RESTClient.GetFingerPrint());
            _expiration = ADHelper.GetTokenExpiration(_applicationToken);

            return _applicationToken;
        }

        public static void ClearApplicationToken()
        {
            // Both fields are reset together, so the next GetApplicationToken call fetches a new
            // token.
            _applicationToken = "";
            _expiration = null;
        }

        public static bool OfflineModeIsAvailable
        {
            get
            {
                // Computed once from the registry: offline mode is available when the last used
                // key is in the stored list of keys that allow it. The setter overrides the cached
                // result.
                if (_offlineModeIsAvailable is null)
                {
                    string[] availableKeys = RegistryHelper.ReadStringArrayFromRegistry("OfflineModeAvailableKeys", "");
                    string currentKey = RegistryHelper.ReadStringFromRegistry("LastKeySNRegKey", "");

                    _offlineModeIsAvailable = availableKeys.Contains(currentKey);
                }

                return (bool)_offlineModeIsAvailable;
            }
            set
            {
                _offlineModeIsAvailable = value;
            }
        }

        public static bool DocAutoSaveIsAvailable
        {
            get
            {
                // Only Trade supports document auto-save.
                return SystemType switch
                {
                    SystemTypes.Trade => true,
                    _ => false,
                };
            }
        }

        /// <summary>
        /// Switches DialogService and LayoutService to their SQLite instances and makes
        /// ThrowExceptionIfOffline throw.
        /// </summary>
        public static bool IsOffline { get; set; } = false;

        /// <summary>
        /// While true, ThrowExceptionIfOffline does not throw even when IsOffline is set.
        /// </summary>
        public static bool AllowOpInOfflineMode { get; set; } = false;

        public static void ThrowExceptionIfOffline()
        {
            if (IsOffline && !AllowOpInOfflineMode)
            {
                throw new ASException(SME.Common.Resources.InvalidOperationForBrokenConnection);
            }
        }
    }
}
