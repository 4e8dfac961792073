/*
 * Lets the user pick a backup to restore over the named database, either from a list served by the
 * backup service or by uploading a local file through a search button. Choosing a backup with the
 * new extension triggers a server check against the current application and PS mode, which enables
 * or blocks OK and shows or hides a warning row. Confirming OK shows a Yes/No warning, runs the
 * restore in a modal progress window, and then logs out and back in if the cached structure
 * changed.
 */
using System;
using System.Linq;
using System.Windows;
using QuataVik.Cloud.Client;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Helpers.Backups;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using Microsoft.Win32;

namespace QuataVik.SME.Core.UI
{
    public class BackupRestoreDialogWindow : DialogWindow
    {
        private readonly Controls.DropDownControl _backup;
        private readonly Controls.LayoutGroupExt _backupInfoLayout;
        private readonly string _serviceAddress;
        private readonly string _dbName;

        public BackupRestoreDialogWindow(string serviceAddress, string dbName) : base()
        {
            Caption = QuataVik.SME.Common.Resources.Restore;
            _serviceAddress = serviceAddress;
            _dbName = dbName;
            // The list is built for the given service address. Code holds the chosen backup's file
            // name, which both the check and the restore read.
            _backup = AddDropDownControl("Backup", QuataVik.SME.Common.Resources.Backup, new DropDowns.Backups(_serviceAddress), true,
                false, false, true, -1, false, "");
            _backup.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(Backup_EditValueChanged).Handler;
            ButtonInfo _buttonInfo = new ButtonInfo { GlyphKind = GlyphKind.Search };
            _buttonInfo.Click += new SafeEventHandler<RoutedEventArgs>(BrowseButton_Click).Handler;
            // Adds a search button inside the dropdown that opens the file picker.
            _backup.InnerCodeEdit.Buttons.Add(_buttonInfo);
            _backupInfoLayout = AddHorizontalLayoutGroup();
            // This warning row starts hidden and is shown only when Backup_EditValueChanged judges
            // the chosen backup invalid.
            AddTextBlock(_backupInfoLayout, QuataVik.SME.Common.Resources.InvalidBackup, TextBlockImage.Error);
            _backupInfoLayout.Visibility = Visibility.Collapsed;
            WindowValidation += new SafeEventHandler<DialogWindowValidationArgs>(BackupRestore_WindowValidation).Handler;
        }

        private void Backup_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Only files with the new extension are checked on the server; any other code enables
            // OK without a check.
            if (!_backup.Code.EndsWith(Settings.NewBackupExtension))
            {
                _okButton.IsEnabled = true;
                _backupInfoLayout.Visibility = Visibility.Collapsed;
            }
            else
            {
                using (EdgeAdminClient client = new EdgeAdminClient(Settings.LoginService.EdgeServiceAddress, ADHelper.PrilaLorB2CToken))
                {
                    int serverId = DatabaseHelper.GetCloudDatabase(Settings.LoginService.DatabaseId).ServerId;
                    var backupInfo = client.GetBackupsInfoEx(serverId, Settings.LoginService.Key, _backup.Code).FirstOrDefault();
                    // A backup with no server info counts as valid. It is invalid only when info
                    // exists and either its application or its PS mode differs from the current
                    // session.
                    bool isBackupInvalid = backupInfo != null && (backupInfo.Appliaction != (int) Settings.SystemType ||
                                                                 backupInfo.PSMode != Settings.LoginService.PSMode);
                    _okButton.IsEnabled = !isBackupInvalid;
                    _backupInfoLayout.Visibility = isBackupInvalid ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        private void BrowseButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Builds a single filter entry that accepts both the old and the new backup extension,
            // with the new one as the default.
            string multipleExtensions = "*." + Settings.BackupExtension + ";*." + Settings.NewBackupExtension;
            openFileDialog.DefaultExt = Settings.NewBackupExtension;
            openFileDialog.Filter = "Backup Files (" + multipleExtensions + ")|" + multipleExtensions;
            bool? result = openFileDialog.ShowDialog();
            if (result == true)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                try
                {
                    // Uploads the picked file under its bare name without the folder, using the
                    // main service address rather than the edge address used elsewhere.
                    UploadDownloadRequest request = new UploadDownloadRequest()
                    {
                        ProgressStep = ProgressStep.ImportBackupFile,
                        ServiceAddress = Settings.LoginService.ServiceAddress,
                        SourceFileName = openFileDialog.FileName,
                        DestinationFileName = openFileDialog.SafeFileName,
                    };
                    var fileManager = new FilesManager(request);
                    // Blocks the UI thread until the upload finishes, and the wait cursor set
                    // above covers that time.
                    AsyncHelper.RunSync(async () => await fileManager.UploadBackupFileAsync());
                    // Selects the uploaded file by the same bare name, so the restore uses it.
                    _backup.Code = openFileDialog.SafeFileName;
                }
                catch (Exception ex)
                {
                    // When there is a wrapped inner exception, that one is rethrown, so handlers
                    // see the upload's own error.
                    if (ex.InnerException != null)
                        throw ex.InnerException;
                    throw;
                }
                finally
                {
                    // Puts back the normal cursor whether the upload succeeded or failed.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }
            }
        }

        private void BackupRestore_WindowValidation(object sender, DialogWindowValidationArgs args)
        {
            string message = string.Format(QuataVik.SME.Common.Resources.DBCurDataRemove, _dbName);
            // No is the default button, so the restore runs only on an explicit Yes. On No, args
            // is left unchanged.
            MessageBoxResult res = MessageBox.Show(message, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            if (res == MessageBoxResult.Yes)
            {
                var backupWindow = new BackupRestoreProgressWindow(new BackupRestoreRequest
                    {
                        Type = OperationTypes.Restore,
                        ServiceAddress = _serviceAddress,
                        DatabaseName = _dbName,
                        FileName = _backup.Code,
                        DoNotArchiveBackup = _backup.Code.EndsWith(Settings.NewBackupExtension)
                    },
                    false);
                // The progress window is modal, so the structure check below runs only after the
                // restore window closes.
                backupWindow.ShowDialog();
                // When the restore changed the cached structure, the session is reset by logging
                // out and in again, and validation is marked as failed.
                if (Settings.LoginService.CacheStructChanged)
                {
                    Settings.HostingEnvironment.LogOut(false);
                    Settings.HostingEnvironment.LogIn(true);
                    args.isValid = false;
                }                
            }
            
        }
    }
}
