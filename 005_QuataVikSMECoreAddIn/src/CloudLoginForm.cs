/*
 * Signs a user in through ADHelper's token calls, lists the cloud databases that account may open,
 * and, once one is chosen, publishes its service address, token and identity into Settings and
 * remembers the choice in the current user's registry key Settings.RegistryKey. The constructor
 * reads the saved values for the active mode. The first Activated event tries a silent token for
 * the remembered account and falls back to an interactive prompt. CloudLoginDone then fills
 * CloudDBList, from ApiClient.AdminCloud in PrilaLorLogin mode or from a CloudClient user-login
 * response otherwise. OK or Ctrl+Enter runs SelectCloudDB, which reads the state left by that
 * sign-in (_authResult, _userLoginResponse, _dbSourceList, _dbList), so selection only works after
 * a completed sign-in.
 */
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Core.AddIn.Client;
using QuataVik.SME.Core.AddIn.Client.Models;
using Microsoft.Identity.Client;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using AvailableDatabase = QuataVik.SME.Core.AddIn.Client.Models.AvailableDatabase;

namespace QuataVik.SME.Core.AddIn
{
    /// <summary>
    /// Sign-in dialog with two modes chosen by Settings.PrilaLorLogin. Each mode reads and writes
    /// its own set of registry values, so the two never overwrite each other's saved login or
    /// database.
    /// </summary>
    public class CloudLoginForm : Form
    {
        /// <summary>
        /// Result of the latest successful token request, or null when none succeeded; both
        /// selection methods do nothing while it is null.
        /// </summary>
        private AuthenticationResult _authResult;
        /// <summary>
        /// Reply to the non-PrilaLor user-login call; its AvailableDatabases feed _dbSourceList and
        /// its UserName is shown and saved.
        /// </summary>
        private UserLoginResponseV2 _userLoginResponse;
        /// <summary>
        /// Bound as CloudDBList.DataSource in non-PrilaLor mode, so CloudDBList.SelectedIndex
        /// indexes straight into this list.
        /// </summary>
        private List<AvailableDatabase> _dbSourceList;
        /// <summary>
        /// PrilaLor-mode database list; the combo shows only the names, so selection maps the
        /// chosen text back to an entry here by name.
        /// </summary>
        private List<Database> _dbList;
        /// <summary>
        /// Makes the sign-in sequence run on the first activation only; later activations, for
        /// example after a message box closes, skip it.
        /// </summary>
        private bool _firstActivated;
        /// <summary>
        /// Value names under Settings.RegistryKey for normal mode; the PrilaLor-suffixed names
        /// below hold the same data for PrilaLorLogin mode.
        /// </summary>
        private const string _cloudSaveUserRegKey = "CloudSaveUser";
        private const string _cloudLastLoginRegKey = "CloudLastLogin";
        private const string _cloudLastDBIdRegKey = "CloudLastDBId";
        private const string _cloudLastDBRegKey = "CloudLastDB";
        private const string _lastADB2CLoginRegKey = "LastADB2CLogin";
        private const string _cloudLastLoginPrilaLorRegKey = "CloudLastPrilaLorLogin";
        private const string _lastADB2CLoginPrilaLorRegKey = "LastADB2CLoginPrilaLor";
        private const string _cloudSaveUserPrilaLorRegKey = "CloudSaveUserPrilaLor";
        public const string _cloudLastDBIdPrilaLorRegKey = "CloudLastDBIdPrilaLor";
        public const string _cloudLastDBPrilaLorRegKey = "CloudLastDBPrilaLor";
        /// <summary>
        /// Object id of the last signed-in account, used to find that account again for a silent
        /// token.
        /// </summary>
        private readonly string _lastADB2CLogin;
        /// <summary>
        /// Login name saved at the last successful selection, offered as the hint in the
        /// interactive prompt.
        /// </summary>
        private readonly string _loginHint;
        /// <summary>
        /// Id of the database to preselect; stays 0 when no value is saved.
        /// </summary>
        private readonly int _lastCloudDBId;
        private IContainer? components = null;
        internal Label LblLogin;
        internal TextBox CloudLoginName;
        internal Button ButtonCloudLoginWnd;
        internal CheckBox SaveUser;
        internal Label LblDatabase;
        internal ComboBox CloudDBList;
        internal Button ButtonOk;
        internal Button ButtonCancel;

