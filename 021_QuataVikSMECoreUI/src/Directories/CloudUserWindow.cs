/*
 * Lets a user add a cloud user to the current customer's keys by email, or edit or view one, and
 * saves the admin flag, owner flag and per-key access. The constructor runs ConstructUI, LoadData
 * and SetControlsReadOnly in that order: the first builds the controls and fills the key grid, the
 * second fills the fields and marks the keys, and the third locks controls by mode.
 * ConfigHelper.PrilaLorLogin picks the back end at every step: the AdminCloud API with a PrilaLor
 * token, or the PRIVIDEX cloud client with an application token. DialogValidation does the save,
 * using the state kept in _cloudUserInfo and _availableKeys.
 */
using System;
using System.Linq;
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Cloud;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Directories
{
    using System.Collections.ObjectModel;
    [DirectoryWindow(236)]
    public partial class CloudUserWindow : DialogWindow
    {
        /// <summary>
        /// One row per key shown in the grid. ConstructUI fills it, LoadData or the user sets
        /// IsAvailable, and UpdateCloudKeyAccess sends one mapping per row.
        /// </summary>
        private readonly ObservableCollection<AvailableKeyRow> _availableKeys = new ObservableCollection<AvailableKeyRow>();
        /// <summary>
        /// The user row the dialog edits, shows or copies. ConstructUI reads it with null checks,
        /// but edit and view modes read its Name and UserId directly.
        /// </summary>
        protected readonly UsersDataProvider.DataRow _userRow;
        /// <summary>
        /// Result of the last lookup. Only SetCloudUserInfo sets it, and it is null when the lookup
        /// found no user.
        /// </summary>
        private CloudUserLoginInfo _cloudUserInfo;
        /// <summary>
        /// Stays null unless PrilaLor login is off and the logged-in user owns the customer. While
        /// it is null, the key grid is built only for PrilaLor login, and SetControlsReadOnly locks
        /// the admin and owner boxes on the PRIVIDEX path.
        /// </summary>
        private Cloud.Client.PRIVIDEX.CustomerInfo _customerInfo;
        protected PopupCalcEditExt _userId;
        ButtonEditExt _email;
        ButtonInfo _findButton;
        TextEditExt _name;
        TextEditExt _caption;
        TextEditExt _emailText;
        CheckEditExt _admin;
        CheckEditExt _isOwner;
        protected PopupCalcEditExt _innerUserID;
        protected DocumentGridControl _keysGrid;
        protected DocumentGridColumn _mobileLimitColumn;
        DocumentGridColumn _isAvailableCol;

        /// <summary>
        /// The order of these calls matters. LoadData fills controls and key rows that ConstructUI
        /// creates, and SetControlsReadOnly runs last, so its read-only flags replace any that were
        /// set earlier.
        /// </summary>
        public CloudUserWindow(UsersDataProvider.DataRow user, DialogWindowMode mode, System.Windows.Window owner = null) : base(null)
        {
            Owner = owner;
            Mode = mode;
            _userRow = user;
            ConstructUI();
            LoadData();
            SetControlsReadOnly();
        }

        protected virtual void ConstructUI()
        {
            Caption = CommonResources.UserName;
            // The client is disposed when this block ends, so it serves only the owner check and
            // the customer-info fetch.
            using (var client = Settings.CloudClient)
            {
                // Customer info, and with it the key list, is fetched only when the logged-in user
                // owns the customer. PrilaLor login skips this call entirely.
                if (!ConfigHelper.PrilaLorLogin && client.PRIVIDEX.IsMeOwnerForCustomer(Settings.LoginService.CustomerId))
                {
                    _customerInfo = client.PRIVIDEX.GetCustomerInfo(Settings.LoginService.CustomerId);
                }

                // Only edit and view modes count here. New mode and CreateCopyMode both get the
                // editable email box with a Find button.
                var isNotNewMode = (Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.ViewMode);

                if (!isNotNewMode)
                {
                    _email = AddButtonEditControl("Email", CommonResources.Email, 50);
                    _findButton = new ButtonInfo
                    {
                        GlyphKind = GlyphKind.Find
                    };
                    // Clicking Find validates the email box and then runs the lookup through
                    // EmailChanged.
                    _findButton.Click += new SafeEventHandler<System.Windows.RoutedEventArgs>(this.FindButton_Clicked).Handler;
                    _email.Buttons.Add(_findButton);
                }

                _name = AddStringControl("Name", CommonResources.LoginName, 50);
                _name.IsReadOnly = true;
                _caption = AddStringControl("NewCaption", CommonResources.Description, 50);
                _caption.IsReadOnly = true;

                // Edit and view modes show the email as read-only text instead, and LoadData fills
                // it.
                if (isNotNewMode)
                {
                    _emailText = AddStringControl("Email", CommonResources.Email, 50);
                    _emailText.IsReadOnly = true;
                }

                _userId = AddNumericControl("UserID", CommonResources.Number, 7);
                _userId.IsReadOnly = true;
                _innerUserID = AddNumericControl("InnerUserID", CommonResources.InnerNumber, 7);
                // The inner number falls back from the row's LocalUserId to its UserId, and to 0
                // when there is no row. For example, a row with no LocalUserId and UserId 12 shows
                // 12.
                _innerUserID.EditValue = _userRow?.LocalUserId ?? _userRow?.UserId ?? 0;

                _admin = AddBooleanControl("Admin", CommonResources.UserIsAdmin);

                _isOwner = AddBooleanControl("IsOwner", CommonResources.IsDbAdmin);
                // The owner box drives the admin box through this handler, so the admin box must
                // already exist at this point.
                _isOwner.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(this.IsOwner_EditValueChanged).Handler;

                // The key grid is built only when there is a key list to show: either the PRIVIDEX
                // customer info or the single PrilaLor session key.
                if (_customerInfo != null || ConfigHelper.PrilaLorLogin)
                {
                    var availableKeysGroup = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4d);
                    availableKeysGroup.View = LayoutGroupView.GroupBox;
                    availableKeysGroup.Header = CommonResources.AvailableKeys;
                    _keysGrid = AddGridControl(availableKeysGroup, "AvailableKeys");
                    _keysGrid.Width = SizeCalculator.Width(450);
                    _keysGrid.Height = SizeCalculator.Height(120);
                    _keysGrid.AllowAdd = false;
                    _keysGrid.AllowDelete = false;
                    _keysGrid.AllowDuplicate = false;
                    _keysGrid.ShowButtons = false;


                    if (ConfigHelper.PrilaLorLogin)
                    {
                        // Under PrilaLor login the grid holds only the current session's key, with
                        // both limits set to 0.
                        _availableKeys.Add(new AvailableKeyRow() { Serial = Settings.LoginService.Key, WSLimit = 0, MobileLimit = 0});
                    }
                    else
                    {
                        // Only keys whose Application equals the running system type are listed.
                        foreach (var keyInfo in _customerInfo.Keys.Where((Func<Cloud.Client.PRIVIDEX.KeyInfo, bool>)(p => p.Application == (int)Settings.SystemType)))
                        {
                            _availableKeys.Add(new AvailableKeyRow() { Serial = keyInfo.Serial, WSLimit = keyInfo.WSLimit, MobileLimit = keyInfo.MobileLimit});
                        }
                    }

                    _keysGrid.ItemsSource = _availableKeys;
                    _keysGrid.View.AllowMoveColumnToDropArea = false;
                    _keysGrid.View.IsColumnMenuEnabled = false;

                    var keyCol = _keysGrid.AddStringColumn("Serial", CommonResources.Key, 8, true);
                    keyCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

                    var wsLimitCol = _keysGrid.AddNumberColumn("WSLimit", CommonResources.WorkstationsLimit, 20);
                    wsLimitCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

                    _mobileLimitColumn = _keysGrid.AddNumberColumn("MobileLimit", CommonResources.MobileLimit, 20);
                    _mobileLimitColumn.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    // The mobile limit column is created hidden and kept in a protected field.
                    _mobileLimitColumn.Visible = false;

                    // Shows in bold the row whose serial equals the current login's key. The key
                    // is placed inside single quotes in the expression text.
                    _keysGrid.InnerView.FormatConditions.Add(new FormatCondition()
                    {
                        Expression = $"[{nameof(AvailableKeyRow.Serial)}] = '{Settings.LoginService.Key}'",
                        FieldName = nameof(AvailableKeyRow.Serial),
                        ApplyToRow = true,
                        PredefinedFormatName = "BoldText"
                    });

                    // This is the only column left without AllowEditing set to False here.
                    // SetControlsReadOnly later decides whether it can be edited.
                    _isAvailableCol = _keysGrid.AddBooleanColumn("IsAvailable", CommonResources.IsAvailable);
                }
            }
        }

        /// <summary>
        /// An owner is always an admin. Ticking owner ticks admin and locks it; unticking owner
        /// only unlocks admin and leaves it ticked.
        /// </summary>
        private void IsOwner_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_isOwner.IsChecked.Value)
            {
                _admin.IsChecked = true;
                _admin.IsReadOnly = true;
            }
            else
            {
                _admin.IsReadOnly = false;
            }
        }

        void FindButton_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            _email.DoValidate();
            EmailChanged();
        }

        /// <summary>
        /// Looks up the trimmed email and copies the result into the fields. When no user is found,
        /// the name, description and number are cleared but the inner number keeps its value. When
        /// a user is found, the inner number is overwritten with the cloud user id.
        /// </summary>
        void EmailChanged()
        {
            SetCloudUserInfo(_email.Text.Trim());

            if (_cloudUserInfo == null)
            {
                _name.EditValue = string.Empty;
                _caption.EditValue = string.Empty;
                _userId.EditValue = 0;
            }
            else
            {
                _name.EditValue = _cloudUserInfo.Name;
                _caption.EditValue = _cloudUserInfo.Caption;
                _email.EditValue = _cloudUserInfo.Email;
                _userId.EditValue = _cloudUserInfo.UserId;
                _innerUserID.EditValue = _cloudUserInfo.UserId;
            }
        }

        /// <summary>
        /// Always overwrites _cloudUserInfo. When several users match, only the first is kept. Both
        /// branches produce the same CloudUserLoginInfo type; PRIVIDEX results pass through the
        /// converter below.
        /// </summary>
        private void SetCloudUserInfo(string email)
        {
            if (ConfigHelper.PrilaLorLogin)
            {
                var userInfoList = Settings.CreateApiClient().AdminCloud.GetCloudUsersInfo(ADHelper.PrilaLorB2CToken, email);
                if (userInfoList == null || userInfoList.Count == 0)
                {
                    _cloudUserInfo = null;
                }
                else
                {
                    _cloudUserInfo = userInfoList[0];
                }
            }
            else
            {
                using (var client = Settings.CloudClient)
                {
                    client.Token = Settings.GetApplicationToken();
                    var userInfoList = client.PRIVIDEX.GetCloudUsersInfo(email);
                    if (userInfoList == null || userInfoList.Count == 0)
                    {
                        _cloudUserInfo = null;
                    }
                    else
                    {
                        _cloudUserInfo = ConvertPRIVIDEXCloudUserLoginInfoToInnerType(userInfoList[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the fields one by one from the PRIVIDEX type into the app's own type, so the rest
        /// of the dialog handles a single type.
        /// </summary>
        private static CloudUserLoginInfo ConvertPRIVIDEXCloudUserLoginInfoToInnerType(Cloud.Client.PRIVIDEX.CloudUserLoginInfo priviDexLoginInfo)
        {
            return new CloudUserLoginInfo()
            {
                UserId = priviDexLoginInfo.UserId,
                Name = priviDexLoginInfo.Name,
                Caption = priviDexLoginInfo.Caption,
                Email = priviDexLoginInfo.Email,
                AvailableKeys = priviDexLoginInfo.AvailableKeys
            };
        }

        /// <summary>
        /// Edit and view modes look the user up with the row's Name as the email argument, then
        /// tick IsAvailable on every grid key the user can already use. Serials that are not in the
        /// grid are ignored. All other modes tick every listed key, so a new user gets all of them
        /// by default.
        /// </summary>
        protected virtual void LoadData()
        {
            if (Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.ViewMode)
            {
                SetCloudUserInfo(_userRow.Name);
                if (_cloudUserInfo == null)
                {
                    _name.EditValue = string.Empty;
                    _caption.EditValue = string.Empty;
                    _emailText.EditValue = string.Empty;

                }
                else
                {
                    _name.EditValue = _cloudUserInfo.Name;
                    _caption.EditValue = _cloudUserInfo.Caption;
                    _emailText.EditValue = _cloudUserInfo.Email;
                    _userId.EditValue = _cloudUserInfo.UserId;
                }

                // This step is skipped when the grid is empty or the lookup returned no key list.
                if (_availableKeys.Count > 0 && _cloudUserInfo?.AvailableKeys != null)
                {
                    foreach (var key in _cloudUserInfo.AvailableKeys)
                    {
                        var availableKeyRow = _availableKeys.FirstOrDefault(p => p.Serial == key);
                        if (availableKeyRow != null)
                        {
                            availableKeyRow.IsAvailable = true;
                        }
                    }
                }
            }
            else
            {
                foreach (var keyRow in _availableKeys)
                {
                    keyRow.IsAvailable = true;
                }
            }

            // Copy mode takes the admin and owner flags from the source row, as edit and view
            // modes do. New mode defaults to admin on and owner off.
            if (Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.ViewMode || Mode == DialogWindowMode.CreateCopyMode)
            {
                if (_userRow != null)
                {
                    _admin.IsChecked = _userRow.Admin;
                    _isOwner.IsChecked = _userRow.IsDbAdmin;
                }
            }
            else
            {
                _admin.IsChecked = true;
                _isOwner.IsChecked = false;
            }
        }

        /// <summary>
        /// isMine is true when the dialog shows the logged-in user's own account.
        /// </summary>
        protected virtual void SetControlsReadOnly()
        {
            bool isMine = false;

            if (Mode != DialogWindowMode.NewMode)
            {
                isMine = _userRow.UserId == Settings.LoginService.UserId;
            }

            // Admin is locked when you edit your own account or an owner, or when the PRIVIDEX
            // path has no customer info. For example, editing another user who is not an owner
            // under PrilaLor login leaves it editable.
            _admin.IsReadOnly = Mode == DialogWindowMode.EditMode && (isMine || _userRow?.IsDbAdmin == true) || !ConfigHelper.PrilaLorLogin && _customerInfo == null;

            // Owner is locked when you edit your own account, or when the PRIVIDEX path has no
            // customer info.
            _isOwner.IsReadOnly = (Mode == DialogWindowMode.EditMode && isMine) || (!ConfigHelper.PrilaLorLogin && _customerInfo == null);


            if (_isAvailableCol != null)
            {
                // Key access is fixed in view mode and when you edit your own account; every other
                // case allows editing.
                if ((Mode == DialogWindowMode.EditMode && _userRow != null && isMine) || Mode == DialogWindowMode.ViewMode)
                {
                    _isAvailableCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                }
                else
                {
                    _isAvailableCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                }
            }
        }

        /// <summary>
        /// Performs the save. New mode checks the email, repeats the lookup if needed, rejects a
        /// user already on the current key, then writes the mapping and key access, syncs users and
        /// refreshes. Edit mode skips the checks and makes the same writes. Any exception marks
        /// args invalid and goes to Settings.ErrorHandler; in new mode, focus also moves to the
        /// email box.
        /// </summary>
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            base.DialogValidation(args);

            if (Mode == DialogWindowMode.NewMode)
            {
                try
                {
                    _email.DoValidate();
                    if (string.IsNullOrWhiteSpace(_email.Text))
                    {
                        throw new ASException(CommonResources.CloudUserEMailIsEmpty);
                    }

                    // The lookup is repeated when none has been done yet or the box text differs
                    // from the last email found, so an email that was typed but not searched is
                    // still resolved.
                    if (_cloudUserInfo == null || _email.Text != _cloudUserInfo.Email)
                    {
                        EmailChanged();
                    }

                    if (_cloudUserInfo == null)
                    {
                        throw new ASException(string.Format(CommonResources.CloudUserWithEmailNotExists, _email.Text.Trim()));
                    }

                    // Checks whether the found user is already registered on the current login's
                    // key.
                    bool exists;
                    if (ConfigHelper.PrilaLorLogin)
                    {
                        exists = Settings.CreateApiClient().AdminCloud.CheckCloudUserExistenceRequest(ADHelper.PrilaLorB2CToken, Settings.LoginService.Key, _cloudUserInfo.UserId);
                    }
                    else
                    {
                        using (var client = Settings.CloudClient)
                        {
                            client.Token = Settings.GetApplicationToken();
                            exists = client.PRIVIDEX.GetUser(Settings.LoginService.Key, _cloudUserInfo.UserId) != null;
                        }
                    }

                    if (exists)
                    {
                        throw new ASException(string.Format(CommonResources.RowWithCodeAlreadyExists, _cloudUserInfo.Name.Trim(), CommonResources.UserName));
                    }

                    // Maps the cloud number shown in _userId to the inner number, which the user
                    // may have edited. This is written before key access.
                    Settings.CreateApiClient().UserRoutes.UpdateUserMapping(Convert.ToInt32(_userId.EditValue), Convert.ToInt32(_innerUserID.EditValue));

                    // Every grid key receives the same admin and owner flags.
                    UpdateCloudKeyAccess(_cloudUserInfo.UserId, _admin.IsChecked.Value, _isOwner.IsChecked.Value);

                    // Each back end syncs users with its own token.
                    if (!ConfigHelper.PrilaLorLogin)
                    {
                        Settings.CreateApiClient().UserRoutes.UpdateUsers(ADHelper.ADB2CToken);
                    }
                    else
                    {
                        Settings.CreateApiClient().UserRoutes.UpdateUsersByPrilaLor(ADHelper.PrilaLorB2CToken);
                    }

                    // The user cache is refreshed before the current view panel is updated for the
                    // cloud user id.
                    Settings.CoreCacheService.User.Refresh(true);
                    Settings.HostingEnvironment.CurrentViewPanel?.Update(Convert.ToInt32(_userId.EditValue));

                    args.isValid = true;
                }
                catch (Exception ex)
                {
                    args.SetFocusWhenInvalidSave = _email;
                    args.isValid = false;
                    Settings.ErrorHandler(ex);
                }
            }
            else if (Mode == DialogWindowMode.EditMode)
            {
                try
                {
                    Settings.CreateApiClient().UserRoutes.UpdateUserMapping(Convert.ToInt32(_userId.EditValue), Convert.ToInt32(_innerUserID.EditValue));

                    // Edit mode uses the row's UserId rather than the lookup result.
                    UpdateCloudKeyAccess(_userRow.UserId, _admin.IsChecked.Value, _isOwner.IsChecked.Value);


                    if (!ConfigHelper.PrilaLorLogin)
                    {
                        Settings.CreateApiClient().UserRoutes.UpdateUsers(ADHelper.ADB2CToken);
                    }
                    else
                    {
                        Settings.CreateApiClient().UserRoutes.UpdateUsersByPrilaLor(ADHelper.PrilaLorB2CToken);
                    }

                    Settings.CoreCacheService.User.Refresh(true);
                    Settings.HostingEnvironment.CurrentViewPanel?.Update(Convert.ToInt32(_userId.EditValue));

                    args.isValid = true;
                }
                catch (Exception e)
                {
                    args.isValid = false;
                    Settings.ErrorHandler(e);
                }
            }
        }

        /// <summary>
        /// Sends one mapping per grid row, each with the same admin and owner flags. The fourth
        /// argument is the negation of IsAvailable, so an unticked key is sent with that flag set
        /// to true. The PRIVIDEX client is created and given a token even when the PrilaLor branch
        /// is taken.
        /// </summary>
        private void UpdateCloudKeyAccess(int cloudUserId, bool isAdmin, bool isDBAdmin)
        {
            if (_availableKeys != null)
            {
                using (var client = Settings.CloudClient)
                {
                    client.Token = Settings.GetApplicationToken();

                    foreach (var availableKeyRow in _availableKeys)
                    {
                        if (ConfigHelper.PrilaLorLogin)
                        {
                            Settings.CreateApiClient().AdminCloud.EditCloudKeyMapping(ADHelper.PrilaLorB2CToken, availableKeyRow.Serial, cloudUserId, isAdmin, !availableKeyRow.IsAvailable, isDBAdmin);
                        }
                        else
                        {
                            client.PRIVIDEX.EditUser(availableKeyRow.Serial, cloudUserId, isAdmin, !availableKeyRow.IsAvailable, isDBAdmin);
                        }
                    }
                }
            }
        }

        public partial class AvailableKeyRow : DocumentGridRow
        {

            public string Serial { get; set; }

            public int WSLimit { get; set; }

            public int MobileLimit { get; set; }

            /// <summary>
            /// The ObservableProperty source generator turns this field into an IsAvailable
            /// property with change notification, which the grid's IsAvailable column binds to.
            /// </summary>
            [CommunityToolkit.Mvvm.ComponentModel.ObservableProperty]
            bool _isAvailable;
        }
    }
}
