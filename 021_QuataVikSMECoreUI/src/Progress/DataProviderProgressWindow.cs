using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI.Helpers;
using System.ComponentModel;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Progress
{
    /// <summary>
    /// Arguments for the data processing event
    /// </summary>
    public class ProcessDataProviderEventArgs<R> where R : ExtendableRow, new()
    {
        /// <summary>
        /// Data provider execution result
        /// </summary>
        public DataProviderResult<R> Result { get; internal set; }

        /// <summary>
        /// Cancellation delegate
        /// </summary>
        public Action Cancel { get; internal set; }

        /// <summary>
        /// Delegate for handling the row counter
        /// </summary>
        public Action<int> ProcessPhaseRow { get; internal set; }
    }

    /// <summary>
    /// Arguments for the data processing phase preparation event
    /// </summary>
    public class PrepareProcessingDataPhaseArgs<R> where R : ExtendableRow, new()
    {
        /// <summary>
        /// Data provider execution result
        /// </summary>
        public DataProviderResult<R> Result { get; internal set; }
    }

    /// <summary>
    /// Window for displaying data provider execution progress with a table of stages
    /// </summary>
    /// <typeparam name="R"></typeparam>
    public class DataProviderProgressWindow<R, P> : MultilineProgressWindow where R : ExtendableRow, new() where P : class, new()
    {
        /// <summary>
        /// Id of the data processing phase. A cancel during this phase passes true to e.Cancel.
        /// </summary>
        private const int _dataProcessingCode = 300;
        /// <summary>
        /// Id of the extender processing phase. While it runs, the cancel button is disabled.
        /// </summary>
        private const int _extenderProcessingCode = 400;

        /// <summary>
        /// Data provider
        /// </summary>
        public DataProvider<R, P> DataProvider { get; }

        /// <summary>
        /// The name of the data processing stage
        /// </summary>
        public string ProcessingDataPhaseName { get; set; }

        /// <summary>
        /// Data provider parameters
        /// </summary>
        public P Parameters { get; set; }

        /// <summary>
        /// Columns
        /// </summary>
        public HashSet<string> Columns { get; set; }

        /// <summary>
        /// Rows
        /// </summary>
        public List<R> Rows { get; set; }

        /// <summary>
        /// Raised on the UI thread after the server data arrives. With no subscribers the
        /// processing phase is skipped.
        /// </summary>
        public event ProcessDataProviderEventHandler<R> ProcessRows;
        /// <summary>
        /// A handler may supply the processing phase. A null return falls back to one named
        /// ProcessingDataPhaseName that starts now.
        /// </summary>
        public event PrepareProcessingDataPhaseEventHandler<R> PrepareProcessRowsPhase;

        /// <summary>
        /// Is a separate extraction stage supported?
        /// </summary>
        protected override bool SupportSeparateDequeuePhase => false;

        /// <inheritdoc cref="DataProviderProgressWindow{R, P}"/>
        public DataProviderProgressWindow(DataProvider<R, P> dataProvider, Window owner = null)
        {
            // With no explicit owner, the window is owned by the hosting environment window.
            Owner = owner ?? Settings.HostingEnvironment;

            ProcessingDataPhaseName = CommonResources.ProcessingData;
            DataProvider = dataProvider;

            // The provider raises these from LongExecute on the worker thread. They feed the stage
            // table, the counters and the cancel checks.
            dataProvider.PrimaryPhaseEventHandler += new PrimaryPhaseEventHandler(PrimaryPhaseEventHandler);
            dataProvider.ProgressEventHandler += new ProgressEventHandler(ProgressEventHandler);
            dataProvider.ProcessPhaseEventHandler += new ProcessPhaseEventHandler(ProcessPhaseEventHandler);
            BackgroundWorkerDoWork += new BackgroundWorkerDoWorkEventHandler(BackgroundWorker_DoWork);
        }

        /// <summary>
        /// Task execution
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile($"{DataProvider.GetType().Name} data provider execute start");
            }
            // Blocks the worker thread until the query completes. Columns limits the requested
            // columns.
            var result = DataProvider.LongExecute(Parameters, DataProvider.Settings, null, true, Columns);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile($"{DataProvider.GetType().Name} data provider execute finished");
            }
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDataView))
            {
                CallsRecordingHelper.ExportDataProviderResult(DataProvider.GetType().Name, Parameters, result.Rows);
            }
            // Without ProcessRows subscribers the result goes straight to CheckResult, and no
            // processing phase appears.
            if (ProcessRows != null)
            {
                // When a handler returns its own phase, its name and start date are used as given.
                var processingDataPhase = PrepareProcessRowsPhase?.Invoke(this, new PrepareProcessingDataPhaseArgs<R> { Result = result }) ??
                    new DPProgressPhase { Name = ProcessingDataPhaseName, StartDate = DateTime.Now };
                
                var phase = processingDataPhase;
                var args = new ProcessDataProviderEventArgs<R>()
                {
                    Cancel = () => Dispatcher.BeginInvoke(new Action(() => SetDefaultCancelButtonState()))
                                        .Wait(),
                    ProcessPhaseRow = row =>
                    {
                        // The one phase object is updated in place, so repeated calls refresh a
                        // single counter line.
                        phase.Row = row;
                        ProcessPhase(phase);
                    },
                    Result = result,
                };


                // The phase is shown first so that its timer runs while the handler processes
                // rows.
                ProcessPhase(phase);
                //Waiting when current master process animation is end.
                Thread.Sleep(100);
                // ProcessRows runs on the UI thread. Wait holds the worker until it returns, so
                // the EndDate set below follows processing.
                Dispatcher.BeginInvoke(new Action(() => ProcessRows?.Invoke(this, args))).Wait();

                phase.EndDate = DateTime.Now;

                // The second report with EndDate set closes the phase line.
                ProcessPhase(phase);
            }
            // Applied in every case, including when no one processed the rows.
            DataProvider.CheckResult(result);

            //Waiting when current extra process animation is end.
            Thread.Sleep(100);
        }

        /// <summary>
        /// Event handling for the primary preparation stage of the data provider
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PrimaryPhaseEventHandler(object sender, PrimaryPhaseEventArgs e)
        {
            var phases = e.Phases.Select(x => x.Name).ToList();

            // The processing phase is appended after the provider's phases so it appears as the
            // last stage.
            phases.Add(ProcessingDataPhaseName);
            PreparePrimaryPhases(phases);
        }

        /// <summary>
        /// Event handling for data acquisition from the server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ProgressEventHandler(object sender, DataProviderProgressEventArgs e)
        {
            Process(e.Progress);

            if (Canceled)
            {
                // With no phase details, the cancel counts as a data processing cancel, and the
                // exception below then stops the run.
                bool isDataProcessingPhase = true;
                bool hasPhases = e.Progress?.Details != null && e.Progress.Details.Count > 0;
                if (hasPhases)
                {
                    isDataProcessingPhase = e.Progress.Details.Last().Id == _dataProcessingCode;
                }

                // The flag tells the provider whether the cancel came during data processing (Id
                // 300).
                e.Cancel(isDataProcessingPhase);

                if (!hasPhases)
                {
                    // Thrown only when no phase details exist, to end the run with a cancellation
                    // message.
                    throw new ASException(string.Format(CommonResources.DataViewProgressCanceled, DataProvider.Name));
                }
            }
        }

        /// <summary>
        /// Event handling for the execution stage of the data provider
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ProcessPhaseEventHandler(object sender, ProcessPhaseEventArgs e)
        {
            ProcessPhase(e.Phase);
            // Reports the current cancel flag back to the provider after each phase update.
            e.Canceled = Canceled;
        }

        /// <summary>
        /// Default cancel button state
        /// </summary>
        /// <param name="phase"></param>
        protected override void SetDefaultCancelButtonState(ProgressPhaseBase phase = null)
        {
            if(phase != null)
            {
                // The phase is cast to DPProgressPhase to read its Id.
                if((phase as DPProgressPhase).Id == _extenderProcessingCode || phase.DisableCancel)
                {
                    // Clearing Canceled keeps a cancel click made earlier from applying to a phase
                    // that must not be interrupted.
                    Canceled = false;
                    AbortButton.IsEnabled = false;
                    AbortButton.Name = CommonResources.Abort;
                    return;
                }
            }

            base.SetDefaultCancelButtonState(phase);
        }
    }
}
