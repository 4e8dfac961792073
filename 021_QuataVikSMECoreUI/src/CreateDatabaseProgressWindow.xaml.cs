/*
 * Shows the progress of creating a database from a request sent to the given edge service. A
 * CreateDatabaseManager gets the window as its progress sink. Loading the window starts the
 * creation, and Report puts template-creation progress on the single bar. When the task ends,
 * success is judged by the bar reaching 100, and the window can be closed only after that.
 */
using QuataVik.SME.Core.UI.Helpers;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI
{
    public partial class CreateDatabaseProgressWindow : IProgress<ProgressIndicationValue>
    {
        private readonly CreateDatabaseManager _createDatabaseManager;

        public CreateDatabaseProgressWindow(Cloud.Client.Edge.DatabaseCreateRequest request, string edgeService)
        {
            InitializeComponent();
            Owner = Settings.HostingEnvironment;

            _createDatabaseManager = new(request, edgeService, this);

            Loaded += new SafeEventHandler<RoutedEventArgs>(Window_Loaded).Handler;
            Closing += new SafeEventHandler<CancelEventArgs>(Window_Closing).Handler;
            CloseButton.Click += new SafeEventHandler<RoutedEventArgs>(CloseButton_Click).Handler;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Title = Common.Resources.RestoreInfo;

            LProgressBar1.Label = Common.Resources.CreateDatabase;

            // Creation starts only once the window is loaded and the bar label is set.
            Dispatcher.Invoke(async () => await Start());
        }

        private async Task Start()
        {
            try
            {
                // Exceptions are passed to the error handler and not rethrown, so the title and
                // close button are always updated afterwards.
                await _createDatabaseManager.CreateDatabaseAsync();
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc, true);
            }

            // Success means the bar ended at exactly 100; any lower value, for example after an
            // exception, shows the error title.
            Title = ProgressBar1.Value == 100
                    ? Common.Resources.OperationSucceeded
                    : Common.Resources.RestoreError;

            CloseButton.IsEnabled = true;
        }

        public void Report(ProgressIndicationValue value)
        {
            // A UI-flagged value is re-dispatched to this method at Render priority with the flag
            // cleared, so the second call updates the bar on the UI thread.
            if (value.UIMode)
            {
                value.UIMode = false;
                Dispatcher.Invoke(this.Report, System.Windows.Threading.DispatcherPriority.Render, value);
            }
            else
            {
                if (value.ProgressStep == ProgressStep.CreateDatabaseFromTemplate)
                {
                    ProgressBar1.Value = value.Percent;
                }
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The window cannot be closed while creation is still running, because Start enables
            // the button only when it ends.
            if (!CloseButton.IsEnabled)
            {
                e.Cancel = true;
            }
        }
    }
}
