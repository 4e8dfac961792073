/*
 * Runs the cloud sign-in dialog: it signs the user in through MSAL via ADHelper, asks the cloud
 * for the user's license keys and databases, and on OK binds the chosen database to
 * Settings.LoginService before closing with a true DialogResult. The constructor restores saved
 * logins and preferences from the current user's registry. The first Activated event tries a
 * silent token and then an interactive one, and CloudLoginDone turns the result into the key links
 * and the database list. Picking a different user in the login popup clears the cache and repeats
 * that sign-in. _authResult, _userLoginResponse, _dbList and _selectedDatabase carry state between
 * these steps, so OK does nothing until a sign-in has filled them. When ConfigHelper.PrilaLorLogin
 * is set, an admin flow uses ApiClient.AdminCloud and its own registry values instead.
 */
#nullable disable
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Cloud;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Localizers;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Identity.Client;
using Microsoft.Win32;
using Serilog;
using ILogger = Serilog.ILogger;
using Settings = QuataVik.SME.Core.UI.Settings;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// Логика взаимодействия для CloudLoginWindow.xaml
    /// </summary>
    public partial class  CloudLoginWindow: ThemedWindow
    {
        /// <summary>
        /// MSAL result of the last sign-in; null means signed out. It is written by the Activated
        /// and popup handlers and read by CloudLoginDone, the key links and both OK paths.
        /// </summary>
        private AuthenticationResult _authResult;
        /// <summary>
        /// Cloud login answer holding the user's keys and databases. It is null in admin mode,
        /// where CloudLoginDone returns before setting it, and it is reset to null on sign-out or
        /// when the current user is removed.
        /// </summary>
        private UserLoginResponseV2 _userLoginResponse;
        /// <summary>
        /// Database whose Service and DBService addresses feed SetLoginInfo on OK. It is set from
        /// the last used id in CloudLoginDone, from the editor's selection, or from the demo grant.
        /// </summary>
        private AvailableDatabase _selectedDatabase;
        /// <summary>
        /// Unfiltered database list from the login answer, used to map the editor's selected name
        /// back to its AvailableDatabase.
        /// </summary>
        private List<AvailableDatabase> _cloudDBSourceList;
        /// <summary>
        /// Databases actually offered in CloudDBList. Both OK paths turn the chosen name into an id
        /// through this list.
        /// </summary>
        private List<Database> _dbList;
        /// <summary>
        /// Items of the LoginName editor: saved logins first, with the "another user" entry added
        /// last by the constructor.
        /// </summary>
        private readonly BindingList<User> _users = new BindingList<User>();
        /// <summary>
        /// Recent login names, with the last login first. They are cut to _loginHintsMaxCount when
        /// loaded.
        /// </summary>
        private readonly BindingList<string> _loginHints;
        /// <summary>
        /// Caps the loaded login hints, the stored recent-login list and the number of key links
        /// shown before a "+N" link.
        /// </summary>
        private const int _loginHintsMaxCount = 10;
        /// <summary>
        /// Activated fires each time the window regains focus, so this flag limits the automatic
        /// sign-in to the first activation.
        /// </summary>
        private bool _firstActivated;
        /// <summary>
        /// Login name passed to the interactive sign-in to prefill the account. It comes from the
        /// registry and is replaced when a user is picked in the popup.
        /// </summary>
        private string _loginHint;
        /// <summary>
        /// Builds the form from saved state: the login list from the CloudLogIns subkey, checkbox
        /// and last-login values from the main key, and the recent-login hints. It wires the
        /// handlers last, so the first Activated event starts sign-in with everything loaded.
        /// </summary>
        public CloudLoginWindow()
        {
            InitializeComponent();

            // Makes the window the binding source for its own XAML.
            DataContext = this;

            Owner = Settings.HostingEnvironment;
            _firstActivated = true;
            _authResult = null;

            CloudDBList.CodeEdit.FontSize = 13;
            CloudDBList.IsRequired = false;
            CloudDBList.Owner = this;
            CloudDBList.ShowComment = false;

            // The inner editor of the database picker takes its look from a style in the window's
            // resources.
            CloudDBList.InnerCodeEdit.Style = (Style)Resources["DBListInnerCodeEditStyle"];

            string lastLogins = "";
            var users = new List<User>();

            // The main key opens read-only and is null when it doesn't exist yet, which is handled
            // below as a first run.
            using (var localMachine = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey))
            {
                // CreateSubKey creates CloudLogIns when it is missing. Each value name in it is a
                // login mail and its data is the display name.
                using (var sub = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\CloudLogIns"))
                {                    
                    if (sub != null)
                    {
                        foreach (var mail in sub.GetValueNames())
                        {
                            string name = (string)sub.GetValue(mail, "");
                            // Saved logins get a default icon. LoginName_Open replaces the images
                            // when the popup opens.
                            users.Add(new User { Name = name, Mail = mail, Image = ImageService.GetImage("user_24in32"), UserVisible = "Visible", OtherVisible = "Collapsed" });
                        }
                    }
                }

                if (localMachine != null)
                {
                    // Admin mode reads its own set of values, so its last login, object id and
                    // database never mix with the normal ones.
                    if (ConfigHelper.PrilaLorLogin)
                    {
                        // A missing value defaults to "1", so saving the user is on until the user
                        // turns it off.
                        SaveUser.IsChecked = (string)localMachine.GetValue("CloudSaveUserPrilaLor", "1") == "1" ? true : false;
                        _loginHint = (string)localMachine.GetValue("CloudLastPrilaLorLogin", "");
                        _lastADB2CLogin = (string)localMachine.GetValue("LastADB2CLoginPrilaLor", "");
                        _lastCloudDBId = (int)localMachine.GetValue("CloudLastDBIdPrilaLor", 0);
                    }
                    else
                    {
                        SaveUser.IsChecked = (string)localMachine.GetValue("CloudSaveUser", "1") == "1" ? true : false;
                        _loginHint = (string)localMachine.GetValue("CloudLastLogin", "");
                        _lastADB2CLogin = (string)localMachine.GetValue("LastADB2CLogin", "");
                        var CloudLastDB = (string)localMachine.GetValue("LastDB", "");
                        // The comma-separated recent-login list is read only in normal mode, so
                        // admin mode starts with at most the last login as a hint.
                        lastLogins = (string)localMachine.GetValue("CloudLastLogins", "");
                        // Public-sector installs keep a separate last-database id, matching the
                        // values AddDataToRegistry writes.
                        _lastCloudDBId = ConfigHelper.IsPublicSector ? (int)localMachine.GetValue("CloudLastPSDBId", 0) : (int)localMachine.GetValue("CloudLastDBId", 0);
                    }
                }
                else
                {
                    // No settings key at all, so saving the user defaults to on.
                    SaveUser.IsChecked = true;
                }
            }
            // The list order fixes the indexes used below: Armenian 0, English 1, Russian 2.
            var langList = new List<LanguageComboBoxItem>
            {
                new LanguageComboBoxItem
                {
                    Image = ImageService.GetImage("flag_armenia_16.svg"),
                    LanguageCode = "hy-AM",
                    LanguageCaption = "Հայերեն"
                },
                new LanguageComboBoxItem
                {
                    Image = ImageService.GetImage("flag_great_britain_16.svg"),
                    LanguageCode = "en-US",
                    LanguageCaption = "English"
                },
                new LanguageComboBoxItem
                {
                    Image = ImageService.GetImage("flag_russia_16.svg"),
                    LanguageCode = "ru-RU",
                    LanguageCaption = "Russian"
                }
            };

            language.ItemsSource = langList;

            language.Background = Settings.GetEditorBackground();
            language.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Language_SelectionChanged).Handler;
            // Any language other than Armenian or English selects index 2, the Russian entry.
            language.SelectedIndex = LanguageService.IsArmenian 
                ? 0 
                : LanguageService.IsEnglish 
                    ? 1 
                    : 2;


            // An empty stored list splits into a single empty string, which the hint loop below
            // skips.
            var logins = lastLogins.Split(',');
            _loginHints = new BindingList<string>();

            if (users != null)
            {
                foreach (var user in users)
                {
                    // Logins saved with an empty display name show their mail instead.
                    if (string.IsNullOrWhiteSpace(user.Name))
                    {
                        user.Name = user.Mail;
                    }
                    _users.Add(user);
                }
            }

            // The last login goes in first, so it is hint 0 and the duplicate check below drops
            // its repeat from the list.
            if (!string.IsNullOrWhiteSpace(_loginHint))
            {
                _loginHints.Add(_loginHint.Trim());
            }

            foreach (var login in logins)
            {
                var trimmedLoginHint = login.Trim();

                // Blank entries and exact duplicates are skipped. The comparison is
                // case-sensitive.
                if (!string.IsNullOrEmpty(trimmedLoginHint) && !_loginHints.Any(hint => hint == trimmedLoginHint))
                {
                    _loginHints.Add(trimmedLoginHint);
                }

                // Example: a last login plus 12 stored logins yields 10 hints, and the remaining
                // entries are never read.
                if (_loginHints.Count >= _loginHintsMaxCount)
                {
                    break;
                }
            }

            // The "another user" entry is recognised by a non-empty Other and has no Mail. It
            // shows the Other part instead of the user part.
            var anotherUser = new User {  Other = Common.Resources.AnotherUser, UserVisible = "Collapsed", OtherVisible = "Visible" };

            _users.Add(anotherUser);
            LoginName.ItemsSource = _users;

            Activated += new SafeEventHandler<EventArgs>(CloudLoginWindowBase_Activated).Handler;
            Unloaded += new SafeEventHandler<RoutedEventArgs>(CloudLoginWindow_Unloaded).Handler;

            OkButton.Click += new SafeEventHandler<RoutedEventArgs>(OkButton_Click).Handler;

            CloseTitleButton.Click += new SafeEventHandler<RoutedEventArgs>(CloseButton_Click).Handler;

            LoginName.Spin += new SafeEventHandler<SpinEventArgs>(LoginName_Spin).Handler;
            LoginName.PopupOpening += new SafeEventHandler<RoutedEventArgs>(LoginName_Open).Handler;
            LoginName.PopupClosed += new SafeEventHandler<ClosePopupEventArgs>(LoginName_PopupClosed).Handler;

            CloudDBList.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CloudDBList_EditValueChanged).Handler;
            ASFontHelper.SetFontSettings(this);
        }

        /// <summary>
        /// Reapplies every localized text after a language change. The "another user" entry is
        /// rewritten so its Other text keeps matching Common.Resources.AnotherUser, which
        /// LoginName_PopupClosed compares against. SetOfferInfo rebuilds the offer sentence in the
        /// new language.
        /// </summary>
        private void ReloadCaptions()
        {
            TBWorkBegin.Text = Common.Resources.Login;

            if (ConfigHelper.PrilaLorLogin)
            {
                // Admin mode marks the title with a fixed suffix.
                TBWorkBegin.Text += "(AS admin)";
            }
            
            TBUserName.Text = Common.Resources.UserName;
            SaveUser.Content = Common.Resources.SaveUser;
            TBDatabase.Text = Common.Resources.Database;
            TBAvailableKeys.Text = Common.Resources.AvailableKeys;
            OkButton.Content = Common.Resources.Ok;
            CancelButton.Content = Common.Resources.Cancel;

            foreach (var user in _users)
            {
                if (!string.IsNullOrWhiteSpace(user.Other))
                {
                    user.Other = Common.Resources.AnotherUser;
                }
            }

            SetOfferInfo();
        }

        /// <summary>
        /// Saves the culture code, then refreshes this window, the host window's captions and the
        /// localizer. Errors are passed to Settings.ErrorHandler and not rethrown to the caller.
        /// </summary>
        private void SetLanguageInRegistry(object value)
        {
            try
            {
                RegistryHelper.StoreToRegistry("Culture", value);

                ReloadCaptions();
                Settings.HostingEnvironment.ReloadControlCaptions();
                Localizer.Configure();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        private void Language_SelectionChanged(object sender, EditValueChangedEventArgs e)
        {
            // SetLanguage runs first, so LanguageService already holds the new language when the
            // captions are reloaded.
            LanguageComboBoxItem sel = ((LanguageComboBoxItem)e.NewValue);
            SetLanguage(sel.LanguageCode);
            SetLanguageInRegistry(sel.LanguageCode);
        }

        /// <summary>
        /// Maps a culture code to the language service. An unknown code leaves the current language
        /// unchanged.
        /// </summary>
        private static void SetLanguage(string selectedItem)
        {
            if (selectedItem == "hy-AM")
            {
                LanguageService.Language = Common.Language.Armenian;
            }
            else if (selectedItem == "en-US")
            {
                LanguageService.Language = Common.Language.English;
            }
            else if (selectedItem == "ru-RU")
            {
                LanguageService.Language = Common.Language.Russian;
            }
        }

        /// <summary>
        /// The title bar's close button ends the dialog with a false result.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            SetDialogResult(false);
        }

        /// <summary>
        /// WPF throws InvalidOperationException when DialogResult is set on a window not shown with
        /// ShowDialog. Swallowing it lets the same close path run whether or not the window is
        /// modal.
        /// </summary>
        private void SetDialogResult(bool result)
        {
            try
            {
                DialogResult = result;
            }
            catch (InvalidOperationException)
            {

            }
        }

        /// <summary>
        /// Reads WPF's private _showingAsDialog field through reflection. It returns false when the
        /// field can't be found or holds no bool.
        /// </summary>
        private bool IsModal()
        {
            var showingAsDialog = typeof(Window).GetField(
              "_showingAsDialog",
              BindingFlags.Instance | BindingFlags.NonPublic);

            var value = showingAsDialog?.GetValue(this);

            return value is bool && (bool)value;
        }

        /// <summary>
        /// Runs the automatic sign-in once. It takes the account from ADHelper, or looks up the
        /// saved object id when save-user is on. It tries a silent token and falls back to the
        /// interactive prompt, then lets CloudLoginDone fill the form. A cancelled or denied prompt
        /// still reaches CloudLoginDone, which then clears the form.
        /// </summary>
        private async void CloudLoginWindowBase_Activated(object sender, EventArgs e)
        {
            if (_firstActivated)
            {
                _firstActivated = false;
                IAccount account = null;

                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    // Looking up the saved account by object id is done only when no account is
                    // held yet and the user chose to be remembered. Otherwise the held account is
                    // used, which may be null.
                    if (ADHelper.Account == null && SaveUser.IsChecked.Value)
                    {
                        account = await ADHelper.GetAccountAsync(_lastADB2CLogin);
                    }
                    else
                    {
                        account = ADHelper.Account;
                    }

                    // The offer text is set before any token request, so it is shown even if
                    // sign-in fails and the method returns early.
                    SetOfferInfo();

                    _authResult = null;

                    if (account != null)
                    {
                        try
                        {
                            // Any silent failure, such as an expired refresh or interaction being
                            // required, leaves _authResult null so the interactive prompt follows.
                            _authResult = await ADHelper.AcquireTokenSilentAsync(account);
                        }
                        catch (Exception)
                        {
                            _authResult = null;
                        }
                    }

                    if (_authResult == null)
                    {
                        try
                        {
                            // The wait cursor is removed so the user can work with the sign-in
                            // prompt. That is also why the early returns below leave no wait
                            // cursor behind.
                            Mouse.OverrideCursor = null;
                            _authResult = await ADHelper.AcquireTokenInteractiveAsync(null, _loginHint, new WindowInteropHelper(this).Handle);
                        }
                        catch (MsalClientException ex)
                        {
                            // A user cancel is not reported: _authResult stays null and
                            // CloudLoginDone resets the form. Any other client error is reported
                            // and stops here.
                            if (ex.ErrorCode != MsalError.AuthenticationCanceledError)
                            {
                                Settings.ErrorHandler(ex, true);
                                return;
                            }
                        }
                        catch (MsalServiceException ex)
                        {
                            // A service AccessDenied is treated like a cancel. Any other service
                            // error is reported and stops here.
                            if (ex.ErrorCode != MsalError.AccessDenied)
                            {
                                Settings.ErrorHandler(ex, true);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            Settings.ErrorHandler(ex, true);
                            return;
                        }
                    }
                    // The wait cursor comes back for the synchronous cloud call inside
                    // CloudLoginDone.
                    if (Mouse.OverrideCursor == null)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;
                    }
                    CloudLoginDone();
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                }

                // Reached after CloudLoginDone or the outer catch. The early returns above skip it
                // but had already cleared the cursor.
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Shows the terms-of-offer sentence with a link only for the Accountant, Trade and
        /// SalesManagement system types, and hides it otherwise. Inlines are cleared first, so the
        /// repeated calls from ReloadCaptions replace the sentence instead of appending to it.
        /// </summary>
        private void SetOfferInfo()
        {
            OfferStack.Visibility = Visibility.Collapsed;
            if (Settings.SystemType == SystemTypes.Accountant 
                || Settings.SystemType == SystemTypes.Trade
                || Settings.SystemType == SystemTypes.SalesManagement)
            {
                OfferStack.Visibility = Visibility.Visible;
                TBOffer.Inlines.Clear();

                Hyperlink linkOffer = new Hyperlink(new Run(Common.Resources.Open));
                linkOffer.Tag = Common.Resources.Open;
                // The link opens the offer document through NavigateToOffer.
                linkOffer.Click += new SafeEventHandler<RoutedEventArgs>(NavigateToOffer).Handler;
                if (Settings.SystemType == SystemTypes.Accountant)
                {
                    TBOffer.Inlines.Add(new Run(Common.Resources.AgreeWithTermsAndConditionsAcc));
                }
                else if (Settings.SystemType == SystemTypes.Trade)
                {
                    TBOffer.Inlines.Add(new Run(Common.Resources.AgreeWithTermsAndConditionsTrade));
                }
                else if (Settings.SystemType == SystemTypes.SalesManagement)
                {
                    TBOffer.Inlines.Add(new Run(Common.Resources.AgreeWithTermsAndConditionsSalesManagement));
                }
                TBOffer.Inlines.Add(new Run(" "));
                TBOffer.Inlines.Add(linkOffer);
            }
        }

        /// <summary>
        /// Turns the sign-in result into form state. In admin mode it lists databases from the
        /// admin API and stops. In normal mode it stores the account, calls the cloud user login
        /// and fills the login list, key links and databases. With a null result it clears the
        /// stored object id and empties every field, so nothing of a previous user stays visible.
        /// </summary>
        private void CloudLoginDone()
        {
            if (_authResult != null)
            {
                if (ConfigHelper.PrilaLorLogin)                
                {                    
                    var httpClient = new HttpClient();
                    ApiClient adminClient = new ApiClient(ConfigHelper.PrilaLorLoginBaseURL, null, httpClient);
                    // The Trade system code is passed only when running as Trade. Any other system
                    // type passes null.
                    _dbList = adminClient.AdminCloud.GetAvailableDatabases(_authResult.AccessToken, Settings.SystemType == SystemTypes.Trade ? (short)SystemTypes.Trade : null);

                    CloudDBList.DataView = new AvailableDatabases(_dbList);
                    // The last used database is preselected by id, or nothing when it is not in
                    // the list.
                    CloudDBList.Code = _dbList.FirstOrDefault(p => p.Id == _lastCloudDBId)?.Name ?? "";

                    // Text shows the name, and DataContext holds the login that
                    // RemoveUser_Button_Click compares with.
                    LoginName.Text = _authResult.Account.Username;
                    LoginName.DataContext = _authResult.Account.Username;
                    // Admin mode skips the registry, the cloud user login and the keys. Its
                    // settings are written later by AddDataForPrilaLorUser.
                    return;
                }

                // Keeping the account in ADHelper lets a later first activation reuse it without
                // the registry lookup.
                ADHelper.Account = _authResult.Account;

                using (var sub = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                {
                    if (sub != null)
                    {
                        // The object id is what the constructor reads back as _lastADB2CLogin for
                        // GetAccountAsync on the next start.
                        sub.SetValue("LastADB2CLogin", ADHelper.GetObjectId(_authResult.Account));
                        sub.SetValue("CloudSaveUser", SaveUser.IsChecked.Value ? "1" : "0");
                    }
                }
                // The client is disposed in the finally block whether or not the login call
                // succeeds.
                var client = new CloudClient("", Settings.B2BCloudBaseAddress)
                {
                    UserToken = _authResult.AccessToken
                };

                try
                {
                    var request = new UserLoginRequestV2()
                    {
                        Localization = (short)Settings.Localization,
                        ProcessId = Settings.ProcessId(),
                        Workstation = Environment.MachineName,
                        Application = (short)Settings.SystemType
                    };

                    // Blocking call on the UI thread; callers keep the wait cursor up while it
                    // runs.
                    _userLoginResponse = client.PRIVIDEX.UserLogin(request);

                    // A null answer leaves the keys and database list as they were.
                    if (_userLoginResponse != null)
                    {
                        RefreshLoginHintsInRegistry();
                        StoreOfflineModeInfoInRegistry();

                        // The display name prefers the user description and falls back to the
                        // login name.
                        var userName = string.IsNullOrWhiteSpace(_userLoginResponse.UserDescription) ? _userLoginResponse.UserName : _userLoginResponse.UserDescription;
                        using (var sub = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + "\\CloudLogIns"))
                        {
                            if (sub != null)
                            {
                                var oldname = sub.GetValue(_userLoginResponse.UserName, "").ToString();
                                // Example: no saved value gives oldname "", so the value is
                                // written and a new entry is put at the top. A saved "A" with a
                                // current "B" rewrites the value and renames the matching entries.
                                // A saved name equal to the current one changes nothing.
                                if (string.IsNullOrWhiteSpace(oldname) || oldname != userName)
                                {
                                    sub.SetValue(_userLoginResponse.UserName, userName);

                                    if (oldname != userName && !string.IsNullOrWhiteSpace(oldname))
                                    {
                                        foreach (var user in _users)
                                        {
                                            if (user.Mail == _userLoginResponse.UserName)
                                            {
                                                user.Name = userName;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        _users.Insert(0, new User { Name = userName, Mail = _userLoginResponse.UserName, UserVisible = "Visible", OtherVisible = "Collapsed" });
                                    }
                                }
                            }
                        }

                        // The signed-in login joins the in-memory hints at the front unless it is
                        // already there.
                        if (!_loginHints.Contains(_userLoginResponse.UserName))
                        {
                            _loginHints.Insert(0, _userLoginResponse.UserName);
                        }

                        LoginName.Text = userName;
                        // DataContext keeps the login name itself while Text may show the
                        // description.
                        LoginName.DataContext = _userLoginResponse.UserName;

                        // With no keys a message replaces the key list. OK then offers the demo
                        // instead of a database.
                        if (_userLoginResponse.AvailableKeys == null || _userLoginResponse.AvailableKeys.Count == 0)
                        {
                            TBKeys.Text = "";
                            TBAvailableKeys.Text = Common.Resources.KeyWasNotFound;
                        }
                        else
                        {
                            TBKeys.Inlines.Clear();
                            int aKeysCount = _userLoginResponse.AvailableKeys.Count;
                            // Example: 13 keys show 10 serial links followed by a "+3" link that
                            // opens the full list.
                            int aKeysDisplayCount = Math.Min(_loginHintsMaxCount, aKeysCount);
                            int aKeysDiffCount = aKeysCount - aKeysDisplayCount;

                            var isFirstKey = true;
                            foreach (var key in _userLoginResponse.AvailableKeys.Take(aKeysDisplayCount))
                            {
                                if (!isFirstKey)
                                {
                                    TBKeys.Inlines.Add(new Run(" "));
                                }

                                isFirstKey = false;

                                // The serial in Tag is how SerialHyperlinkRequestNavigate finds
                                // the clicked key.
                                Hyperlink linkSerial = new Hyperlink(new Run(key.Serial));
                                linkSerial.Tag = key.Serial;
                                linkSerial.Click += new SafeEventHandler<RoutedEventArgs>(SerialHyperlinkRequestNavigate).Handler;
                                TBKeys.Inlines.Add(linkSerial);
                            }
                            TBKeys.IsEnabled = true;
                            if (aKeysDiffCount > 0)
                            {
                                TBKeys.Inlines.Add(new Run(" "));
                                Hyperlink linkAditionalKeys = new Hyperlink(new Run($"+{aKeysDiffCount} {Common.Resources.Key.ToLower()}"));
                                linkAditionalKeys.Tag = "More";
                                // The "+N" link colour follows the dark or light theme.
                                linkAditionalKeys.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#d2dbd5" : "#444444");
                                linkAditionalKeys.FontWeight = FontWeights.SemiBold;
                                linkAditionalKeys.Click += new SafeEventHandler<RoutedEventArgs>(MoreKeysHyperlinkRequestNavigate).Handler;
                                TBKeys.Inlines.Add(linkAditionalKeys);                                
                            }
                        }

                        _cloudDBSourceList = _userLoginResponse.AvailableDatabases;
                        if (_cloudDBSourceList != null)
                        {
                            _dbList = new List<Database>();
                            string lastDBName = "";

                            // Only databases allowing the new UI and matching the install's
                            // public-sector mode are offered. The one with the last used id also
                            // becomes _selectedDatabase.
                            foreach (var d in _cloudDBSourceList.Where(d => d.AllowNewUI && d.PSMode == ConfigHelper.IsPublicSector))
                            {
                                _dbList.Add(new Database
                                {
                                    Id = d.Id,
                                    Name = d.Name,
                                    Caption = d.Caption,
                                    IsBlocked = d.IsBlocked,
                                    DisableOldUI = d.DisableOldUI
                                });
                                if (d.Id == _lastCloudDBId)
                                {
                                    lastDBName = d.Name;
                                    _selectedDatabase = d;
                                }                                
                            }
                            // With no last-used match, the alphabetically first offered name is
                            // chosen.
                            if (string.IsNullOrWhiteSpace(lastDBName) && _dbList.Count > 0)
                            {                                
                                lastDBName = _dbList.OrderBy(x => x.Name).First().Name;
                            }
                            CloudDBList.DataView = new AvailableDatabases(_dbList);
                            // The chosen name is set only when it exists in the source list.
                            // Otherwise the editor keeps its value.
                            if (_cloudDBSourceList.Any(p => p.Name == lastDBName))
                            {
                                CloudDBList.Code = lastDBName;
                            }
                        }
                    }
                }
                finally
                {
                    client?.Dispose();
                }
            }
            else
            {
                // Sign-out state: the account, the login answer and the stored object id are
                // cleared, while the save-user choice is still written.
                ADHelper.Account = null;
                _userLoginResponse = null;
                using (var sub = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                {
                    if (sub != null)
                    {
                        sub.SetValue("LastADB2CLogin", "");
                        sub.SetValue("CloudSaveUser", SaveUser.IsChecked.Value ? "1" : "0");
                    }
                }
                TBKeys.Text = "";
                CloudDBList.DataView = new AvailableDatabases(new List<Database>());
                LoginName.Text = "";
                LoginName.DataContext = "";

                CloudDBList.Code = "";
            }
        }

        /// <summary>
        /// Saves the serials of keys that allow offline mode as a string array, or an empty string
        /// when none do.
        /// </summary>
        private void StoreOfflineModeInfoInRegistry()
        {
            var availableOfflineSerials = _userLoginResponse.AvailableKeys
                .Where(x => x.OfflineModeIsAvailable)
                .Select(x => x.Serial);

            if (availableOfflineSerials.Any())
            {
                RegistryHelper.StoreStringArrayToRegistry("OfflineModeAvailableKeys", availableOfflineSerials.ToArray());
            }
            else
            {
                RegistryHelper.StoreToRegistry("OfflineModeAvailableKeys", "");
            }            
        }

        /// <summary>
        /// Maps the chosen database name back to its AvailableDatabase. Admin mode skips it because
        /// its OK path doesn't use _selectedDatabase.
        /// </summary>
        private void CloudDBList_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue != null && !ConfigHelper.PrilaLorLogin)
            {
                _selectedDatabase = _cloudDBSourceList?.FirstOrDefault(p => p.Name == (string)e.NewValue);
            }
        }

        /// <summary>
        /// Opens the license window for the clicked key, found by the serial kept in the link's
        /// Tag, and passes the current access token.
        /// </summary>
        private void SerialHyperlinkRequestNavigate(object sender, RoutedEventArgs e)
        {
            if (_authResult != null)
            {
                var serial = ((Hyperlink)sender).Tag.ToString();

                var onlineLicensesWindow = new OnlineLicensesWindow(
                    _userLoginResponse.AvailableKeys.FirstOrDefault(key => key.Serial == serial),
                    _authResult.AccessToken);

                onlineLicensesWindow.ShowDialog();                
            }
        }

        /// <summary>
        /// Opens the full key list, centred on screen and owned by the host window.
        /// </summary>
        private void MoreKeysHyperlinkRequestNavigate(object sender, RoutedEventArgs e)
        {
            if (_authResult != null)
            {
                var searchLicenseKeyWindow = new MoreLicenseKeysWindow(
                    _userLoginResponse.AvailableKeys,
                    _authResult.AccessToken)
                {
                    Owner = Settings.HostingEnvironment,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };

                searchLicenseKeyWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Shell execution hands the offer document to the system's default handler.
        /// </summary>
        private void NavigateToOffer(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = "https://www.vendor.example/data/oferta.pdf",
                UseShellExecute = true
            });
        }

        /// <summary>
        /// Makes the current login the last one and moves it to the front of the stored recent
        /// list, dropping blanks and duplicates and keeping at most _loginHintsMaxCount. Example:
        /// stored "b@x, a@x ,b@x" for user a@x is trimmed, loses a@x, is reduced to "b@x" and is
        /// saved as "a@x,b@x".
        /// </summary>
        private void RefreshLoginHintsInRegistry()
        {
            using (var sub = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
            {
                if (sub != null)
                {
                    sub.SetValue("CloudLastLogin", _userLoginResponse.UserName);
                    var cloudLastLogins = (string)sub.GetValue("CloudLastLogins", "");
                    var inLoginHints = cloudLastLogins.Split(',').Select(hint => hint.Trim()).Where(hint => !string.IsNullOrEmpty(hint) && hint != _userLoginResponse.UserName).Distinct().ToList();
                    inLoginHints.Insert(0, _userLoginResponse.UserName);

                    if (inLoginHints.Count > _loginHintsMaxCount)
                    {
                        inLoginHints = inLoginHints.Take(_loginHintsMaxCount).ToList();
                    }

                    cloudLastLogins = string.Join(",", inLoginHints);
                    sub.SetValue("CloudLastLogins", cloudLastLogins);
                }
            }
        }

        /// <summary>
        /// Spin is marked handled, so the editor's spin action doesn't step through the users.
        /// </summary>
        private void LoginName_Spin(object sender, SpinEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Before the popup opens, every entry's image is rebuilt from its display name through
        /// ImageService.GetUserImage.
        /// </summary>
        private void LoginName_Open(object sender, RoutedEventArgs e)
        {
            var source = (BindingList<User>)LoginName.ItemsSource;

            if (source != null)
            {
                foreach (var user in source)
                {
                    var image = ImageService.GetUserImage(user.Name, "");
                    user.Image = image;
                }
            }
        }


        /// <summary>
        /// Switches account after a pick in the login popup. It clears the MSAL cache and the form,
        /// then runs the interactive sign-in with the picked login as hint and passes the result to
        /// CloudLoginDone.
        /// </summary>
        private async void LoginName_PopupClosed(object sender, ClosePopupEventArgs e)
        {
            // Closing the popup by cancel keeps the current sign-in.
            if (e.CloseMode == PopupCloseMode.Cancel)
            {
                return;
            }

            // Nothing to do when the shown text is already the signed-in login.
            if (_userLoginResponse != null && LoginName.Text == _userLoginResponse.UserName)
            {
                return;
            }

            // An empty hint starts the sign-in prompt without a prefilled account.
            if (LoginName.SelectedIndex == _loginHints.Count)
            {
                _loginHint = "";
            }
            else
            {
                var selectedUser = (User)LoginName.EditValue;
                // The "another user" entry also gives an empty hint. Other entries use their
                // trimmed mail.
                _loginHint = selectedUser.Other == Common.Resources.AnotherUser ? "" : selectedUser.Mail.Trim();
            }

            try
            {
                // Clearing the cache drops the previous account's tokens before the switch.
                await ADHelper.ClearCacheAsync();
                _authResult = null;
                // With _authResult null, CloudLoginDone signs the form out first, so a cancelled
                // prompt leaves the window signed out and not showing the old user.
                CloudLoginDone();
                try
                {
                    _authResult = await ADHelper.AcquireTokenInteractiveAsync(null, _loginHint, new WindowInteropHelper(this).Handle);
                }
                catch (MsalClientException ex)
                {
                    if (ex.ErrorCode != MsalError.AuthenticationCanceledError)
                    {
                        Settings.ErrorHandler(ex, true);
                        return;
                    }
                }
                catch (MsalServiceException ex)
                {
                    if (ex.ErrorCode != MsalError.AccessDenied)
                    {
                        Settings.ErrorHandler(ex, true);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    Settings.ErrorHandler(ex, true);
                    return;
                }
                // On cancel or denial _authResult is still null here, so this call keeps the form
                // signed out.
                CloudLoginDone();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Admin mode has its own OK path. Both paths close the dialog only on success.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                OkButton_ClickForPrilaLorUser(sender, e);
            }
            else
            {
                OkButton_ClickForUser(sender, e);
            }            
        }

        /// <summary>
        /// Completes a normal login. It needs a sign-in result and a cloud login answer. It logs
        /// out any current session and resolves the database, either the selected one or a demo
        /// granted when there are no keys. It obtains an online license, sets the login info,
        /// prepares local storage, saves the settings and closes with true. Every failure goes to
        /// the catch, which leaves the dialog open.
        /// </summary>
        private void OkButton_ClickForUser(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_authResult == null || _userLoginResponse == null)
                {
                    return;
                }
                Settings.LoginService.Logout();

                int? databaseId;

                using (var client = new CloudClient("", Settings.B2BCloudBaseAddress)
                {
                    UserToken = _authResult.AccessToken
                })
                {
                    var sessionId = 0;
                    // The session id of this process goes into the license request together with
                    // the process id.
                    Settings.ProcessIdToSessionId(Settings.ProcessId(), out sessionId);

                    if (_userLoginResponse.AvailableKeys == null || _userLoginResponse.AvailableKeys.Count == 0)
                    {
                        if (MessageBox.Show($"{Common.Resources.NoAvailableKeys}\r\n{Common.Resources.WantToWorkWithDemoVersion}", 
                            Settings.ProgramName, 
                            MessageBoxButton.YesNo, 
                            MessageBoxImage.Question) == MessageBoxResult.No)
                        {
                            return;
                        }

                        // The demo grant returns the database to use. It becomes
                        // _selectedDatabase, so its service addresses are used below.
                        _selectedDatabase = client.PRIVIDEX.GrantDemoAccess(new DemoAccessRequest { System = ConvertSystemTypeToCloud() });
                        databaseId = _selectedDatabase.Id;
                    }
                    else
                    {
                        string database = "";
                        // A failed validation stops the OK path without a message.
                        if (!CloudDBList.DoValidate())
                        {
                            return;
                        }
                        database = CloudDBList.Code;

                        if (string.IsNullOrWhiteSpace(database))
                        {
                            MessageBox.Show(Common.Resources.NoAvailableDBForUser);
                            return;
                        }

                        // The name is mapped to an id through the offered list. An unknown name
                        // stops here.
                        databaseId = _dbList?.FirstOrDefault(p => p.Name == database)?.Id;

                        if (!databaseId.HasValue)
                        {
                            return;
                        }
                    }

                    SelectedDBInfo selectedDatabaseInfo = null;
                    Guid licenseId = Guid.Empty;

                    Mouse.OverrideCursor = Cursors.Wait;

                    // The server returns the key and connection data for the chosen database. A
                    // null answer stops the login.
                    selectedDatabaseInfo = client.PRIVIDEX.GetSelectedDatabaseInfo(databaseId.Value);
                    if (selectedDatabaseInfo == null)
                    {
                        Mouse.OverrideCursor = null;
                        return;
                    }

                    string error = "";
                    int errorCode = 0;

                    if (!selectedDatabaseInfo.Key.Disabled)
                    {
                        // The workstation is sent as machine name plus "/" plus host name. The
                        // same string identifies it when an old license is released.
                        if (!client.PRIVIDEX.GetOnlineLicense(selectedDatabaseInfo.Key.Serial, selectedDatabaseInfo.DBInfo.ServerName, selectedDatabaseInfo.DBInfo.Database, Environment.MachineName + "/" + Settings.GetHostName(), Settings.AppVersionString, sessionId, Settings.ProcessId(), out licenseId, out error, out errorCode))
                        {
                            // For Trade, a license-limit error triggers one attempt to release
                            // this workstation's old license and ask again. The retry's out values
                            // replace the first call's, so the checks below see the retry's
                            // outcome.
                            if (errorCode == V1REST.ErrorCodes.eCloudLicenseLimited && Settings.SystemType == SystemTypes.Trade)
                            {
                                LicenseReleaseRequest cloudLicRelReq = new LicenseReleaseRequest()
                                {
                                    Database = selectedDatabaseInfo.DBInfo.Database,
                                    Key = selectedDatabaseInfo.Key.Serial,
                                    WorkStaition = Environment.MachineName + "/" + Settings.GetHostName()
                                };
                                if (client.PRIVIDEX.TryReleaseMyOldLicense(cloudLicRelReq))
                                {
                                    if (client.PRIVIDEX.GetOnlineLicense(selectedDatabaseInfo.Key.Serial, selectedDatabaseInfo.DBInfo.ServerName, selectedDatabaseInfo.DBInfo.Database, Environment.MachineName + "/" + Settings.GetHostName(), Settings.AppVersionString, sessionId, Settings.ProcessId(), out licenseId, out error, out errorCode))
                                    {
                                        Log.Warning("TryReleaseMyOldLicense -> GetOnlineLicense");
                                    }
                                }
                            }
                            Mouse.OverrideCursor = null;
                            // Example: Accountant with eCloudLicenseLimited and a key whose
                            // WSLimit is 0 continues with an empty license id. Any other error
                            // code, system type or WSLimit throws ASException with the server
                            // text, which the catch reports.
                            if (errorCode != 0)
                            {
                                if (errorCode == V1REST.ErrorCodes.eCloudLicenseLimited)
                                {
                                    if (Settings.SystemType == SystemTypes.Accountant || Settings.SystemType == SystemTypes.Trade)
                                    {
                                        if (selectedDatabaseInfo.Key.WSLimit == 0)
                                        {
                                            licenseId = Guid.Empty;
                                            Mouse.OverrideCursor = Cursors.Wait;
                                        }
                                        else
                                        {
                                            throw new ASException(error);
                                        }
                                    }
                                    else
                                    {
                                        throw new ASException(error);
                                    }
                                }
                                else
                                {
                                    throw new ASException(error);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a disabled key, Accountant and Trade ask whether to continue without
                        // a license. "No" returns, while other system types stop with an
                        // ASException.
                        Mouse.OverrideCursor = null;
                        if (Settings.SystemType == SystemTypes.Accountant || Settings.SystemType == SystemTypes.Trade)
                        {
                            if (MessageBox.Show(string.Format(Common.Resources.KeyIsDisabled, selectedDatabaseInfo.Key.Serial.ToString()), "", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                            {
                                licenseId = Guid.Empty;
                            }
                            else
                            {
                                return;
                            }
                            Mouse.OverrideCursor = Cursors.Wait;
                        }
                        else
                        {
                            throw new ASException(error);
                        }
                    }

                    // The B2C token is kept in ADHelper and the service token is cleared before
                    // the new login info is set.
                    ADHelper.ADB2CToken = _authResult.AccessToken;

                    ApplicationServiceConfig.ClearToken();

                    // A configured base URL overrides the database's own service address.
                    // _selectedDatabase must be set by now, from CloudLoginDone, the editor or the
                    // demo grant.
                    var baseUrl = ConfigHelper.BaseUrl;
                    if (string.IsNullOrWhiteSpace(baseUrl))
                    {
                        baseUrl = _selectedDatabase.Service;
                    }

                    Settings.LoginService.SetLoginInfo(
                        selectedDatabaseInfo,
                        _userLoginResponse,
                        licenseId,
                        baseUrl,
                        _selectedDatabase.DBService);

                    Settings.OfflineModeIsAvailable = selectedDatabaseInfo.Key.OfflineModeIsAvailable;

                    // Stays 0 unless a local database already exists and offline mode is
                    // available. Example: a local database from user 7 and a current user 9 clears
                    // the caches, and with offline mode off any non-zero current id clears them
                    // too.
                    int lastCloudUserId = 0;

                    if (Settings.DocAutoSaveIsAvailable)
                    {
                        var localDBLogin = Settings.ServiceProvider.GetRequiredService<ILocalDBLoginInfo>();

                        localDBLogin.Database = Settings.LoginService.Database;

                        if (localDBLogin.ExistsDatabase())
                        {
                            if (Settings.OfflineModeIsAvailable)
                            {
                                lastCloudUserId = localDBLogin.CloudUserId;
                            }
                        }
                        else
                        {                            
                            // The local database is created when missing and updated in both
                            // cases.
                            localDBLogin.CreateDatabaseIfNotExist();                            
                        }
                        localDBLogin.TryUpdateDatabase();
                    }

                    var service = Settings.ServiceProvider.GetRequiredService<SQLiteStorageService>();
                    // Cache storage is switched to the per-user location before any tables are
                    // touched.
                    service.StoreInUserBasedLocalStorage = true;

                    if (Settings.LoginService.CloudUserId != lastCloudUserId)
                    {
                        service.DeleteCachesTables();
                    }

                    service.CreateTablesIfNotExists();

                    // The language picked in this window becomes the session language.
                    SetLanguage(((LanguageComboBoxItem)language.SelectedItem).LanguageCode);
                                        
                    // The checkbox is read here on the UI thread, and only plain values reach the
                    // background registry writer.
                    AddDataToRegistry(selectedDatabaseInfo, ADHelper.GetObjectId(_authResult.Account), SaveUser.IsChecked.Value ? "1" : "0", _userLoginResponse?.UserName ?? _authResult.Account.Username);

                    Settings.IsOffline = false;

                    // The API client is created only after the login info above is complete.
                    Settings.CreateApiClient();

                    Mouse.OverrideCursor = null;
                    SetDialogResult(true);
                }
            }
            catch (Exception ex)
            {
                // The cursor may have been set anywhere above, so it is cleared before the error
                // is shown.
                if (Mouse.OverrideCursor != null)
                {
                    Mouse.OverrideCursor = null;
                }
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Completes an admin login. It loads the chosen database's info from the admin API, sets
        /// the login info from it, prepares local storage with the caches always cleared, and saves
        /// admin registry values. It logs an ADUserLogIn entry through the admin API and closes
        /// with true.
        /// </summary>
        private void OkButton_ClickForPrilaLorUser(object sender, RoutedEventArgs e)
        {
            Settings.LoginService.Logout();

            try
            {
                var sessionId = 0;
                Settings.ProcessIdToSessionId(Settings.ProcessId(), out sessionId);

                string database = "";
                if (!CloudDBList.DoValidate())
                {
                    return;
                }
                database = CloudDBList.Code;

                // An empty database name stops silently; this path shows no message.
                if (string.IsNullOrWhiteSpace(database))
                {
                    return;
                }

                var databaseId = _dbList?.FirstOrDefault(p => p.Name == database)?.Id;

                if (!databaseId.HasValue)
                {
                    return;
                }

                Mouse.OverrideCursor = Cursors.Wait;

                var httpClient = new HttpClient();
                var client = new ApiClient(ConfigHelper.PrilaLorLoginBaseURL, null, httpClient);
                
                // The admin API returns the database together with its service and
                // database-service addresses.
                DatabaseInfo selectedDatabaseInfo = client.AdminCloud.GetDatabaseInfo(
                        _authResult.AccessToken, 
                        databaseId.Value);

                if (selectedDatabaseInfo == null)
                {
                    Mouse.OverrideCursor = null;
                    return;
                }

                // Admin logins store their token apart from ADHelper.ADB2CToken.
                ADHelper.PrilaLorB2CToken = _authResult.AccessToken;

                ApplicationServiceConfig.ClearToken();

                var baseUrl = ConfigHelper.BaseUrl;
                if (string.IsNullOrWhiteSpace(baseUrl))
                {
                    baseUrl = selectedDatabaseInfo.ServiceAddress;
                }

                Settings.LoginService.SetLoginInfoForPrilaLor(
                        selectedDatabaseInfo,                        
                        baseUrl,
                        selectedDatabaseInfo.DbServiceAddress);

                if (Settings.DocAutoSaveIsAvailable)
                {
                    var localDBLogin = Settings.ServiceProvider.GetRequiredService<ILocalDBLoginInfo>();

                    localDBLogin.Database = Settings.LoginService.Database;

                    if (localDBLogin.ExistsDatabase() && Settings.OfflineModeIsAvailable)
                    {
                        var lastCloudUserId = localDBLogin.CloudUserId;
                    }
                    // The local database is created when missing and then updated, as in the
                    // normal path.
                    localDBLogin.CreateDatabaseIfNotExist();
                    localDBLogin.TryUpdateDatabase();
                }

                var service = Settings.ServiceProvider.GetRequiredService<SQLiteStorageService>();
                service.StoreInUserBasedLocalStorage = true;

                // In admin mode the cache tables are always deleted, so every admin login starts
                // with empty caches.
                service.DeleteCachesTables();


                service.CreateTablesIfNotExists();

                SetLanguage(((LanguageComboBoxItem)language.SelectedItem).LanguageCode);

                Settings.IsOffline = false;

                Settings.CreateApiClient();

                // The values written here are the admin-mode ones the constructor reads back.
                AddDataForPrilaLorUser(selectedDatabaseInfo,_authResult.Account.Username, ADHelper.GetObjectId(_authResult.Account), SaveUser.IsChecked.Value ? "1" : "0");


                // PrilaLorUserName must be set before the log request, because its ASUser field
                // reads it.
                Settings.LoginService.PrilaLorUserName = _authResult.Account.Username;
                var log = new CloudDBUserLogCreationRequest
                {
                    AdToken = ADHelper.PrilaLorB2CToken,
                    ProcessId = Settings.ProcessId(),
                    Station = Environment.MachineName,
                    DatabaseId = Settings.LoginService.DatabaseId,
                    Key = Settings.LoginService.Key,
                    UserId = Settings.LoginService.UserId,
                    ASUser = Settings.LoginService.PrilaLorUserName,
                    Action = CloudDBUserLogAction.ADUserLogIn
                };

                // The login log entry goes out through a newly created API client.
                Settings.CreateApiClient().AdminCloud.AddCloudDatabaseUserLog(log);

                Mouse.OverrideCursor = null;
                SetDialogResult(true);
            }
            catch (Exception ex)
            {
                if (Mouse.OverrideCursor != null)
                {
                    Mouse.OverrideCursor = null;
                }
                Settings.ErrorHandler(ex, true);
            }
        }
        
        /// <summary>
        /// Writes the normal-mode settings for the next start on a background task, so closing the
        /// window doesn't wait for the registry. Everything is passed in as plain values and no
        /// control is touched off the UI thread. The public-sector split matches the values the
        /// constructor reads.
        /// </summary>
        private static void AddDataToRegistry(
            SelectedDBInfo selectedDatabaseInfo,            
            string objectId,
            string saveUserIsChecked,
            string userName)
        {
            var worker = new BackgroundTaskRunner();
            worker.RunInBackground(() =>
            {
                using (var sub = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                {

                    if (sub != null)
                    {
                        sub.SetValue("LastADB2CLogin", objectId);
                        sub.SetValue("CloudSaveUser", saveUserIsChecked);
                        // DBMode "1" is saved with every successful normal login.
                        sub.SetValue("DBMode", "1");
                        if (ConfigHelper.IsPublicSector)
                        {
                            sub.SetValue("CloudLastPSDBId", selectedDatabaseInfo.DBInfo.DBId);
                            sub.SetValue("CloudLastPSDB", selectedDatabaseInfo.DBInfo.Database);
                        }
                        else
                        {
                            sub.SetValue("CloudLastDBId", selectedDatabaseInfo.DBInfo.DBId);
                            sub.SetValue("CloudLastDB", selectedDatabaseInfo.DBInfo.Database);
                        }
                        sub.SetValue("CloudLastLogin", userName);
                        sub.SetValue("CloudServerName", selectedDatabaseInfo.DBInfo.ServerName);

                        // The application's base folder is saved next to the login data.
                        sub.SetValue("ConfigFilePath", AppDomain.CurrentDomain.BaseDirectory);

                        sub.SetValue("LastKeySNRegKey", selectedDatabaseInfo.Key.Serial);
                    }
                }
            });
        }


        /// <summary>
        /// Admin counterpart of AddDataToRegistry. It writes only the admin-specific values, on a
        /// background task, from plain parameters.
        /// </summary>
        private static void AddDataForPrilaLorUser(
            DatabaseInfo selectedDatabaseInfo,
            string userName,
            string objectId,
            string saveUserIsChecked)
        {
            var worker = new BackgroundTaskRunner();
            worker.RunInBackground(() =>
            {
                using (var sub = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                {

                    if (sub != null)
                    {
                        sub.SetValue("CloudLastDBIdPrilaLor", selectedDatabaseInfo.DbId);
                        sub.SetValue("CloudLastDBPrilaLor", selectedDatabaseInfo.DbName);
                        sub.SetValue("ConfigFilePath", AppDomain.CurrentDomain.BaseDirectory);
                        sub.SetValue("CloudLastPrilaLorLogin", userName);

                        sub.SetValue("LastADB2CLoginPrilaLor", objectId);
                        sub.SetValue("CloudSaveUserPrilaLor", saveUserIsChecked);
                    }
                }
            });
        }


        /// <summary>
        /// Saves the save-user choice when the window unloads. Registry errors are ignored so
        /// closing can't fail.
        /// </summary>
        private void CloudLoginWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                using (var sub = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                {
                    if (sub != null)
                    {
                        sub.SetValue("CloudSaveUser", SaveUser.IsChecked.Value ? "1" : "0");
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Forgets a saved login. It deletes the login's value from CloudLogIns and, when it is the
        /// login currently shown, signs the form out and clears the mode's last-login values. It
        /// then removes the login's entry from the list.
        /// </summary>
        private void RemoveUser_Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button removeButton)
            {
                var emailToRemove = removeButton.DataContext.ToString();

                // The subkey is opened writable because DeleteValue needs write access. A missing
                // value's exception is swallowed.
                using (var sub = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + "\\CloudLogIns", true))
                {
                    if (sub != null)
                    {
                        try
                        {
                            sub.DeleteValue(emailToRemove);
                        }
                        catch { }
                    }

                    if (LoginName.DataContext != null && emailToRemove == LoginName.DataContext.ToString())
                    {
                        ADHelper.Account = null;
                        _userLoginResponse = null;
                        using (var subReg = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                        {
                            if (subReg != null)
                            {
                                if (ConfigHelper.PrilaLorLogin)
                                {
                                    subReg.SetValue("LastADB2CLoginPrilaLor", "");
                                    subReg.SetValue("CloudLastPrilaLorLogin", "");
                                    subReg.SetValue("CloudSaveUserPrilaLor", SaveUser.IsChecked.Value ? "1" : "0");
                                }
                                else
                                {
                                    subReg.SetValue("LastADB2CLogin", "");
                                    subReg.SetValue("CloudLastLogin", "");
                                    subReg.SetValue("CloudSaveUser", SaveUser.IsChecked.Value ? "1" : "0");
                                }
                            }
                        }
                        TBKeys.Text = "";
                        CloudDBList.DataView = new AvailableDatabases(new List<Database>());
                        LoginName.Text = "";
                        LoginName.DataContext = "";
                        CloudDBList.Code = "";
                    }
                }

                foreach (var user in _users)
                {
                    if (user.Mail == emailToRemove)
                    {
                        // The loop stops right after Remove, since continuing a foreach over a
                        // modified BindingList would throw.
                        _users.Remove(user);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the local system type to the cloud's for the demo grant. Any other type throws
        /// ArgumentException, which OK's catch reports.
        /// </summary>
        private static SystemType ConvertSystemTypeToCloud()
        {
            switch (Settings.SystemType)
            {
                case SystemTypes.Trade:
                    return SystemType.Trade;
                case SystemTypes.Accountant:
                    return SystemType.Account;
                case SystemTypes.SalesManagement:
                    return SystemType.SalesManagement;
                case SystemTypes.PurchaseManagement:
                    return SystemType.PurchaseManagement;
            }
            throw new ArgumentException("Invalid system type");
        }

        /// <summary>
        /// Item of the language picker: flag image, culture code and caption.
        /// </summary>
        public class LanguageComboBoxItem
        {
            public ImageSource Image { get; set; }
            public string LanguageCode { get; set; }
            public string LanguageCaption { get; set; }
        }

        /// <summary>
        /// One entry of the login list: a saved login (Name, Mail) or the "another user" entry (Other).
        /// </summary>
        public class User
        {
            public ImageSource Image { get; set; }
            public string Name { get; set; }
            public string Mail { get; set; }
            public string Other { get; set; }
            /// <summary>
            /// Hold Visibility names as strings: "Visible"/"Collapsed" for saved logins and the
            /// reverse for the "another user" entry.
            /// </summary>
            public string UserVisible { get; set; }
            public string OtherVisible { get; set; }
        }

        /// <summary>
        /// Last used database id from the registry, 0 when none was saved. CloudLoginDone uses it
        /// to preselect a database.
        /// </summary>
        private readonly int _lastCloudDBId;
        /// <summary>
        /// Object id saved at the last sign-in; the first activation looks the cached account up by
        /// it.
        /// </summary>
        private readonly string _lastADB2CLogin;
    }
}
