/*
 * Provides an offline login dialog. The constructor reads the last cloud database name from the
 * CloudLastDB value under the user's registry key and uses it to look up locally stored login
 * info, prefilling the user name and stored PIN. When no PIN is stored, the PIN row is hidden and
 * the margins are widened. OK checks the entered PIN against the stored hash, restores tokens and
 * login state from the local data, marks the application offline, reloads parameters and
 * permissions, and closes with DialogResult true. Any failure goes to Settings.ErrorHandler, and
 * the window stays open.
 */
namespace QuataVik.SME.Core.UI;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Common;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using CommonResources = QuataVik.SME.Common.Resources;

public partial class OfflineLoginWindow : DevExpress.Xpf.Core.ThemedWindow
{
    private readonly string? _lastDB;
    private readonly string? _pin;

    public OfflineLoginWindow() : base()
    {
        InitializeComponent();

        Owner = (Window)Settings.HostingEnvironment;

        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey))
        {
            if (key != null)
            {
                _lastDB = (string)key.GetValue("CloudLastDB", "");
            }
        }
        // _lastDB stays null when the registry key does not exist.
        CloudDB.Text = _lastDB;

        var local_db_info = Settings.ServiceProvider!.GetRequiredService<ILocalDBLoginInfo>();
        local_db_info.Database = _lastDB;
        if (local_db_info.ExistsDatabase())
        {
            LoginName.Text = local_db_info.UserName;
            _pin = local_db_info.PIN;
        }

        OkButton.Click += new SafeEventHandler<RoutedEventArgs>(OkButton_Click).Handler;
        CloseTitleButton.Click += new SafeEventHandler<RoutedEventArgs>(CloseButton_Click).Handler;

        // With no stored PIN only the user name and database fields remain, so their margins are
        // widened to fill the space.
        if (string.IsNullOrWhiteSpace(_pin))
        {
            TBUserName.Margin = new Thickness(0, 20, 0, 5);
            LoginName.Margin = new Thickness(0, 0, 0, 5);
            TBDatabase.Margin = new Thickness(0, 20, 0, 5);
            CloudDB.Margin = new Thickness(0, 0, 0, 20);
            TBPinCode.Visibility = Visibility.Collapsed;
            PBPin.Visibility = Visibility.Collapsed;
        }
        else
        {
            PBPin!.Focus();
        }

        QuataVik.SME.Core.UI.Helpers.ASFontHelper.SetFontSettings(this);
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        this.DialogResult = false;
    }

    private void OkButton_Click(object sender, RoutedEventArgs e)
    {
        // Logout runs before the PIN check, so it happens even when the PIN is then rejected.
        Settings.LoginService.Logout();

        try
        {
            // The stored PIN is a hash, so the entered text is hashed before comparing; a mismatch
            // is rejected only if either side is non-blank, so a blank entry with no stored PIN
            // passes.
            if (EncryptHelper.GenerateHashedString(PBPin.Text.TrimEnd() ?? string.Empty) != _pin)
            {
                if (!string.IsNullOrWhiteSpace(PBPin.Text) || !string.IsNullOrWhiteSpace(_pin))
                {
                    PBPin.Focus();
                    throw new ASException(CommonResources.PINIsIncorrect);
                }
            }
            Mouse.OverrideCursor = Cursors.Wait;

            ILocalDBLoginInfo local_db_info = Settings.ServiceProvider!.GetRequiredService<ILocalDBLoginInfo>();

            // The tokens are copied from the local login info before RestoreFromLocalDB and the
            // permission loads that follow.
            ADHelper.ADB2CToken = local_db_info.ADB2CToken;
            ApplicationServiceConfig.Token = local_db_info.Token;
            Settings.LoginService.RestoreFromLocalDB();
            Settings.LoginService.IsLoggedIn = true;
            Settings.IsOffline = true;

            Settings.ParametersService.Refresh();
            Settings.UserAccessService.LoadAllPermissionsIfNecessary();

            Mouse.OverrideCursor = null;
            this.DialogResult = true;
        }
        catch (Exception exception)
        {
            // A wrong PIN arrives here as an ASException as well; DialogResult stays unset, so the
            // user can try again.
            if (Mouse.OverrideCursor is not null)
            {
                Mouse.OverrideCursor = null;
            }
            Settings.ErrorHandler(exception, true);
        }
    }
}
