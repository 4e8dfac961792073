/*
 * Shows a dialog with the signed-in cloud user's profile. Caption and phone can be edited, while
 * email and identity provider are read-only. Invoke loads the user, builds the controls and shows
 * the window. The WindowValidation handler sends the edits to the cloud before the dialog closes,
 * and after an accepted dialog the user is read again to refresh the host's header. Local-account
 * users also get a button that starts a password change.
 */
using QuataVik.Cloud.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Controls;
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace QuataVik.SME.Core.UI.StandartWindow;

public class CloudUserPropertiesWindow : DialogWindow
{
    #region Fields

    /// <summary>
    /// Created only for local-account users; otherwise it stays null.
    /// </summary>
    private System.Windows.Controls.Button _changePasswordButton;
    #endregion
    public CloudUserPropertiesWindow() : base(null)
    {
        WindowValidation += CloudUserPropertiesWindow_WindowValidation;
    }
    public void Invoke()
    {
        Cloud.Client.PRIVIDEX.CloudUser user;
        // The client is disposed right after the read; only the returned user object is kept for
        // filling the controls.
        using (var client = Settings.CloudClient)
        {
            user = client.PRIVIDEX.GetCurrentUser();
        }
        Caption = Common.Resources.UserProperties;
        Name = "ShowCloudUserProperties";
        TextEditBase textBoxCafption = (TextEditBase)AddStringControl("Caption", Common.Resources.UserDescription, 50, false);
        textBoxCafption.EditValue = user.Caption;

        TextEditBase textBoxEmail = (TextEditBase)AddStringControl("Email", Common.Resources.Email, 129, false);
        textBoxEmail.EditValue = user.Email;
        textBoxEmail.IsReadOnly = true;


        // Second row: phone and identity provider stack in the left column, and the password
        // button, when shown, gets its own column to the right.
        var h = AddHorizontalLayoutGroup(null, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "", 4);


        var v = AddVerticalLayoutGroup(h, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "");

        TextEditBase textBoxPhoneNumber = (TextEditBase)AddStringControl(v, "Phone", Common.Resources.PhoneNumber, 16, false);
        textBoxPhoneNumber.EditValue = user.Phone;


        TextEditBase textBoxIdentityProvider = (TextEditBase)AddStringControl(v, "IdentityProvider", Common.Resources.IdentityProvider, 16, false);
        textBoxIdentityProvider.EditValue = user.IdentityProvider;
        textBoxIdentityProvider.IsReadOnly = true;
       
        if (user.IdentityProvider == "LocalAccount")
        {
            var _leftButt = AddVerticalLayoutGroup(h, DevExpress.Xpf.LayoutControl.LayoutGroupView.Group, "");
            _leftButt.VerticalAlignment = VerticalAlignment.Center;
            // Each space in the caption becomes a line break, so the text wraps inside the fixed
            // 125 by 40 button.
            _changePasswordButton = AddButton(_leftButt, "ChangePassword", "", Common.Resources.ChangePassword.Replace(" ", "\r\n"),
                      "", "");
            _changePasswordButton.Width = 125;
            _changePasswordButton.Height = 40;
            _changePasswordButton.VerticalAlignment = VerticalAlignment.Center;
            _changePasswordButton.Click += new SafeEventHandler<RoutedEventArgs>(ChangePasswordButon_ClickAsync).Handler;
        }
        // The user is read back from the service, so the header shows what validation stored
        // rather than the raw text in the controls.
        if ((bool)ShowDialog())
        {
            using (var client = Settings.CloudClient)
            {
                user = client.PRIVIDEX.GetCurrentUser();
            }
            Settings.HostingEnvironment.SetCloudUserHeaderInfo(user.Caption, user.Email);
        }
    }

    /// <summary>
    /// Saves the edits in order: trimmed caption and phone go to the cloud, the API then updates
    /// the current cloud user id, and the user cache is refreshed. On any failure the cursor is
    /// reset, the error is reported and isValid is set to false.
    /// </summary>
    private void CloudUserPropertiesWindow_WindowValidation(DialogWindow window, DialogWindowValidationArgs args)
    {
        try
        {
            Mouse.OverrideCursor = Cursors.Wait;
            using (var cloudClient = new CloudClient("", Settings.B2BCloudBaseAddress))
            {
                cloudClient.UserToken = ADHelper.ADB2CToken;

                cloudClient.PRIVIDEX.EditCurrentUser(new Cloud.Client.PRIVIDEX.CloudUserUpdateRequest()
                {
                    Caption = this["Caption"].ToString().Trim(),
                    Phone = this["Phone"].ToString().Trim(),
                });
                Settings.CreateApiClient().UserRoutes.UpdateUsers(ADHelper.ADB2CToken, [
                        Settings.LoginService.CloudUserId]);
                Settings.CoreCacheService.User.Refresh(true);
            }
            Mouse.OverrideCursor = null;

        }
        catch (Exception e)
        {
            Mouse.OverrideCursor = null;
            Settings.ErrorHandler(e);
            args.isValid = false;
        }
    }
    /// <summary>
    /// The catch keeps a failure in this async void handler from escaping it. It passes the last
    /// login from the registry (empty when missing) and this window's handle.
    /// </summary>
    private async void ChangePasswordButon_ClickAsync(object sender, RoutedEventArgs e)
    {
        try
        {
            await ADHelper.ChangePasswordAsync(HelpClasses.RegistryHelper.ReadStringFromRegistry("CloudLastLogin", ""),
                (new System.Windows.Interop.WindowInteropHelper(this)).Handle);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex);
        }
    }
}
