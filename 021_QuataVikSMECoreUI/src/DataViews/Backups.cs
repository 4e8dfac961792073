/*
 * Lists backup files through the backups data provider and lets the user create, delete, restore,
 * download, export and import them. A "Mode" parameter switches between the new and old backup
 * formats. The parameter dialog writes Mode, ApplyParametersToDataProvider passes it to the
 * provider, and BeforeLoadData shows the columns that suit that mode. Context-menu actions work on
 * the focused or selected rows through progress windows, BackupsManager and FilesManager. After a
 * change, the panel is updated by file name. ServiceAddress goes into every backup, restore and
 * transfer request, and nothing in this class sets it.
 */
namespace QuataVik.SME.Core.UI.DataViews
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Ardalis.SmartEnum;
    using QuataVik.SME.Core.UI;
    using QuataVik.SME.Core.UI.Controls;
    using QuataVik.SME.Core.UI.Documents;
    using QuataVik.SME.Core.UI.DropDowns;
    using QuataVik.SME.Core.UI.Helpers;
    using QuataVik.SME.Core.UI.Helpers.Backups;
    using System.IO;
    using Microsoft.Win32;
    using QuataVik.SME.Common.Extensions;
    using QuataVik.SME.Client;
    using SmartEnums = QuataVik.SME.Common.SmartEnums;
    using MessageBox = QuataVik.SME.Core.UI.MessageBox;

    /// <summary>
    /// Архивы
    /// </summary>
    [DataView(Common.SmartEnums.DataProviderTypeSE.BackupsConst)]
    public class Backups : DataView<DataViewsData.BackupsDataProvider.DataRow, DataViewsData.BackupsDataProvider.Param>
    {
        public Backups()
        {
            // DataProvider is assigned before the columns are filled from it.
            DataProvider = new DataViewsData.BackupsDataProvider();
            FillColumnsFromDataProvider();

            // Mode starts as an empty string. Until the dialog sets it, AllowAdd is false,
            // BeforeLoadData takes the old-format column branch, and Download and Upload use the
            // new-format extension, because the value matches neither NewMode nor OldMode.
            AddParameter("Mode", Common.Resources.Account, "");
        }

        public string ServiceAddress { get; set; }

        public override string HelpId => "AdminTools_Backups";

        /// <summary>
        /// Creating a backup is offered only when the new-format list is shown.
        /// </summary>
        public override bool AllowAdd => Mode == SmartEnums.BackupModeSE.NewMode.Value;

        public override bool AllowDelete => true;

        public override bool AllowDeleteSelected => true;

        public override bool DialogSupported => true;

        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues);
        }

        protected override void ApplyParametersToDataProvider()
        {
            // Copies the current Mode into the provider's parameters so the next load lists
            // backups of that format.
            ParametersProvider.Mode = Mode;
        }

        public string Mode
        {
            // The parameter value is stored untyped, so it is cast back to the string code of a
            // BackupModeSE entry.
            get => (string)Parameters["Mode"].Value;
            set => Parameters["Mode"].Value = value;
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // In new mode the database size and the auto, daily, monthly and annual flags are
            // shown. Any other mode, including the empty start value, shows the compressed size
            // and hides those flags.
            if (Mode == SmartEnums.BackupModeSE.NewMode.Value)
            {
                dvp.Set_ColumnVisible("CompressedSize", false);
                dvp.Set_ColumnVisible("DbSize", true);

                dvp.Set_ColumnVisible("IsAutoBackup", true);
                dvp.Set_ColumnVisible("IsDailyBackup", true);
                dvp.Set_ColumnVisible("IsMonthlyBackup", true);
                dvp.Set_ColumnVisible("IsAnnualBackup", true);
            }
            else
            {
                dvp.Set_ColumnVisible("DbSize", false);
                dvp.Set_ColumnVisible("CompressedSize", true);

                dvp.Set_ColumnVisible("IsAutoBackup", false);
                dvp.Set_ColumnVisible("IsDailyBackup", false);
                dvp.Set_ColumnVisible("IsMonthlyBackup", false);
                dvp.Set_ColumnVisible("IsAnnualBackup", false);
            }

            // The newest backups are listed first.
            dvp.Set_ColumnSortOrder("DateCreated", DevExpress.Data.ColumnSortOrder.Descending);
        }

        public override void InitContextFunctions()
        {
            // No active panel means no context menu to fill.
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            // Restore and Download need a single focused backup row, so they are added only when
            // one is focused.
            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is DataViewsData.BackupsDataProvider.DataRow)
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "Restore", Common.Resources.Restore, Restore);
                Settings.HostingEnvironment.CurrentViewPanel.AddContextMenuGroup("Export", Common.Resources.Export);
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("Export", "Download", Common.Resources.File, Download, "usb_flash_drive_16.svg", "usb_flash_drive_32.svg");
            }

            // Group export works on the selection, so it appears only when at least one row is
            // selected.
            if (Settings.HostingEnvironment.CurrentViewPanel.GetSelectedAny())
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("GroupExport", "GroupExport", Common.Resources.GroupExport, GroupExport);
            }

            // Import needs no row, so it is always offered while a panel exists.
            Settings.HostingEnvironment.CurrentViewPanel.AddContextMenuGroup("Import", Common.Resources.Import);
            Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("Import", "Upload", Common.Resources.File, Upload, "usb_flash_drive_16.svg", "usb_flash_drive_32.svg");
        }

        public override void Add()
        {
            // The wait cursor covers building the dialog and loading the database list. It is
            // cleared before the modal dialog opens.
            Mouse.OverrideCursor = Cursors.Wait;
            var w = new DialogWindow(null) { Caption = Common.Resources.CreateBackup, HelpId = this.HelpId };
            var nameControl = w.AddDropDownControl("Name", Common.Resources.Name, new DropDowns.Databases(ServiceAddress), true, false, false, true, -1, false, "");
            // The logged-in database is preselected.
            nameControl.Code = Settings.LoginService.Database;
            w.AddStringControl("Comment", Common.Resources.Comment, 50, true, false, "", false, "");
            Mouse.OverrideCursor = null;

            // ShowDialog returns a nullable bool, and .Value is true only when the user confirmed.
            if (w.ShowDialog().Value)
            {
                var database = (string)w["Name"];
                // The backup name is the database name followed by the formatted current date and
                // time, separated by spaces. This name is also used to find the new row
                // afterwards.
                var fileName = $"{database} {DateTime.Now.FormatYYYYMMDD()} {DateTime.Now.FormatHHMMSS()}";

                // A manual backup is requested: it is not marked as automatic, and
                // DoNotArchiveBackup is set as in the new-mode restore request.
                var backupRestoreProgress = new BackupRestoreProgressWindow(new BackupRestoreRequest
                {
                    Type = OperationTypes.Backup,
                    ServiceAddress = ServiceAddress,
                    DatabaseName = database,
                    FileName = fileName,
                    Comment = (string)w["Comment"],
                    IsAutoBackup = false,
                    DoNotArchiveBackup = true
                });
                backupRestoreProgress.ShowDialog();

                if (Settings.HostingEnvironment.CurrentViewPanel != null)
                {
                    // The new row is located by the generated name plus "." and the new-format
                    // extension.
                    Settings.HostingEnvironment.CurrentViewPanel.Update(fileName + "." + Settings.NewBackupExtension);
                }
            }
        }

        public override void Delete()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is DataViewsData.BackupsDataProvider.DataRow row)
            {
                // The default answer is No, so pressing Enter does not delete.
                if (MessageBox.Show(Common.Resources.ConfirmBckpDel, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    // The backup is removed by file name and database id, and then the row with
                    // that file name is updated in the panel.
                    BackupsManager.DeleteBackup(row.FileName, row.DbId);
                    Settings.HostingEnvironment.CurrentViewPanel.Update(row.FileName);
                }
            }
        }

        public override void DeleteSelected()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            if (MessageBox.Show(Common.Resources.ConfirmSelectedRowsDelete, Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                // Each selected row is deleted and updated in the panel one at a time, under a
                // wait cursor.
                Mouse.OverrideCursor = Cursors.Wait;
                foreach (var row in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<DataViewsData.BackupsDataProvider.DataRow>())
                {
                    BackupsManager.DeleteBackup(row.FileName, row.DbId);
                    Settings.HostingEnvironment.CurrentViewPanel.Update(row.FileName);
                }
                Mouse.OverrideCursor = null;
            }
        }

        private void Restore()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is DataViewsData.BackupsDataProvider.DataRow row)
            {
                // Only a backup of the database the user is logged into can be restored. Names are
                // compared ignoring case, and any other database raises ASException with the
                // backup's database name.
                if (!row.DbName.Equals(Settings.LoginService.Database, StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new ASException(string.Format(Common.Resources.CantRestoreDBFrAnDB, row.DbName));
                }
                else if (MessageBox.Show(string.Format(Common.Resources.DBCurDataRemove, Settings.LoginService.Database), Settings.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    BackupRestoreRequest req;
                    // The old-format request leaves DoNotArchiveBackup at its default, and the
                    // new-format request sets it to true. The two requests are otherwise the same.
                    if (Mode == SmartEnums.BackupModeSE.OldMode)
                    {
                        req = new BackupRestoreRequest
                        {
                            Type = OperationTypes.Restore,
                            ServiceAddress = ServiceAddress,
                            DatabaseName = row.DbName,
                            FileName = row.FileName
                        };
                    }
                    else
                    {
                        req = new BackupRestoreRequest
                        {
                            Type = OperationTypes.Restore,
                            ServiceAddress = ServiceAddress,
                            DatabaseName = row.DbName,
                            FileName = row.FileName,
                            DoNotArchiveBackup = true
                        };
                    }
                    var backupRestoreProgress = new BackupRestoreProgressWindow(req);
                    backupRestoreProgress.ShowDialog();

                    // If the restore changed the cached structure, the session is closed and
                    // reopened so it reloads. This is skipped when ConfigHelper.PrilaLorLogin is
                    // set.
                    if (!ConfigHelper.PrilaLorLogin && Settings.LoginService.CacheStructChanged)
                    {
                        Settings.HostingEnvironment.LogOut(false);
                        Settings.HostingEnvironment.LogIn(true);
                    }
                }
            }
        }

        private void Download()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() is DataViewsData.BackupsDataProvider.DataRow row)
            {
                // The old format prefixes a dot to Settings.BackupExtension, while the new
                // extension is used as it stands. For an extension ".x", the filter becomes
                // "Backup Files (.x)|*.x".
                var extension = Mode == SmartEnums.BackupModeSE.OldMode.Value ? "." + Settings.BackupExtension : Settings.NewBackupExtension;
                var saveFileDialog = new SaveFileDialog
                {
                    DefaultExt = extension,
                    Filter = "Backup Files (" + extension + ")|*" + extension,
                    FileName = row.FileName
                };
                if (saveFileDialog.ShowDialog().Value)
                {
                    // The server-side file named by the row is copied to the local path chosen in
                    // the save dialog.
                    var fileTransferProgress = new FileTransferProgressWindow(new UploadDownloadRequest
                    {
                        ProgressStep = ProgressStep.CopyToLocalFile,
                        ServiceAddress = ServiceAddress,
                        SourceFileName = row.FileName,
                        DestinationFileName = saveFileDialog.FileName
                    });
                    fileTransferProgress.ShowDialog();
                }
            }
        }

        private void GroupExport()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel == null)
            {
                return;
            }

            // A WinForms folder picker is used because every selected backup goes to one folder.
            var dialog = new System.Windows.Forms.FolderBrowserDialog
            {
                Description = Common.Resources.SelectLocalDefaultBackupPath
            };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // Each selected backup is downloaded in turn and synchronously into the chosen
                // folder, keeping its own file name. For example, folder "C:\B" and file "f" give
                // "C:\B\f".
                foreach (var row in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<DataViewsData.BackupsDataProvider.DataRow>())
                {
                    var req = new UploadDownloadRequest
                    {
                        ProgressStep = ProgressStep.CopyToLocalFile,
                        ServiceAddress = ServiceAddress,
                        SourceFileName = row.FileName,
                        DestinationFileName = dialog.SelectedPath + '\\' + row.FileName
                    };
                    var fileManager = new FilesManager(req); 
                    // RunSync blocks until this download ends before the next row starts.
                    AsyncHelper.RunSync(async () => await fileManager.DownloadBackupFileAsync(1, false));
                }
                Mouse.OverrideCursor = null;

                // One summary message naming the folder is shown after all downloads.
                MessageBox.Show(Common.Resources.GroupExportOk + " " + dialog.SelectedPath);
            }

        }

        private void Upload()
        {
            // The same extension rule as in Download limits the files that can be picked.
            var extension = Mode == SmartEnums.BackupModeSE.OldMode.Value ? "." + Settings.BackupExtension : Settings.NewBackupExtension;
            var dlg = new OpenFileDialog
            {
                DefaultExt = extension,
                Filter = "Backup Files (" + extension + ")|*" + extension
            };
            // The nullable result is cast to bool, which requires the dialog to return true or
            // false.
            if ((bool)dlg.ShowDialog())
            {
                // The full local path is the source, and only the bare file name is the
                // destination name on the service.
                var fileTransferProgress = new FileTransferProgressWindow(new UploadDownloadRequest
                {
                    ProgressStep = ProgressStep.ImportBackupFile,
                    ServiceAddress = ServiceAddress,
                    SourceFileName = dlg.FileName,
                    DestinationFileName = dlg.SafeFileName
                });
                fileTransferProgress.ShowDialog();

                if (Settings.HostingEnvironment.CurrentViewPanel != null)
                {
                    // The imported file appears under its bare file name, so that name is used to
                    // update the panel.
                    Settings.HostingEnvironment.CurrentViewPanel.Update(dlg.SafeFileName);
                }
            }
        }

        /// <summary>
        /// Parameter dialog with a single drop-down that picks the backup format stored in Mode.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private Backups _dataView;
            private DropDownControl _mode;

            public DataViewDialog(Backups dataView, bool useParamValues) : base(dataView)
            {
                this._dataView = dataView;
                Caption = dataView.Caption;
                MinWidth = 600;

                _mode = AddDropDownControl("Mode", Common.Resources.VersionCapital, new SmartEnum(typeof(SmartEnums.BackupModeSE)), true, true, false, true);
                // A fresh dialog defaults to the new format, and a reopened one keeps the current
                // Mode.
                _mode.Code = useParamValues ? dataView.Mode : SmartEnums.BackupModeSE.NewMode.Value;
            }

            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                // Writes the chosen code back to Mode. ApplyParametersToDataProvider later passes
                // it on to the provider.
                _dataView.Mode = _mode.Code;
            }
        }
    }
}