        public CloudLoginForm()
        {
            InitializeComponent();

            _firstActivated = true;
            _authResult = null;
            _userLoginResponse = null;
            Text = Resources.Login;
            if (Settings.PrilaLorLogin)
            {
                Text += "(AS admin)";
            }
            SaveUser.Text = Resources.SaveUser;
            ButtonOk.Text = Resources.Ok;
            ButtonCancel.Text = Resources.Cancel;
            LblLogin.Text = Resources.User;
            LblDatabase.Text = Resources.SelectDatabase;
            ButtonCloudLoginWnd.Text = Resources.b2bLoginButton;
            ButtonCloudLoginWnd.Enabled = true;

            //Read Cloud Login options from register
            using (RegistryKey? key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey))
            {
                // When the key does not exist, _loginHint and _lastADB2CLogin stay null and
                // _lastCloudDBId stays 0.
                if (key != null)
                {
                    if (Settings.PrilaLorLogin)
                    {
                        // A missing value counts as checked; only the exact string "1" checks the
                        // box. The id casts below rely on SetValue having written an int, which
                        // the registry stores as a DWORD and GetValue returns as int.
                        SaveUser.Checked = (string)key.GetValue(_cloudSaveUserPrilaLorRegKey, "1") == "1";
                        _loginHint = (string)key.GetValue(_cloudLastLoginPrilaLorRegKey, "");
                        _lastADB2CLogin = (string)key.GetValue(_lastADB2CLoginPrilaLorRegKey, "");
                        _lastCloudDBId = (int)key.GetValue(_cloudLastDBIdPrilaLorRegKey, 0);
                    }
                    else
                    {
                        SaveUser.Checked = (string)key.GetValue(_cloudSaveUserRegKey, "1") == "1";
                        _lastADB2CLogin = (string)key.GetValue(_lastADB2CLoginRegKey, "");
                        _loginHint = (string)key.GetValue(_cloudLastLoginRegKey, "");
                        _lastCloudDBId = (int)key.GetValue(_cloudLastDBIdRegKey, 0);
                    }
                }
                else
                {
                    SaveUser.Checked = true;
                }
            }

            // Set before any network call; ServicePointManager settings apply to the whole
            // process, not just this form.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // Sign-in starts from Activated rather than here, so the prompt can use the shown
            // form's handle as its owner window.
            Activated += CloudLoginForm_Activated;
            KeyDown += CloudLoginForm_KeyDown;
            FormClosing += CloudLoginForm_FormClosing;
            ButtonOk.Click += ButtonOk_Click;
            ButtonCloudLoginWnd.Click += ButtonCloudLoginWnd_Click;
        }

