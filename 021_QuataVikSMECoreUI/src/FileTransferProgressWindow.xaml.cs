/*
 * Shows the progress of one backup import or export done through FilesManager, with the window
 * acting as its progress sink. The constructor empties any existing destination file. The Loaded
 * handler sets the title and starts the transfer. Progress reports update the bar. OK is enabled
 * in a finally block whether the transfer succeeds or fails, and Closing is refused until then.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using DevExpress.Xpf.Core;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Helpers.Backups;
using QuataVik.SME.Common;
using System.Windows.Threading;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// Логика взаимодействия для FileTransferProgressWindow.xaml
    /// </summary>
    public partial class FileTransferProgressWindow : ThemedWindow, IProgress<ProgressIndicationValue>
    {
        private readonly FilesManager _filesManager;
        private readonly ProgressStep _progressStep;

        public FileTransferProgressWindow(UploadDownloadRequest request)
        {
            InitializeComponent();
            Owner = (Window)Settings.HostingEnvironment;
            
            // An existing destination file is cut to zero length by opening it with Truncate and
            // closing it at once, so the transfer starts from an empty file.
            if (File.Exists(request.DestinationFileName))
            {
                using (new FileStream(request.DestinationFileName, FileMode.Truncate, FileAccess.Write)) {}
            }
            
            _filesManager = new FilesManager(request, this);
            _progressStep = request.ProgressStep;

            Loaded += new SafeEventHandler<RoutedEventArgs>(FileTransferWindow_Loaded).Handler;
            Closing += new SafeEventHandler<CancelEventArgs>(FileTransferProgressWindow_Closing).Handler;
            OKButton.Click += new SafeEventHandler<RoutedEventArgs>(OKButton_Click).Handler;
        }


        private void FileTransferWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (_progressStep == ProgressStep.ImportBackupFile)
            {
                Title = QuataVik.SME.Common.Resources.BackupImport;
            }
            else
            {
                Title = QuataVik.SME.Common.Resources.BackupExport;
            }
            // The async lambda is not awaited, so this handler returns at the first await inside
            // Start. Start catches its own exceptions.
            Dispatcher.Invoke(new Action(async () => { await Start(); }));
        }

        private async Task Start()
        {
            try
            {
                //Импорт
                if (_progressStep == ProgressStep.ImportBackupFile)
                {
                    await _filesManager.UploadBackupFileAsync();
                }
                //Экспорт
                else
                {
                    // Any ProgressStep other than ImportBackupFile is treated as an export.
                    await _filesManager.DownloadBackupFileAsync();
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
            finally
            {
                // OK is enabled on success and on failure alike, and this is what allows the
                // window to close.
                OKButton.IsEnabled = true;
            }
        }


        /// <summary>
        /// Report import / export progress
        /// </summary>
        public void Report(ProgressIndicationValue value)
        {
            // When UIMode is set, the method clears the flag and re-runs itself on the UI
            // dispatcher at Render priority. That pass writes Percent to the bar.
            if (value.UIMode)
            {
                value.UIMode = false;
                Dispatcher.Invoke(Report, DispatcherPriority.Render, value);
                return;
            }
            FileTransfer.Value = value.Percent;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void FileTransferProgressWindow_Closing(object sender, CancelEventArgs e)
        {
            // The window cannot close while OK is disabled, that is, until Start has finished.
            if (!OKButton.IsEnabled)
                e.Cancel = true;
        }
    }
}
