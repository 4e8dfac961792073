/*
 * Collects a tax code, login and password for e-invoicing and checks them through
 * Settings.TaxService when Login is clicked. On success the window closes with DialogResult true.
 * Fields are prefilled from encrypted parameters: the login falls back to the registry, and the
 * tax code and password are filled from saved values only when saving the user is switched on. The
 * first activation picks the initial focus, and every activation or Caps Lock press refreshes the
 * Caps Lock warning. Callers read the entered values and the save choice through the public
 * properties; this window does not store them.
 */
using System;
using System.CodeDom;
using System.Windows;
using DevExpress.Xpf.Editors;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.HelpClasses;
using Key = System.Windows.Input.Key;

namespace QuataVik.SME.Core.UI
{
    public partial class TaxServiceLoginWindow : DevExpress.Xpf.Core.ThemedWindow
    {
        /// <summary>
        /// True until the first Activated event, so the initial focus is set once and not on every
        /// return to the window.
        /// </summary>
        private bool _firstActivate;

        public TaxServiceLoginWindow(string tin, Window owner = null)
        {
            InitializeComponent();
            // Without an explicit owner, the hosting environment window becomes the owner.
            if (owner == null)
            {
                Owner = Settings.HostingEnvironment;
            }
            else
            {
                Owner = owner;
            }

            Title = QuataVik.SME.Common.Resources.EInvoicing;

            LoginButton.Content = QuataVik.SME.Common.Resources.LoginButton;
            CancelButton.Content = QuataVik.SME.Common.Resources.Cancel;
            TinCaption.Text = QuataVik.SME.Common.Resources.OptionsTaxCode;
            LoginCaption.Text = QuataVik.SME.Common.Resources.UserName;
            PasswordCaption.Text = QuataVik.SME.Common.Resources.Password;

            // The tax code can be edited only for the OneTime system type.
            if (Settings.SystemType != SystemTypes.OneTime)
            {
                TIN.IsReadOnly = true;
            }

            SaveUserControl.IsChecked = Settings.ParametersService.EInvoicingSaveUser();

            // intentionally read the login from parameters and not from the settings
            // if empty, read from user's registry
            // this is needed otherwise it is lost after an upgrade
            LoginName.Text = EncryptHelper.Decrypt(Settings.ParametersService.EInvoicingLogin());
            if (string.IsNullOrWhiteSpace(LoginName.Text))
            {
                LoginName.Text = RegistryHelper.ReadStringFromRegistry("TaxServiceLogin", "");
            }

            if (SaveUserControl.IsChecked.Value)
            {
                // When saving is on, the saved tax code replaces the tin argument.
                TIN.Text = EncryptHelper.Decrypt(Settings.ParametersService.EInvoicingTin());
                Password.Text = EncryptHelper.Decrypt(Settings.ParametersService.EInvoicingPassword());
            }
            else
            {
                TIN.Text = tin;
            }

            _firstActivate = true;
            // Activated fires each time the window regains focus, which is why _firstActivate
            // guards the focus logic.
            Activated += new EventHandler(new SafeEventHandler<EventArgs>(LoginWindow_Activated).Handler);

            TIN.KeyDown += new KeyEventHandler(new SafeEventHandler<KeyEventArgs>(CommonEventHandlers.OnKeyDownEnterMoveNext).Handler);
            LoginName.KeyDown += new KeyEventHandler(new SafeEventHandler<KeyEventArgs>(CommonEventHandlers.OnKeyDownEnterMoveNext).Handler);
            Password.KeyDown += new KeyEventHandler(new SafeEventHandler<KeyEventArgs>(CommonEventHandlers.OnKeyDownEnterMoveNext).Handler);
            PreviewKeyDown += new KeyEventHandler(new SafeEventHandler<KeyEventArgs>(LoginWindow_PreviewKeyDown).Handler);

            Helpers.ASFontHelper.SetFontSettings(this);
        }

        private void LoginWindow_Activated(object sender, EventArgs e)
        {
            if (_firstActivate)
            {
                // Focus goes to the first empty field, login and then password; when both are
                // filled it goes to the login button.
                if (string.IsNullOrWhiteSpace(LoginName.Text))
                    LoginName.Focus();
                else if (string.IsNullOrWhiteSpace(Password.Text))
                    Password.Focus();
                else
                    LoginButton.Focus();
                _firstActivate = false;
            }
            // Runs on every activation because Caps Lock may have been toggled while another
            // window was active.
            ChanginglblCapsLockOn();
        }

        /// <summary>
        /// ИНН
        /// </summary>
        public string Tin => TIN.Text;

        /// <summary>
        /// Имя пользователя
        /// </summary>
        public string UserName => LoginName.Text;

        /// <summary>
        /// Введенный пользователем пароль
        /// </summary>
        public string UserPassword => Password.Text;

        /// <summary>
        /// Использовать в последующие сеансы
        /// </summary>
        public bool SaveUser => SaveUserControl.IsChecked.Value;

        protected void LoginButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Authenticate is expected to throw on failure; the catch shows its message and
                // leaves the dialog open.
                Settings.TaxService.Authenticate(Tin, UserName, Password.Text);
                DialogResult = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, QuataVik.SME.Common.Resources.EInvoicing, MessageBoxButton.OK, MessageBoxImage.Error);
                // Focuses the password so the user can retype it at once.
                Password.Focus();
                e.Handled = false;
            }
            finally
            {
                // Runs after both success and failure, resetting the window cursor.
                Cursor = null;
            }
        }

        private void LoginWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown on the window sees the key before the focused editor does, so the
            // warning updates whichever field has focus.
            if (e.Key == Key.CapsLock)
            {
                ChanginglblCapsLockOn();
            }
        }

        private void ChanginglblCapsLockOn()
        {
            // Reads the keyboard's toggle state through Windows Forms, not from the key event.
            if (System.Windows.Forms.Control.IsKeyLocked(System.Windows.Forms.Keys.CapsLock))
            {
                CapsLockOn.Text = QuataVik.SME.Common.Resources.CapsLockIsOn;
                CapsLockOn.Visibility = Visibility.Visible;
            }
            else
            {
                CapsLockOn.Text = "";
                CapsLockOn.Visibility = Visibility.Collapsed;
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Fields_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Login is enabled only when both login and password contain non-whitespace text; the
            // tax code is not checked. For example, login "user" with password "  " keeps it
            // disabled.
            LoginButton.IsEnabled = !string.IsNullOrWhiteSpace(LoginName.Text) &&
                                    !string.IsNullOrWhiteSpace(Password.Text);
        }
    }

}