        private async void CloudLoginForm_Activated(object sender, EventArgs e)
        {
            if (_firstActivated)
            {
                _firstActivated = false;

                IAccount? account = null;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    //Get Account information
                    if (ADHelper.Account == null)
                    {
                        // Without the checkbox no remembered account is looked up, so account
                        // stays null and an interactive prompt follows.
                        if (SaveUser.Checked)
                        {
                            account = await ADHelper.GetAccountAsync(_lastADB2CLogin);
                        }
                    }
                    else
                    {
                        // Reuses the account ADHelper cached at an earlier sign-in in this
                        // process, set in CloudLoginDone.
                        account = ADHelper.Account;
                    }
                    _authResult = null;
                    if (account != null)
                    {
                        try
                        {
                            // A failed silent request is swallowed so the flow falls through to
                            // the interactive prompt.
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
                            // The interactive window needs the normal cursor; the wait cursor is
                            // restored further down.
                            Cursor.Current = Cursors.Default;
                            _authResult = await ADHelper.AcquireTokenInteractiveAsync(null, _loginHint, this.Handle);
                        }
                        catch (MsalClientException ex)
                        {
                            // A user cancel is not shown and the method continues to
                            // CloudLoginDone with a null result, which clears the saved account
                            // and empties the list; any other client error shows its message and
                            // stops here.
                            if (ex.ErrorCode != "authentication_canceled")
                            {
                                MessageBox.Show(ex.Message);
                                return;
                            }
                        }
                        catch (MsalServiceException ex)
                        {
                            // Unlike the client case, other service errors are shown but do not
                            // return, so CloudLoginDone still runs with a null result.
                            if (ex.ErrorCode != "access_denied")
                            {
                                MessageBox.Show(ex.Message);
                            }
                            // If user clicks cancel, we will get this exception. Don't show it
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return;
                        }
                    }
                    // Brings back the wait cursor for the database loading when the interactive
                    // branch reset it.
                    if (Cursor.Current == Cursors.Default)
                    {
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    CloudLoginDone();
                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ex.Message);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void CloudLoginDone()
        {
            try
            {
                if (_authResult != null)
                {
                    if (Settings.PrilaLorLogin)
                    {
                        // PrilaLorLogin mode sends the access token with each call instead of
                        // setting it on the client.
                        ApiClient client = new ApiClient(Settings.PrilaLorLoginBaseURL, null, new HttpClient());

                        _dbList = client.AdminCloud.GetAvailableDatabases(_authResult.AccessToken, Settings.SystemType == Settings.SystemTypes.Trade ? (short)3 : null);
                        // The combo receives plain name strings, so later lookups work by name.
                        CloudDBList.DataSource = _dbList.Select(p => { return p.Name; }).ToList();
                        // Preselects the saved id; when that id is not listed the text falls back
                        // to empty.
                        CloudDBList.Text = _dbList.FirstOrDefault(p => { return p.Id == _lastCloudDBId; })?.Name ?? "";
                        CloudLoginName.Text = _authResult.Account.Username;
                    }
                    else
                    {
                        // Normal mode stores the account's object id and checkbox state right
                        // after sign-in, before any database is chosen, and caches the account for
                        // the next Activated.
                        using (RegistryKey? key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                        {
                            key.SetValue(_lastADB2CLoginRegKey, ADHelper.GetObjectId(_authResult.Account));
                            key.SetValue(_cloudSaveUserRegKey, SaveUser.Checked ? "1" : "0");
                        }
                        ADHelper.Account = _authResult.Account;

                        //new client
                        using (CloudClient client = new CloudClient("", Settings.B2BCloudBaseAddress))
                        {
                            client.UserToken = _authResult.AccessToken;

                            UserLoginRequestV2 request = new UserLoginRequestV2
                            {
                                Localization = (short)Settings.Localization,
                                ProcessId = Settings.ProcessId(),
                                Workstation = Environment.MachineName,
                                Application = (short)Settings.SystemType
                            };
#pragma warning disable CS0618 // Type or member is obsolete
                            // The reply's UserName fills the login box and its AvailableDatabases
                            // are read by ReadCloudDB, so this call must come first.
                            _userLoginResponse = client.PRIVIDEX.UserLogin(request);
#pragma warning restore CS0618 // Type or member is obsolete
                            CloudLoginName.Text = _userLoginResponse.UserName;
                        }
                        ReadCloudDB();
                    }
                }
                else
                {
                    // With no result the cached account and saved object id are cleared, so the
                    // next open does not try a silent sign-in for that account.
                    ADHelper.Account = null;
                    _userLoginResponse = null;
                    using (RegistryKey? key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                    {
                        key.SetValue(_lastADB2CLoginRegKey, "");
                        key.SetValue(_cloudSaveUserRegKey, SaveUser.Checked ? "1" : "0");
                    }
                    CloudDBList.DataSource = new List<QuataVik.Cloud.Client.PRIVIDEX.AvailableDatabase>();
                }
            }
            catch (Exception ex)
            {
                // Errors from either service are shown and the form stays open with whatever list
                // state was reached.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The form closes in every case; callers see DialogResult.OK only if the selection step
        /// set it.
        /// </summary>
        private void ButtonOk_Click(object? sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(CloudDBList.Text))
            {
                MessageBox.Show(Resources.DatabaseNotSelected);
            }
            else
            {
                SelectCloudDB();
            }
            Close();
        }

        private void CloudLoginForm_KeyDown(object? sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Ctrl+Enter before the focused control; on success
            // setting DialogResult closes the modal dialog, otherwise it stays open.
            if ((e.Control & (e.KeyCode == Keys.Return)))
            {
#pragma warning disable CA1416 // Validate platform compatibility
                SelectCloudDB();
                e.Handled = true;
#pragma warning restore CA1416 // Validate platform compatibility
            }
        }

        private void SelectCloudDB()
        {
            if (Settings.PrilaLorLogin)
            {
                SelectCloudDBForPrilaLorUser();
            }
            else
            {
                SelectCloudDBForUser();
            }
        }

        private void SelectCloudDBForUser()
        {
            try
            {
                // Both values come from a completed normal-mode sign-in.
                if (_authResult != null && _userLoginResponse != null)
                {
                    // With nothing selected SelectedIndex is -1, the indexer throws, and the catch
                    // below shows the message.
                    AvailableDatabase dbinfo = _dbSourceList[CloudDBList.SelectedIndex];

                    //new client
                    using (CloudClient client = new CloudClient("", Settings.B2BCloudBaseAddress))
                    {
                        client.UserToken = _authResult.AccessToken;

#pragma warning disable CS0618 // Type or member is obsolete
                        // A null reply leaves Settings untouched and the dialog open.
                        SelectedDBInfo selectedInfo = client.PRIVIDEX.GetSelectedDatabaseInfo(dbinfo.DbId);
#pragma warning restore CS0618 // Type or member is obsolete
                        if (selectedInfo != null)
                        {
                            DialogResult = DialogResult.OK;
                            Settings.ServiceAddress = dbinfo.ServiceAddress;
                            Settings.IdToken = _authResult.AccessToken;
                            Settings.UserName = _userLoginResponse.UserName;
                            Settings.Database = dbinfo.Name;
                            Settings.DatabaseId = dbinfo.DbId;
                            // Demo mode comes from the database key's objective.
                            Settings.DemoMode = (selectedInfo.Key.Objective == KeyObjective.Demo);
                            Settings.IsLoggedIn = true;

                            // Saves what the next open needs: object id for the silent sign-in,
                            // database id for preselection, user name as the login hint.
                            using (RegistryKey? key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                            {
                                key.SetValue(_lastADB2CLoginRegKey, ADHelper.GetObjectId(_authResult.Account));
                                key.SetValue(_cloudSaveUserRegKey, SaveUser.Checked ? "1" : "0");
                                key.SetValue(_cloudLastDBIdRegKey, selectedInfo.DBInfo.DBId);
                                key.SetValue(_cloudLastDBRegKey, selectedInfo.DBInfo.Database);
                                key.SetValue(_cloudLastLoginRegKey, _userLoginResponse.UserName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SelectCloudDBForPrilaLorUser()
        {
            try
            {
                if (_authResult != null)
                {
                    string lastCloudDB = "";
                    lastCloudDB = CloudDBList.Text;

                    if (string.IsNullOrWhiteSpace(lastCloudDB))
                    {
                        return;
                    }
                    // Maps the chosen name back to an id; with duplicate names the first entry
                    // wins, and a null list or no match returns without change.
                    int? dbId = _dbList?.FirstOrDefault(p => { return p.Name == lastCloudDB; })?.Id;
                    if (dbId == null)
                    {
                        return;
                    }

					var client = new ApiClient(Settings.PrilaLorLoginBaseURL, null, new HttpClient());
                    // A null reply returns silently and the dialog stays open.
                    DatabaseInfo clouadDBInfo = client.AdminCloud.GetDatabaseInfo(_authResult.AccessToken, dbId.Value);
                    if (clouadDBInfo == null)
                    {
                        return;
                    }
                    // This mode stores the token in PrilaLorB2CToken and leaves Settings.UserName
                    // and DemoMode as they were.
                    Settings.PrilaLorB2CToken = _authResult.AccessToken;
                    string serviceAddress = clouadDBInfo.ServiceAddress;
                    DialogResult = DialogResult.OK;
                    Settings.ServiceAddress = serviceAddress;
                    Settings.Database = clouadDBInfo.DbName;
                    Settings.DatabaseId = clouadDBInfo.DbId;
                    Settings.IsLoggedIn = true;

                    // Writes only the PrilaLor-named values; the login saved is the account user
                    // name CloudLoginDone put into CloudLoginName.
                    using (RegistryKey? key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                    {
                        key.SetValue(_lastADB2CLoginPrilaLorRegKey, ADHelper.GetObjectId(_authResult.Account));
                        key.SetValue(_cloudSaveUserPrilaLorRegKey, SaveUser.Checked ? "1" : "0");
                        key.SetValue(_cloudLastDBIdPrilaLorRegKey, clouadDBInfo.DbId);
                        key.SetValue(_cloudLastDBPrilaLorRegKey, clouadDBInfo.DbName);
                        key.SetValue(_cloudLastLoginPrilaLorRegKey, CloudLoginName.Text);
                    }
                    var apiClient = new ApiClient(Settings.ServiceAddress, Settings.Token, new HttpClient());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private async void ButtonCloudLoginWnd_Click(object? sender, EventArgs e)
        {
            try
            {
                // Always prompts, skipping the silent attempt; if the prompt throws, including on
                // cancel, the message is shown and the earlier _authResult is kept.
                _authResult = await ADHelper.AcquireTokenInteractiveAsync(null, _loginHint, this.Handle);
                CloudLoginDone();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ReadCloudDB()
        {
            CloudDBList.Visible = true;

            AddCloudDBInDBSourceLIst();

            // DisplayMember names the model property the combo shows for each entry.
            CloudDBList.DataSource = _dbSourceList;
            CloudDBList.DisplayMember = "ComboView";

            // Selects the entry whose id matches the saved one; the last match wins, and without a
            // match the selection stays as the binding set it.
            for (int index = 0; index <= _dbSourceList.Count - 1; index++)
            {
                if (_lastCloudDBId == _dbSourceList[index].DbId)
                {
                    CloudDBList.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Rebuilds _dbSourceList each time; a null login reply leaves it empty.
        /// </summary>
        private void AddCloudDBInDBSourceLIst()
        {
            _dbSourceList = new List<AvailableDatabase>();

            if (_userLoginResponse != null)
            {
                // Only entries with AllowNewUI are kept, copied into the local model with Id
                // mapped to DbId and Service to ServiceAddress.
                foreach (QuataVik.Cloud.Client.PRIVIDEX.AvailableDatabase dbInfo in _userLoginResponse.AvailableDatabases.Where(d => d.AllowNewUI))
                {
                    _dbSourceList.Add(new AvailableDatabase { Name = dbInfo.Name, Caption = dbInfo.Caption, DbId = dbInfo.Id, ServiceAddress = dbInfo.Service });
                }
            }
        }

        private void CloudLoginForm_FormClosing(object? sender, FormClosingEventArgs e)
        {
            try
            {
                // Saves the checkbox under the normal-mode value name on every close; registry
                // errors are ignored so they cannot block closing.
                using (RegistryKey? key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey))
                {
                    key.SetValue(_cloudSaveUserRegKey, SaveUser.Checked ? "1" : "0");
                }
            }
            catch (Exception)
            {
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout only; AcceptButton makes Enter press OK, CancelButton makes Escape close with
        /// Cancel, and KeyPreview feeds the form's KeyDown handler.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0051:Remove unused private members", Justification = "<Pending>")]
        private void InitializeComponent()
        {
            this.LblLogin = new System.Windows.Forms.Label();
            this.CloudLoginName = new System.Windows.Forms.TextBox();
            this.ButtonCloudLoginWnd = new System.Windows.Forms.Button();
            this.SaveUser = new System.Windows.Forms.CheckBox();
            this.LblDatabase = new System.Windows.Forms.Label();
            this.CloudDBList = new System.Windows.Forms.ComboBox();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblLogin
            // 
            this.LblLogin.AutoSize = true;
            this.LblLogin.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblLogin.Location = new System.Drawing.Point(12, 38);
            this.LblLogin.Name = "LblLogin";
            this.LblLogin.Size = new System.Drawing.Size(37, 16);
            this.LblLogin.TabIndex = 10;
            this.LblLogin.Text = "Login";
            // 
            // CloudLoginName
            // 
            this.CloudLoginName.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.CloudLoginName.Location = new System.Drawing.Point(128, 35);
            this.CloudLoginName.Name = "CloudLoginName";
            this.CloudLoginName.ReadOnly = true;
            this.CloudLoginName.Size = new System.Drawing.Size(190, 23);
            this.CloudLoginName.TabIndex = 11;
            // 
            // ButtonCloudLoginWnd
            // 
            this.ButtonCloudLoginWnd.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.ButtonCloudLoginWnd.Location = new System.Drawing.Point(324, 35);
            this.ButtonCloudLoginWnd.Name = "ButtonCloudLoginWnd";
            this.ButtonCloudLoginWnd.Size = new System.Drawing.Size(77, 25);
            this.ButtonCloudLoginWnd.TabIndex = 12;
            this.ButtonCloudLoginWnd.UseVisualStyleBackColor = true;
            // 
            // SaveUser
            // 
            this.SaveUser.AutoSize = true;
            this.SaveUser.Location = new System.Drawing.Point(15, 77);
            this.SaveUser.Name = "SaveUser";
            this.SaveUser.Size = new System.Drawing.Size(117, 17);
            this.SaveUser.TabIndex = 15;
            this.SaveUser.Text = "Save User Account";
            this.SaveUser.UseVisualStyleBackColor = true;
            // 
            // LblDatabase
            // 
            this.LblDatabase.AutoSize = true;
            this.LblDatabase.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.LblDatabase.Location = new System.Drawing.Point(12, 125);
            this.LblDatabase.Name = "LblDatabase";
            this.LblDatabase.Size = new System.Drawing.Size(99, 16);
            this.LblDatabase.TabIndex = 18;
            this.LblDatabase.Text = "Select Database";
            // 
            // CloudDBList
            // 
            this.CloudDBList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CloudDBList.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.CloudDBList.FormattingEnabled = true;
            this.CloudDBList.Location = new System.Drawing.Point(128, 125);
            this.CloudDBList.MaxDropDownItems = 5;
            this.CloudDBList.Name = "CloudDBList";
            this.CloudDBList.Size = new System.Drawing.Size(234, 24);
            this.CloudDBList.TabIndex = 19;
            // 
            // ButtonOk
            // 
            this.ButtonOk.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.ButtonOk.Location = new System.Drawing.Point(52, 168);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(117, 27);
            this.ButtonOk.TabIndex = 20;
            this.ButtonOk.Text = "OK";
            this.ButtonOk.UseVisualStyleBackColor = true;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.ButtonCancel.Location = new System.Drawing.Point(197, 170);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(114, 25);
            this.ButtonCancel.TabIndex = 21;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // CloudLoginForm
            // 
            this.AcceptButton = this.ButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(410, 220);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.CloudDBList);
            this.Controls.Add(this.LblDatabase);
            this.Controls.Add(this.SaveUser);
            this.Controls.Add(this.ButtonCloudLoginWnd);
            this.Controls.Add(this.CloudLoginName);
            this.Controls.Add(this.LblLogin);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloudLoginForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CloudLoginForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
