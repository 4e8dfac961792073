/*
 * Runs an automatic backup for each database in a list inside a small progress window, can copy
 * each finished backup to a local folder, and shows a toast per database. The constructor sets up
 * the controls and a 50 ms elapsed-time timer, then calls Start on the dispatcher. Start drives
 * one BackupsManager and, for the copy step, one FilesManager per database, and both report
 * progress back through this window's Report. The _state field and the shared
 * CancellationTokenSource tie Start to the Stop button and to the Closing handler. The Closing
 * handler refuses to close the window until Start sets Finished, just before Start calls Close.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Helpers.Backups;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.LayoutControl;
using Dropbox.Api;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;

namespace QuataVik.SME.Core.UI
{
    public partial class BackgroundBackupWindow : ThemedWindow, IProgress<ProgressIndicationValue>
    {
        /// <summary>
        /// Read by the Stop button and the Closing handler. It decides whether Stop must abort the
        /// server backup or only cancel the token, and whether the window may close.
        /// </summary>
        private ProgressState _state;
        private readonly DispatcherTimer _timer;
        private readonly DateTime _startTime;
        /// <summary>
        /// There is one token source for the whole run, so cancelling it ends the loop over all
        /// remaining databases, not only the current one.
        /// </summary>
        private readonly CancellationTokenSource _cts;
        private readonly string _accessToken;
        private TransferModes _transferMode;
        private readonly List<string> _databases;
        private readonly string _localDirectoryPath;
        /// <summary>
        /// Start replaces this for each database, and the Stop button acts on whichever instance is
        /// current.
        /// </summary>
        private BackupsManager _backupsManager;

        enum ProgressState
        {
            Started,
            Processing,
            Finished,
            FinishedBackup,
            Aborting,
            AbortingBackup
        }

        /// <summary>
        /// Numbering starts at 1, so default(TransferModes), which is 0, matches no named value.
        /// </summary>
        public enum TransferModes
        {
            None = 1,
            DropBox = 2,
            LocalDirectory = 3
        }

        /// <summary>
        /// The list must hold at least one name, because databases[0] is read below and an empty
        /// list throws there.
        /// </summary>
        public BackgroundBackupWindow(List<string> databases, TransferModes mode)
        {
            InitializeComponent();
            _databases = databases;
            mode = mode == TransferModes.DropBox ? TransferModes.None : mode; 
            _transferMode = mode;
            if (mode == TransferModes.DropBox)
            {
                _accessToken = Settings.ParametersService.DropBoxAccountToken();
            }
            else if (mode == TransferModes.LocalDirectory)
            {
                _localDirectoryPath = Settings.ParametersService.LocalBackUpPath();
                // When the configured folder does not exist, the mode falls back to None and the
                // destination images are hidden, so Start makes the backup but skips the copy
                // step.
                if (Directory.Exists(_localDirectoryPath))
                {
                    DropBoxImage.Source = ImageService.GetImage("folder_open_32_disabled.svg");
                }
                else
                {
                    _transferMode = TransferModes.None;
                    ArrowToDropBoxImage.Visibility = Visibility.Collapsed;
                    DropBoxImage.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                ArrowToDropBoxImage.Visibility = Visibility.Collapsed;
                DropBoxImage.Visibility = Visibility.Collapsed;
            }

            Icon = Settings.HostingEnvironment.Icon;
            _startTime = DateTime.Now;
            TimeBlock.Text = "00:00";
            Cancelling.Text = QuataVik.SME.Common.Resources.CancellingProcessMsg;
            _cts = new CancellationTokenSource();
            _state = ProgressState.Started;
            // This DispatcherTimer constructor starts the timer at once. It ticks on the window's
            // dispatcher every 50 ms until Start stops it.
            _timer = new DispatcherTimer(TimeSpan.FromMilliseconds(50), DispatcherPriority.Normal, TimerEventHandler, Dispatcher);
            Title = QuataVik.SME.Common.Resources.AutoBackUp;
            TB_DBName.Text = databases[0];
            ButtonCancel.IsEnabled = true;
            ButtonCancel.Content = QuataVik.SME.Common.Resources.StopWord;
            ButtonCancel.Click += ButtonCancel_Click;
            ProgressBar.Minimum = 0;
            ProgressBar.Maximum = 100;
            ProgressBar.Value = 0;
            ProgressBar.ContentDisplayMode = DevExpress.Xpf.Editors.ContentDisplayMode.Value;
            ProgressBar.IsPercent = true;
            ProgressBar.DisplayFormatString = "p0";
            FontFamily = Settings.FontFamily;
            FontSize = Settings.GetFontSize(false);
            // Invoke runs the async lambda on this dispatcher. The constructor resumes once Start
            // reaches its first await, and Start's continuations run back on the UI thread, so
            // Start can set controls directly.
            Dispatcher.Invoke(new Action(async () => await Start()));
            // Registered so the user cannot close the window while _state is anything but
            // Finished.
            Closing += Window_Closing;
        }

        private async Task Start()
        {
            bool isWin7OrGreater = SettingsHelper.IsOSVersionWindows7OrGreater();

            string database = "";
            try
            {
                // While the state is Processing, a Stop click asks the current BackupsManager to
                // stop the server backup.
                _state = ProgressState.Processing;
                foreach (string item in _databases)
                {
                    // Declared outside the loop so the outer catch can name the database that was
                    // being processed when the error occurred.
                    database = item;                    
                    string comment = QuataVik.SME.Common.Resources.OptionAutoBackUpTab;
                    // Timestamped base name. The transfer step below reuses it, with a backup
                    // extension appended, to locate the file.
                    string fileName = $"{database} {DateExtension.FormatYYYYMMDD(DateTime.Now)} {DateExtension.FormatHHMMSS(DateTime.Now)}";
                    BackupRestoreRequest request = new BackupRestoreRequest
                    {
                        Type = OperationTypes.Backup,
                        ServiceAddress = Settings.LoginService.EdgeServiceAddress,
                        IsAutoBackup = true,
                        DoNotArchiveBackup = true,
                        DatabaseName = database,
                        Comment = comment,
                        FileName = fileName
                    };

                    // Passes this window as the progress sink, so backup progress arrives through
                    // Report.
                    _backupsManager = new BackupsManager(request, this);
                    if (_transferMode == TransferModes.DropBox)
                    {
                        ArrowToDropBoxImage.Source = ImageService.GetImage("arrow_right_16_disabled.svg");
                        DropBoxImage.Source = ImageService.GetImage("DropBox_32_disabled.svg");
                    }
                    else if (_transferMode == TransferModes.LocalDirectory)
                    {
                        ArrowToDropBoxImage.Source = ImageService.GetImage("arrow_right_16_disabled.svg");
                        DropBoxImage.Source = ImageService.GetImage("folder_open_32_disabled.svg");
                    }

                    TB_DBName.Text = database;
                    await _backupsManager.CreateBackupFileAsync();
                    // Marking FinishedBackup means a later Stop click skips StopBackup and only
                    // cancels the token.
                    if (!_cts.IsCancellationRequested)
                    {
                        _state = ProgressState.FinishedBackup;
                    }
                    // AbortingBackup means StopBackup already ran during the backup, so no file is
                    // deleted here. In any other cancelled state the new backup file is deleted
                    // before the throw leaves the loop.
                    if (_cts.IsCancellationRequested)
                    {
                        if (_state != ProgressState.AbortingBackup)
                        {
                            _backupsManager.DeleteBackupFile();
                        }
                        _cts.Token.ThrowIfCancellationRequested();
                    }
                    // The last-backup date is recorded as soon as the backup succeeded and before
                    // any copy, so a failed copy does not affect it.
                    _backupsManager.UpdateCloudDbLastBackupDate();
                    // Catches a Stop click that arrived during the date update, before the
                    // transfer starts.
                    _cts.Token.ThrowIfCancellationRequested();
                    try
                    {
                        if (_transferMode == TransferModes.DropBox)
                        {
                            ArrowToDropBoxImage.Source = ImageService.GetImage("arrow_right_16.svg");

                            FilesManager filesManager = new FilesManager(new UploadDownloadRequest
                                {
                                    ProgressStep = ProgressStep.PrepareFileForUpload,
                                    ServiceAddress = Settings.LoginService.EdgeServiceAddress,
                                    SourceFileName = $"{fileName}.{Settings.BackupExtension}"
                                },
                                this);
                            List<string> fileParts = await filesManager.DownloadBackupFileAsync(10, true, _cts.Token);
                            DropBoxImage.Source = ImageService.GetImage("DropBox_32.svg");
                            using (DropboxClient dbx = new DropboxClient(_accessToken))
                            {
                                await DropBoxManager.UploadToDropBox(dbx, fileParts, fileName + "." + Settings.BackupExtension, this, _cts.Token);
                            }
                        }
                        else if (_transferMode == TransferModes.LocalDirectory)
                        {
                            ArrowToDropBoxImage.Source = ImageService.GetImage("arrow_right_16.svg");
                            DropBoxImage.Source = ImageService.GetImage("folder_open_32.svg");

                            // Copies the backup file with the new extension into the configured
                            // folder under the same name.
                            FilesManager filesManager = new FilesManager(new UploadDownloadRequest
                                {
                                    ProgressStep = ProgressStep.CopyToLocalFile,
                                    ServiceAddress = Settings.LoginService.EdgeServiceAddress,
                                    SourceFileName = $"{fileName}.{Settings.NewBackupExtension}",
                                    DestinationFileName = Path.Combine(_localDirectoryPath, $"{fileName}.{Settings.NewBackupExtension}")
                                },
                                this);
                            await filesManager.DownloadBackupFileAsync(1, false, _cts.Token);
                        }

                        ShowNotification(database, QuataVik.SME.Common.Resources.Backup, string.Format(QuataVik.SME.Common.Resources.BackUpCompleted, database), null);
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        // Passing the exception makes ShowNotification use the error icons and put
                        // the exception message in Details.
                        ShowNotification(database, QuataVik.SME.Common.Resources.Backup, string.Format(QuataVik.SME.Common.Resources.BackUpCompleted, database), e);
                    }
                }
            }
            catch (OperationCanceledException) { }
            catch (Exception e)
            {
                // An error from creating the backup or from updating the date stops the whole
                // loop, unlike a transfer error.
                ShowNotification(database, QuataVik.SME.Common.Resources.Backup, string.Format(QuataVik.SME.Common.Resources.BackUpCompleted, database), e);
            }

            // Finished must be set before Close. Otherwise Window_Closing cancels the close and
            // the window stays open.
            _timer.Stop();
            _state = ProgressState.Finished;
            Settings.HostingEnvironment.AutoBackupWindow = null;
            Close();
        }

        /// <summary>
        /// Builds one toast and one history entry. A null ex gives the backup icons and no Details;
        /// a non-null ex gives the error icons and puts ex.Message in Details. The history Type is
        /// Info in both cases. The Id is per database, so a database named Sales gives
        /// "Backup_Sales". ShowNotificationAsync is not awaited.
        /// </summary>
        private static void ShowNotification(string dbName, string caption, string message, Exception ex)
        {
            ToastNotificationViewModel vm = new ToastNotificationViewModel();
            vm.Caption = caption;
            vm.Text = message;
            vm.HistoryItem = new StandartWindow.HistoryItem(StandartWindow.HistoryItem.ItemCategory.Notification);
            if (ex == null)
            {
                vm.Image = ImageService.GetImage("database_backup_32.svg");
                vm.HistoryItem.Icon = "database_backup_16.svg";
            }
            else
            {
                vm.Image = ImageService.GetImage("error_32.svg");
                vm.HistoryItem.Icon = "error_16.svg";
            }
            vm.HistoryItem.Type = (int)StandartWindow.HistoryItem.ItemCategory.Info;
            if (ex == null)
            {
                vm.HistoryItem.Description = message;
            }
            else
            {
                vm.HistoryItem.Description = message;
                vm.HistoryItem.Details = ex.Message;
            }
            vm.HistoryItem.Id = $"Backup_{dbName}";

            Settings.HostingEnvironment.ShowNotificationAsync(vm);
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the first click of a run has any effect, because the button is disabled at
                // once. A click after Finished is ignored.
                if (ButtonCancel.IsEnabled && _state != ProgressState.Finished)
                {
                    ButtonCancel.IsEnabled = false;
                    ButtonCancel.Content = QuataVik.SME.Common.Resources.Aborting;
                    // Before the backup finished, the server backup itself is stopped and marked
                    // AbortingBackup, so Start does not delete a file. After it finished, only the
                    // token is cancelled, and the token then stops the transfer.
                    if (_state != ProgressState.FinishedBackup)
                    {
                        _backupsManager.StopBackup();
                        _state = ProgressState.AbortingBackup;
                    }
                    else
                    {
                        _state = ProgressState.Aborting;
                    }
                    Cancelling.Visibility = Visibility.Visible;
                    // Cancels the shared token, which Start checks after the backup and passes to
                    // the transfer calls.
                    _cts.Cancel();
                }
            }
            catch (Exception ex) { Dispatcher.BeginInvoke((Action)(() => Settings.ErrorHandler(ex, true))).Wait(); }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Only Start sets Finished, so the window stays open for the whole run.
                if (_state != ProgressState.Finished) e.Cancel = true;
            }
            catch (Exception ex)
            { Dispatcher.BeginInvoke((Action)(() => Settings.ErrorHandler(ex, true))).Wait(); }
        }

        private void TimerEventHandler(object sender, EventArgs e)
        {
            // Shows elapsed time since construction as minutes and seconds, so 75 s shows "01:15".
            // Because mm is only the minutes component, hours are not shown.
            TimeSpan span = DateTime.Now - _startTime;
            TimeBlock.Text = span.ToString(@"mm\:ss");
        }

        /// <summary>
        /// A value flagged UIMode has the flag cleared and is sent synchronously through the
        /// dispatcher at Render priority. On that second pass it skips this branch and only sets
        /// the bar, and clearing the flag is what stops it from re-dispatching forever.
        /// </summary>
        public void Report(ProgressIndicationValue value)
        {
            if (value.UIMode)
            {
                value.UIMode = false;
                Dispatcher.Invoke(new Action<ProgressIndicationValue>(this.Report), DispatcherPriority.Render, value);
                return;
            }

            // Percent is used as given, on the 0 to 100 range set in the constructor.
            ProgressBar.Value = value.Percent;
        }
    }
}
