/*
 * Shows the cloud API keys of the current database as a grid in which only admins can add, edit or
 * delete keys. Adding and editing open ApiKeyDialogWindow, which sends the create or update
 * request from its validation handler rather than from the caller. Deleting asks for confirmation
 * first. The extra context function generates a new secret for the focused key. Any secret the
 * server returns is shown in ApiSecretDialogWindow with a copy button. Every cloud call goes
 * through GetClient, and each change is followed by a refresh of the current panel.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Constants;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.DataViewsData;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using System.Windows.Media;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.Cloud.Client;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Core.UI.StandartWindow;

namespace QuataVik.SME.Core.UI.DataViews;

[DataView(38)]
public class ApiKeys : DataView<ApiKeysDataProvider.DataRow, ApiKeysDataProvider.Param>
{
    /// <summary>
    /// Add, edit and delete are each enabled only when the logged-in user is an admin.
    /// </summary>
    public override bool AllowAdd => Settings.LoginService.IsAdmin;

    public override bool AllowEdit => Settings.LoginService.IsAdmin;

    public override bool AllowDelete => Settings.LoginService.IsAdmin;

    public override string HelpId => "AdminTools_Rest_Api_Keys";

    public ApiKeys()
    {
        // The provider gets its own API client for reading rows, while writes to keys go through
        // the cloud client from GetClient.
        DataProvider = new ApiKeysDataProvider(Settings.CreateApiClient());
        FillColumnsFromDataProvider();
    }

    public override void InitContextFunctions()
    {
        base.InitContextFunctions();

        // Adds a separator and then an entry to the "ContextFunctions" group; the entry runs
        // GenerateNewApiKey on the focused row.
        Settings.HostingEnvironment.CurrentViewPanel.AddContextSeparator("ContextFunctions");
        Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "GenerateNewApiKey", Resources.GenerateNewApiKey,
            GenerateNewApiKey);

    }

    public override void Add()
    {
        // The dialog saves in its own validation handler, so nothing needs to follow ShowDialog
        // here.
        var dialogWindow = new ApiKeyDialogWindow(DialogWindowMode.NewMode);
        dialogWindow.ShowDialog();
    }

    public override void Edit()
    {
        // The dialog opens only when a row is focused; the dialog reads that row again in its
        // Loaded handler instead of receiving it.
        if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
        {
            var dialogWindow = new ApiKeyDialogWindow(DialogWindowMode.EditMode);
            dialogWindow.ShowDialog();
        }
    }

    public override void Delete()
    {
        // Only a focused row of this view's row type can be deleted; the confirmation defaults to
        // No, and any answer other than Yes stops here.
        if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is not ApiKeysDataProvider.DataRow row) return;
        
        if (MessageBox.Show(string.Format(Resources.ConfRecordDel, Resources.ApiKey), Settings.ProgramName, MessageBoxButton.YesNo,
                MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.Yes) return;

        // Deletes the key by the row's Id on the cloud side, then refreshes so the grid no longer
        // shows it.
        GetClient().PRIVIDEX.DeleteCloudPublicApiKey(row.Id);
        Settings.HostingEnvironment.CurrentViewPanel.Refresh();
    }

    private void GenerateNewApiKey()
    {
        if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is not ApiKeysDataProvider.DataRow row) return;

        // The server issues a new secret for the focused key; the returned string is shown in the
        // secret dialog, and the panel is refreshed once the user closes it.
        var dialogWindow = new ApiSecretDialogWindow(GetClient().PRIVIDEX.GenerateNewSecretForCloudPublicApiKey(row.Id));
        dialogWindow.ShowDialog();
        Settings.HostingEnvironment.CurrentViewPanel.Refresh();
    }

    /// <summary>
    /// Form for creating or editing one key; Mode decides which request is sent when the dialog
    /// validates.
    /// </summary>
    private class ApiKeyDialogWindow : DialogWindow
    {
        private readonly DropDownControl _apiKeyType;
        private readonly TextEditExt _description;
        private readonly DropDownControl _user;

        private readonly CheckEditExt _enabled;

        // ReSharper disable once InconsistentNaming
        private int _apiKeyId;

        protected override bool SkipReadOnlyControlsValidation => false;

        public ApiKeyDialogWindow(DialogWindowMode mode)
            : base(null)
        {
            Mode = mode;
            Caption = Common.Resources.ApiKey;
            // The type drop-down lists ApiKeyTypesSE values and is editable only for new keys,
            // because the update request carries no type.
            _apiKeyType = AddDropDownControl("ApiKeyType", Common.Resources.TypeWord, new SmartEnum(typeof(ApiKeyTypesSE)), true);
            _apiKeyType.IsReadOnly = Mode != DialogWindowMode.NewMode;
            _description = AddStringControl("Description", Common.Resources.Description, 50);
            _user = AddDropDownControl("UserName", Common.Resources.UserName, new UsersFilter(), true);
            _enabled = AddBooleanControl("IsEnabled", Common.Resources.TemplateEnabled);
            Loaded += new SafeEventHandler<RoutedEventArgs>(ApiKeyDialogWindow_Loaded).Handler;
            WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>(ApiKey_DialogWindowValidation).Handler;
        }

        private void ApiKeyDialogWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (Mode == DialogWindowMode.NewMode)
            {
                // New keys start with the PublicApi type and enabled.
                _apiKeyType.Code = ApiKeyTypesSE.PublicApi.Value.ToString();
                _enabled.IsChecked = true;
            }
            else if (Mode == DialogWindowMode.EditMode)
            {
                // Fields come from the row focused at load time; if no row matches, the fields
                // stay empty and _apiKeyId stays 0.
                if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is ApiKeysDataProvider.DataRow row)
                {
                    _apiKeyType.Code = row.ApiKeyType.ToString();
                    _description.Text = row.Description;
                    _user.Code = row.UserName;
                    _enabled.IsChecked = row.IsEnabled;
                    _apiKeyId = row.Id;
                }
            }

            SetFocusOnActivation = _description;
        }

        /// <summary>
        /// Saving happens during validation, and any exception from the requests is passed to
        /// Settings.ErrorHandler and marks the validation as failed.
        /// </summary>
        private void ApiKey_DialogWindowValidation(object sender, DialogWindowValidationArgs args)
        {
            try
            {
                var client = GetClient();
                if (Mode == DialogWindowMode.NewMode)
                {
                    // The user is looked up by name in the user cache to get its cloud user id.
                    // The type code string is parsed as a 16-bit integer and narrowed to byte
                    // before the cast, so code "1" becomes (ApiType)1. IsEnabled uses the
                    // null-forgiving operator, so an indeterminate check box throws and ends in
                    // the catch.
                    var requestData = new CloudPublicApiKeyCreationRequest
                    {
                        DbId = Settings.LoginService.DatabaseId,
                        UserID = Settings.CoreCacheService.User.GetItemByName(_user.Code).CloudUserId,
                        Description = _description.Text,
                        IsEnabled = _enabled.IsChecked!.Value,
                        ApiType = (ApiType)(byte)Convert.ToInt16(_apiKeyType.Code)
                    };

                    // Creating a key returns its secret, which is shown at once in the secret
                    // dialog.
                    var dialogWindow = new ApiSecretDialogWindow(client.PRIVIDEX.AddCloudPublicApiKey(requestData).Secret);
                    dialogWindow.ShowDialog();
                }
                else if (Mode == DialogWindowMode.EditMode)
                {
                    // The update carries only the Id, user, description and enabled flag.
                    var requestData = new CloudApiKeyUpdateRequest
                    {
                        Id =  _apiKeyId,
                        UserID = Settings.CoreCacheService.User.GetItemByName(_user.Code).CloudUserId,
                        Description = _description.Text,
                        IsEnabled = _enabled.IsChecked!.Value
                    };

                    client.PRIVIDEX.EditCloudPublicApiKey(requestData);
                }

                // This refresh runs only if the request above did not throw.
                Settings.HostingEnvironment.CurrentViewPanel.Refresh();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
                args.isValid = false;
            }
        }
    }

    /// <summary>
    /// Shows a secret in a read-only field with a copy button and OK as the only button.
    /// </summary>
    private class ApiSecretDialogWindow : DialogWindow
    {
        public override ImageSource OkButtonImageSource => ImageService.GetImage("accept_16.svg", false);

        public override string OkButtonText => "OK";

        public ApiSecretDialogWindow(string secretKey) : base(null)
        {
            Caption = Common.Resources.ApiKey;

            // Hiding Cancel leaves OK as the only way to close the dialog.
            _cancelButton.Visibility = Visibility.Collapsed;

            var messageGroup = AddHorizontalLayoutGroup();
            messageGroup.Padding = new Thickness(12, 12, 12, 12);
            messageGroup.Children.Add(new DXImage { Width = 14, Height = 14,Source = ImageService.GetImage("information_16.svg"), Margin = new Thickness(0, -5, 0, 0) });
            messageGroup.Children.Add(new System.Windows.Controls.TextBlock
            {
                Text = Common.Resources.MessageForAPIConnection,
                Foreground = ColorsAS.Foreground.BlueBrush,
                TextWrapping = TextWrapping.Wrap,
                FontWeight = FontWeights.Thin,
                Margin = new Thickness(0, -5, 0, 0)
            });

            var secretEdit = AddButtonEditControl("Secret", Common.Resources.ApiKey, 20);
            secretEdit.IsReadOnly = true;
            secretEdit.Text = secretKey;

            // The edit control is set as CommandParameter so that Copy_Click can reach its text
            // without a field.
            var copyButton = new ButtonInfo
            {
                GlyphKind = GlyphKind.User,
                CommandParameter = secretEdit,
                Content = new DXImage { Source = ImageService.GetImage("copy_14.svg") }
            };
            secretEdit.Buttons.Add(copyButton);
            copyButton.Click += new SafeEventHandler<RoutedEventArgs>(Copy_Click).Handler;
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            // Acts only when the clicked button's CommandParameter is a ButtonEditExt; it copies
            // that control's text and shows a toast whose history entry repeats the text as both
            // description and details.
            if (sender is System.Windows.Controls.Button { CommandParameter: ButtonEditExt { } editControl } button)
            {
                Clipboard.SetDataObject(editControl.EditText);

                ToastNotificationViewModel toastNotificationViewModel = new ToastNotificationViewModel();
                toastNotificationViewModel.Image = ImageService.GetImage("accept_32.svg");
                toastNotificationViewModel.HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Notification);
                toastNotificationViewModel.Caption = Common.Resources.KeyNumCopedToBufer;
                toastNotificationViewModel.Text = Common.Resources.ApiKey;
                toastNotificationViewModel.HistoryItem.Description = toastNotificationViewModel.Text;
                toastNotificationViewModel.HistoryItem.Details = toastNotificationViewModel.Text;
                toastNotificationViewModel.HistoryItem.Icon = "accept_16.svg";
                toastNotificationViewModel.HistoryItem.Id = "ApiKey";

                Settings.HostingEnvironment.ShowNotificationAsync(toastNotificationViewModel);
            }
        }
    }

    /// <summary>
    /// Sets a fresh application token on the shared Settings.CloudClient before returning it, so
    /// the change is visible to every holder of that client.
    /// </summary>
    private static CloudClient GetClient()
    {
        var client = Settings.CloudClient;
        client.Token = Settings.GetApplicationToken();
        return client;
    }
}
