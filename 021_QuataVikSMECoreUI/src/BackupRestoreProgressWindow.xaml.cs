/*
 * Shows the progress of one backup or restore run and collects the result in the window title. The
 * constructor refuses an oversized backup in demo mode and creates a BackupsManager with the
 * window as its progress sink. Window_Loaded sets up the two progress bars for the operation type
 * and then runs Start. Start awaits the manager and judges success by whether the relevant bar
 * reached 100. Report routes each progress value to one of the two bars, on the UI thread. Closing
 * is blocked until Start re-enables the close button.
 */
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Helpers.Backups;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common.Parameters;

namespace QuataVik.SME.Core.UI
{
    public partial class BackupRestoreProgressWindow : IProgress<ProgressIndicationValue>
    {
        private readonly BackupsManager _backupsManager;
        private readonly OperationTypes _requestType;
        private readonly bool _autoCloseMode;
        private readonly bool _doNotArchiveBackup;

        [SuppressMessage("ReSharper", "StringLiteralTypo")]
        public BackupRestoreProgressWindow(Helpers.Backups.BackupRestoreRequest request, bool isAutoClose = false)
        {
            InitializeComponent();

            // In demo mode the chosen backup's listed size is compared with the demo database size
            // limit before anything else is set up, so an oversized backup throws from the
            // constructor and the window is never shown.
            if (Settings.LoginService.DemoMode)
            {
                var provider = new DataViewsData.BackupsDataProvider();
                var param = new DataViewsData.BackupsDataProvider.Param()
                {
                    ServiceAddress = request.ServiceAddress
                };
                var row = provider.GetRows(param).FirstOrDefault(p => p.FileName == request.FileName);
                // If no listed row has the requested file name, the size is null.
                decimal? selectedBackupFileSizeMB = row?.Size;

                decimal maxDatabaseFileSizeMB = Settings.ParametersService.DemoModeDbSizeMB();
                // A lifted comparison with a null size is false, so a backup missing from the list
                // passes this check instead of throwing.
                if (selectedBackupFileSizeMB > maxDatabaseFileSizeMB)
                {
                    throw new ASException(string.Format(Common.Resources.DatabaseSizeLimitInDemo, Settings.ParametersService.DemoModeDbSizeMB()));
                }
            }

            Owner = Settings.HostingEnvironment;

            LDBName.Label = Common.Resources.Database;
            TEDBName.Text = request.DatabaseName;
            _requestType = request.Type;
            _doNotArchiveBackup = request.DoNotArchiveBackup;

            // The window itself is the IProgress sink, so every progress value the manager reports
            // arrives in Report below.
            _backupsManager = new BackupsManager(request, this);
            _autoCloseMode = isAutoClose;

            Loaded += new SafeEventHandler<RoutedEventArgs>(Window_Loaded).Handler;
            Closing += new SafeEventHandler<CancelEventArgs>(Window_Closing).Handler;
            CloseButton.Click += new SafeEventHandler<RoutedEventArgs>(CloseButton_Click).Handler;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Bar 1 tracks backup creation and bar 2 tracks zipping; without archiving, bar 2 is
            // hidden. For a restore, bar 1 tracks extraction, hidden when there is no archive, and
            // bar 2 tracks the restore itself.
            if (_requestType == OperationTypes.Backup)
            {
                Title = Common.Resources.BackupInfo;

                LProgressBar1.Label = Common.Resources.CreatingBackup;

                if (_doNotArchiveBackup)
                {
                    LProgressBar2.Visibility = Visibility.Collapsed;
                }
                else
                {
                    LProgressBar2.Label = Common.Resources.CreatingArchive;
                }
            }
            else
            {
                Title = Common.Resources.RestoreInfo;

                if (_doNotArchiveBackup)
                {
                    LProgressBar1.Visibility = Visibility.Collapsed;
                }
                else
                {
                    LProgressBar1.Label = Common.Resources.ExtractingArchive;
                }

                LProgressBar2.Label = Common.Resources.Restoring;
            }

            // Start runs only after the labels above are set, so the first progress report lands
            // on labelled bars.
            Dispatcher.Invoke(async () => await Start());
        }

        private async Task Start()
        {
            if (_requestType == OperationTypes.Backup)
            {
                // Any failure goes to the shared error handler and is not rethrown, so the title
                // update and close-button enabling below still run.
                try
                {
                    await _backupsManager.CreateBackupAsync();
                }
                catch (Exception exc)
                {
                    Settings.ErrorHandler(exc, true);
                }

                // A backup counts as successful only when bar 1 reached exactly 100; otherwise the
                // error word is appended to the current title, for example "<BackupInfo> -
                // <ErrorWord>".
                Title = ProgressBar1.Value == 100
                    ? Common.Resources.BackupSuccessful
                    : Title + " - " + Common.Resources.ErrorWord;
            }
            else
            {
                try
                {
                    await _backupsManager.RestoreBackupAsync();
                }
                catch (Exception exc)
                {
                    Settings.ErrorHandler(exc, true);
                }

                // A restore is judged by bar 2, the last stage of a restore, so a finished
                // extraction alone does not count as success.
                Title = ProgressBar2.Value == 100
                    ? Common.Resources.RestoreSuccessful
                    : Common.Resources.RestoreError;
            }

            // Enabling the button also lifts the close block in Window_Closing; in auto-close mode
            // the window then closes itself.
            CloseButton.IsEnabled = true;
            if (_autoCloseMode)
            {
                Close();
            }
        }

        public void Report(ProgressIndicationValue value)
        {
            // A value flagged for the UI is handed to the dispatcher at Render priority, with the
            // flag cleared first so the queued call takes the else branch and updates the bars
            // instead of dispatching again.
            if (value.UIMode)
            {
                value.UIMode = false;
                Dispatcher.Invoke(this.Report, System.Windows.Threading.DispatcherPriority.Render, value);
            }
            else
            {
                // Each step maps to one bar: backup creation and extraction to bar 1, zipping and
                // restoring to bar 2. Any other step is ignored.
                if ((value.ProgressStep == ProgressStep.CreateBackup) || (value.ProgressStep == ProgressStep.ExtractBackupFile))
                {
                    ProgressBar1.Value = value.Percent;
                }
                else if ((value.ProgressStep == ProgressStep.ZIPBackupFile) || (value.ProgressStep == ProgressStep.RestoreBackup))
                {
                    ProgressBar2.Value = value.Percent;
                }
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled while the close button is disabled, so the window stays open
            // until the operation has finished.
            if (!CloseButton.IsEnabled)
            {
                e.Cancel = true;
            }
        }
    }
}
