using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI.Helpers;
using System.ComponentModel;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Progress
{
    /// <summary>
    /// Window for displaying data provider execution progress with a table of stages
    /// </summary>
    /// <typeparam name="R"></typeparam>
    public class DataProviderProgressWindowInside<R, P> : MultilineProgressWindowInside where R : ExtendableRow, new() where P : class, new()
    {
        /// <summary>
        /// Id of the data processing phase. A cancel that arrives while this is the last reported
        /// phase passes true to e.Cancel.
        /// </summary>
        private const int _dataProcessingCode = 300;
        /// <summary>
        /// Id of the extender processing phase. While it runs, cancelling is turned off.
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
        /// Raised on the UI thread once the server data has been received. With no subscribers
        /// there is no processing phase.
        /// </summary>
        public event ProcessDataProviderEventHandler<R> ProcessRows;
        /// <summary>
        /// A handler may return its own phase for row processing. A null return falls back to a
        /// phase named ProcessingDataPhaseName.
        /// </summary>
        public event PrepareProcessingDataPhaseEventHandler<R> PrepareProcessRowsPhase;

        
        /// <summary>
        /// Is a separate extraction stage supported?
        /// </summary>
        protected override bool SupportSeparateDequeuePhase => false;

        /// <inheritdoc cref="DataProviderProgressWindowInside{R, P}"/>
        public DataProviderProgressWindowInside(DataProvider<R, P> dataProvider)
        {
            ProcessingDataPhaseName = CommonResources.ProcessingData;
            DataProvider = dataProvider;

            // The provider raises these during LongExecute on the worker thread. They drive the
            // phase list, the counters and the cancel checks.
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
            // Blocks the worker thread until the server query completes. Columns limits the
            // columns requested.
            var result = DataProvider.LongExecute(Parameters, DataProvider.Settings, null, true, Columns);

            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordCallSteps))
            {
                CallsRecordingHelper.RecordCallStepInFile($"{DataProvider.GetType().Name} data provider execute finished");
            }
            if (Convert.ToBoolean(CallsRecordingHelper.Config?.RecordDataView))
            {
                CallsRecordingHelper.ExportDataProviderResult(DataProvider.GetType().Name, Parameters, result.Rows);
            }
            // Without subscribers the rows are only checked by CheckResult, and no processing
            // phase is shown.
            if (ProcessRows != null)
            {
                // The default phase starts now, so its timer counts from the end of the server
                // query.
                var processingDataPhase = PrepareProcessRowsPhase?.Invoke(this, new PrepareProcessingDataPhaseArgs<R> { Result = result }) ??
                    new DPProgressPhase { Name = ProcessingDataPhaseName, StartDate = DateTime.Now };
                
                var phase = processingDataPhase;
                var args = new ProcessDataProviderEventArgs<R>()
                {
                    Cancel = () => Dispatcher.BeginInvoke(new Action(() => SetDefaultCancelButtonState()))
                                        .Wait(),
                    ProcessPhaseRow = row =>
                    {
                        // The same phase object is reused, so each call overwrites the row counter
                        // rather than adding a new line.
                        phase.Row = row;
                        ProcessPhase(phase);
                    },
                    Result = result,
                };


                // The phase is shown before the handler runs so that its timer is already ticking
                // during processing.
                ProcessPhase(phase);
                //Waiting when current master process animation is end.
                Thread.Sleep(100);
                // Wait blocks the worker until the UI-thread handler returns, so EndDate below
                // marks the real end of processing.
                Dispatcher.BeginInvoke(new Action(() => ProcessRows?.Invoke(this, args))).Wait();

                phase.EndDate = DateTime.Now;

                ProcessPhase(phase);
            }
            // Runs whether or not ProcessRows handled the rows.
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

            // The processing phase goes last so that the stage table lists it after the provider's
            // own phases.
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
                // With no phase details, the cancel is treated as happening in data processing,
                // and the exception below then ends the run.
                bool isDataProcessingPhase = true;
                bool hasPhases = e.Progress?.Details != null && e.Progress.Details.Count > 0;
                if (hasPhases)
                {
                    isDataProcessingPhase = e.Progress.Details.Last().Id == _dataProcessingCode;
                }

                e.Cancel(isDataProcessingPhase);

                if (!hasPhases)
                {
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
                // Only a DPProgressPhase is expected here, since its Id is read after the cast.
                if((phase as DPProgressPhase).Id == _extenderProcessingCode || phase.DisableCancel)
                {
                    // Clearing Canceled keeps an earlier cancel click from taking effect during a
                    // phase that must not be interrupted.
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
