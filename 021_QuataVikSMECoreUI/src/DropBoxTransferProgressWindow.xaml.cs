/*
 * Runs a backup transfer to or from Dropbox in a modal progress window, choosing the direction
 * from the request's Mode. On the first activation, export fetches the backup from the service
 * through FilesManager in chunks and uploads them to Dropbox. Import downloads the Dropbox file to
 * a local file and then uploads it to the service through FilesManager. The window acts as the
 * IProgress sink for both stages and moves updates onto its own dispatcher. A shared ProgressState
 * ties the activation handler, the cancel button and Closing together: the window cannot close
 * until the state is Finished, and Cancel signals the token only while work is Processing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using DevExpress.Xpf.Core;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.Helpers.Backups;
using QuataVik.SME.Common;
using System.Windows.Threading;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// Логика взаимодействия для DropboxTransferProgressWindow.xaml
    /// </summary>
    // ReSharper disable once InheritdocConsiderUsage
    public partial class DropBoxTransferProgressWindow : ThemedWindow, IProgress<ProgressIndicationValue>
    {
        // ReSharper disable once RedundantDefaultMemberInitializer
        private bool _isFirstCall = false;

        /// <summary>
        /// Access token
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// AccessToken and ServiceAddress must be set before the window is activated, because the
        /// activation handler reads them.
        /// </summary>
        public string ServiceAddress { get; set; }

        private readonly DropBoxImportExportRequest _request;
        private DispatcherTimer _timer;
        private DateTime _startTime;
        private ProgressState _state;
        /// <summary>
        /// A single token source is shared by every stage of the transfer, so one Cancel stops
        /// whichever stage is running.
        /// </summary>
        private CancellationTokenSource _cts;

        /// <summary>
        /// Window constructor
        /// </summary>
        public DropBoxTransferProgressWindow(DropBoxImportExportRequest request)
        {
            InitializeComponent();
            _request = request;
            Initialize();

            Activated += new SafeEventHandler<EventArgs>(BackupRestoreProgressWindowNew_Activated).Handler;
            Closing += new SafeEventHandler<CancelEventArgs>(BackupRestoreProgressWindowNew_Closing).Handler;
            Loaded += new SafeEventHandler<RoutedEventArgs>(BackupRestoreProgressWindowNew_Loaded).Handler;
            ButtonCancel.Click += new SafeEventHandler<RoutedEventArgs>(ButtonCancel_Click).Handler;
        }


        /// <summary>
        /// Window initialization
        /// </summary>
        private void Initialize()
        {
            Owner = (Window)Settings.HostingEnvironment;
            _isFirstCall = true;
            _cts = new CancellationTokenSource();
            _startTime = DateTime.Now;
            TimeBlock.Text = "00:00";
            _state = ProgressState.Started;

            // This DispatcherTimer constructor starts the timer at once. It ticks every 50 ms on
            // the window's dispatcher to refresh the elapsed time.
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 0, 0, 50), DispatcherPriority.Normal, TimerEventHandler, Dispatcher);
        }

        private async void BackupRestoreProgressWindowNew_Activated(object sender, EventArgs e)
        {
            if (_isFirstCall)
            {
                try
                {
                    // The flag is cleared first, so an activation that happens during the awaits
                    // below does not start a second transfer.
                    _isFirstCall = false;
                    _state = ProgressState.Processing;
                    switch (_request.Mode)
                    {
                        //Создание бэкапа
                        case DropBoxRequestModes.ExportToDropBox:
                            {
                                // Export, stage one: fetch the backup file from the service. The
                                // chunks it returns are the input for the Dropbox upload.
                                var request = new UploadDownloadRequest
                                {
                                    ProgressStep = ProgressStep.PrepareFileForUpload,
                                    ServerName = "",
                                    ServiceAddress = ServiceAddress,
                                    SourceFileName = _request.FileName
                                };
                                var filesManager = new FilesManager(request, this);

                                var chunks = await filesManager.DownloadBackupFileAsync(10, copyToTemp: true, _cts.Token);

                                // The using declaration disposes the Dropbox client at the end of
                                // this case block, after the upload finishes or throws.
                                using var dbx = new Dropbox.Api.DropboxClient(AccessToken);
                                await DropBoxManager.UploadToDropBox(dbx, chunks, _request.FileName, this, _cts.Token);
                            }
                            break;

                        //Загрузка бэкапа
                        case DropBoxRequestModes.ImportFromDropBox:
                            {
                                // Import works in the reverse order. The Dropbox download yields a
                                // local file name, which becomes the source for the service
                                // upload. _request.FileName is used as the destination. The
                                // Dropbox client is disposed before the service upload begins.
                                string resFileName;
                                using (var dbx = new Dropbox.Api.DropboxClient(AccessToken))
                                {
                                    resFileName = await DropBoxManager.DownloadFromDropBox(dbx, _request.FileName, 100000, this, _cts.Token);
                                }

                                var request = new UploadDownloadRequest
                                {
                                    ProgressStep = ProgressStep.ImportBackupFile,
                                    ServerName = "",
                                    ServiceAddress = ServiceAddress,
                                    SourceFileName = resFileName,
                                    DestinationFileName = _request.FileName
                                };

                                var filesManager = new FilesManager(request, this);

                                await filesManager.UploadBackupFileAsync(_cts.Token);

                            }
                            break;
                    }
                    // Every exit path sets Finished before DialogResult. Setting DialogResult
                    // closes the dialog and raises Closing, which would cancel the close in any
                    // other state.
                    _state = ProgressState.Finished;
                    _timer.Stop();
                   
                    DialogResult = true;
                }
                catch (OperationCanceledException)
                {
                    _state = ProgressState.Finished;
                    _timer.Stop();
                    DialogResult = false;
                }
                catch (Exception ex)
                {
                    _state = ProgressState.Finished;
                    DialogResult = false;
                    _timer.Stop();
                    Settings.ErrorHandler(ex);
                }
            }
        }

        
        /// <summary>
        /// mm is the minutes component only, so 1 h 5 min 3 s shows as 05:03.
        /// </summary>
        private void TimerEventHandler(object sender, EventArgs e)
        {
            var timeSpan = DateTime.Now - _startTime;
            TimeBlock.Text = timeSpan.ToString(@"mm\:ss");
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // The disabled button and the state check make this act once and never after Finished.
            // The token is signalled only during Processing; the state becomes Aborting in either
            // case.
            if ((ButtonCancel.IsEnabled == true) && (_state != ProgressState.Finished))
            {
                ButtonCancel.IsEnabled = false;
                ButtonCancel.Content = QuataVik.SME.Common.Resources.Aborting;
                if (_state == ProgressState.Processing)
                {
                    _cts.Cancel();
                }
                _state = ProgressState.Aborting;
            }
        }

        private void BackupRestoreProgressWindowNew_Closing(object sender, CancelEventArgs e)
        {
            // Closing is refused until the transfer ends, so the title-bar close button cannot
            // interrupt it.
            if (_state != ProgressState.Finished)
                e.Cancel = true;
        }


        private void BackupRestoreProgressWindowNew_Loaded(object sender, RoutedEventArgs e)
        {
            ConstructUI();
        }

        /// <summary>
        /// Construct UI
        /// </summary>
        private void ConstructUI()
        {
            // Export shows the database, comment, file and compressed size. Import shows only the
            // file and compressed size.
            switch (_request.Mode)
            {
                case DropBoxRequestModes.ExportToDropBox:
                    {
                        Title = QuataVik.SME.Common.Resources.ExportToDropBox;
                        ProggressInfo.Text = $@"{QuataVik.SME.Common.Resources.Database} - { _request.DBName}";
                        ProggressInfo.Text += $"{Environment.NewLine}{QuataVik.SME.Common.Resources.Comment} - { _request.DBCaption.Trim()}";
                        ProggressInfo.Text += $"{Environment.NewLine}{QuataVik.SME.Common.Resources.File} - { _request.FileName}";
                        ProggressInfo.Text += $@"{Environment.NewLine}{QuataVik.SME.Common.Resources.CompressedSizeMB} - {_request.CompSize}";
                        break;
                    }
                case DropBoxRequestModes.ImportFromDropBox:
                    {
                        Title = QuataVik.SME.Common.Resources.ImportFromDropBox;
                        ProggressInfo.Text = $"{QuataVik.SME.Common.Resources.File} - { _request.FileName}";
                        ProggressInfo.Text += $@"{Environment.NewLine}{QuataVik.SME.Common.Resources.CompressedSizeMB} - {_request.CompSize}";
                        break;
                    }
            }

            ButtonCancel.IsEnabled = true;
            ButtonCancel.Content = QuataVik.SME.Common.Resources.StopWord;

            // The 0–100 range matches the Percent values that Report writes into Value.
            ProgressBar.Minimum = 0;
            ProgressBar.Maximum = 100;
            ProgressBar.Value = 0;
            ProgressBar.ContentDisplayMode = DevExpress.Xpf.Editors.ContentDisplayMode.Value;
            ProgressBar.IsPercent = true;
            ProgressBar.DisplayFormatString = "p0";

        }

        /// <summary>
        /// Report import / export progress
        /// </summary>
        public void Report(ProgressIndicationValue value)
        {
            // When UIMode is set, the method clears the flag on the passed object and calls itself
            // synchronously on the UI dispatcher at Render priority. That second pass then writes
            // the value. For example, a worker reporting Percent 40 with UIMode true puts the bar
            // at 40 on the UI thread. With UIMode false, the value is written directly, so that
            // call must already be on the UI thread.
            if (value.UIMode)
            {
                value.UIMode = false;
                Dispatcher.Invoke(Report, DispatcherPriority.Render, value);
                return;
            }
            ProgressBar.Value = value.Percent;
        }

        enum ProgressState { Started, Processing, Finished, Aborting }
    }
}
