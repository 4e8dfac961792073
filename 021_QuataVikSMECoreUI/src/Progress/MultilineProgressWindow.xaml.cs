/*
 * Runs a job on a BackgroundWorker once the window loads and shows its progress as a growing list
 * of phase rows that start and stop as reports arrive. Worker-side calls are queued onto the
 * window's dispatcher and block until the UI has applied them. Two hidden system rows (queued,
 * executing) sit at the top, and reported job phases map to rows after LastSystemPhaseIndex. Abort
 * or Escape only sets Canceled, which the job has to poll. On completion the timer stops, any job
 * error is kept for rethrow, and the dialog closes.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Core;
using Microsoft.Extensions.DependencyInjection;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Input;

namespace QuataVik.SME.Core.UI.Progress
{
    public partial class MultilineProgressWindow : ThemedWindow, IExceptionDispatchHandler
    {
        /// <summary>
        /// Positions of the two system rows, which the constructor adds in this order before any
        /// other row.
        /// </summary>
        private const int _inQueuePhaseIndex = 0;
        private const int _dequeuePhaseIndex = 1;
        private const int _updateTimerMs = 500;

        protected const int _phaseSleepMs = 100;

        /// <summary>
        /// This DispatcherTimer constructor overload starts the timer at once, so the clock ticks
        /// from construction until the worker completes.
        /// </summary>
        protected readonly System.Windows.Threading.DispatcherTimer _timer;

        private readonly DateTime _startDate;

        /// <summary>
        /// Mirrors Phases.Children; AddPhaseControl inserts into both at the same index so a list
        /// index always names the same visual row.
        /// </summary>
        private readonly List<MultilineProgressPhaseControl> _progressPhaseControls = new List<MultilineProgressPhaseControl>();

        public MultilineProgressWindow()
        {
            InitializeComponent();

            Title = Common.Resources.ExecutionProcess;
            FontFamily = Settings.FontFamily;
            FontSize = Settings.GetFontSize(false);
            Owner = (Window)Settings.HostingEnvironment;

            TimeTextBlock.Text = "00:00";
            MainGrid.Width = 430;
            _startDate = DateTime.Now;

            AbortButton.Content = AbortButtonContent;

            // Both system rows start collapsed; Process reveals one only when the job reports
            // being queued or dequeued.
            var inQueuePhase = new MultilineProgressPhaseControl(Common.Resources.InQueue);
            AddPhaseControl(inQueuePhase);
            inQueuePhase.Visibility = Visibility.Collapsed;

            var dequeuePhase = new MultilineProgressPhaseControl(Common.Resources.ExecuteQuery);
            AddPhaseControl(dequeuePhase);
            dequeuePhase.Visibility = Visibility.Collapsed;

            _timer = new System.Windows.Threading.DispatcherTimer(new TimeSpan(0, 0, 0, 0, _updateTimerMs), System.Windows.Threading.DispatcherPriority.Normal, TimerEventHandler, Dispatcher);

            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

            Loaded += Window_Loaded;
            PreviewKeyDown += Window_PreviewKeyDown;

            // Details map to rows from LastSystemPhaseIndex + 1: row 2 with a separate dequeue
            // row, otherwise row 1, the dequeue row that PreparePrimaryPhases renames to the first
            // phase.
            LastSystemPhaseIndex = SupportSeparateDequeuePhase ? _dequeuePhaseIndex : _inQueuePhaseIndex;
        }

        protected virtual bool SupportSeparateDequeuePhase { get; } = true;

        protected BackgroundWorker BackgroundWorker { get; private set; }

        public bool Canceled { get; private protected set; }

        /// <summary>
        /// -1 means no row has started yet; ProcessAfterPhases treats it as 0.
        /// </summary>
        private int LastStartedIndex { get; set; } = -1;

        /// <summary>
        /// Holds the index of the last processed detail, so the next Process call reapplies that
        /// detail and then handles only new ones.
        /// </summary>
        private int LastDetailsIndex { get; set; }

        private int LastSystemPhaseIndex { get; set; }

        private string AbortButtonContent { get; } = Common.Resources.Abort;

        private string AbortingButtonContent { get; } = Common.Resources.Aborting;

        public ExceptionDispatchInfo ExceptionDispatchInfo { get; private set; }

        /// <summary>
        /// Runs on the worker thread and has to be subscribed before the window loads, because
        /// DoWork invokes it unconditionally.
        /// </summary>
        public event BackgroundWorkerDoWorkEventHandler BackgroundWorkerDoWork;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued rather than called directly, so it runs after this handler returns.
            Dispatcher.BeginInvoke(new Action(HideCloseButton));
            BackgroundWorker.RunWorkerAsync();
        }

        public void Process<T>(ProgressBase<T> progress) where T : ProgressPhaseBase, new()
        {
            Dispatcher.BeginInvoke(() =>
            {
                if (progress == null || progress.Details == null || progress.Details.Count == 0)
                {
                    //This will be false, when we leave the queue and start processing.
                    int phaseIndex = progress == null ? _inQueuePhaseIndex : _dequeuePhaseIndex;
                    ProcessAfterPhases(phaseIndex);
                    var waitingPhase = _progressPhaseControls[phaseIndex];

                    // A row in its default state has not started yet; repeated waiting reports
                    // therefore leave a running row alone.
                    if (waitingPhase.State == default(MultilineProgressPhaseState))
                    {
                        waitingPhase.Visibility = Visibility.Visible;
                        waitingPhase.Start();
                        LastStartedIndex = phaseIndex;
                        SetDefaultCancelButtonState();
                    }

                    return;
                }

                // Details arrived without any waiting report, so the system rows count as passed.
                if (LastStartedIndex < 0)
                {
                    LastStartedIndex = LastSystemPhaseIndex;
                    SetDefaultCancelButtonState();
                }

                // With a separate dequeue row, detail 0 goes to row 2 and detail 3 to row 5; after
                // a call with 3 details a call with 4 reprocesses detail 2 and adds detail 3.
                for (int i = LastDetailsIndex; i < progress.Details.Count; i++)
                {
                    InnerProcessPhase(progress.Details[i], LastSystemPhaseIndex + i + 1);
                }

                LastDetailsIndex = progress.Details.Count - 1;
            }).Wait();
        }

        public void ProcessPhase(ProgressPhaseBase phase)
        {
            Dispatcher.BeginInvoke(() =>
            {
                InnerProcessPhase(phase);
            }).Wait();
        }

        public void PreparePrimaryPhases(List<string> phasesNames)
        {
            Dispatcher.BeginInvoke(() =>
            {
                // An empty list adds nothing; without a separate dequeue row the first name goes
                // to the existing dequeue row and the rest are appended.
                if (phasesNames.Count > 0)
                {
                    int i = 0;
                    if (!SupportSeparateDequeuePhase)
                    {
                        _progressPhaseControls[_dequeuePhaseIndex].NameTextBlock.Text = phasesNames[i++];
                        _progressPhaseControls[_dequeuePhaseIndex].Visibility = Visibility.Visible;
                    }

                    for (; i < phasesNames.Count; i++)
                    {
                        AddPhaseControl(new MultilineProgressPhaseControl(phasesNames[i]));
                    }
                }
            }).Wait();
        }

        public UIRequestResult ShowUIRequestAndGetResult(UIRequestData uIRequestData, Guid guid, Dictionary<int, Func<System.Text.Json.JsonElement, System.Text.Json.JsonElement>> customUIRequestsConfig = null)
        {
            UIRequestResult uiRequestResult = null;

            // The local is assigned inside the dispatched lambda and read only after Wait, so the
            // worker blocks until the request service returns the user's answer.
            Dispatcher.BeginInvoke(() =>
            {
                uiRequestResult = new UIRequestResult();

                var uIRequestService = Settings.ServiceProvider.GetRequiredService<IUIRequestService>();
                uiRequestResult = uIRequestService.ShowAndGetResult(uIRequestData, guid, customUIRequestsConfig);
            }).Wait();

            return uiRequestResult;
        }

        /// <summary>
        /// Each newly started row clears Canceled, so the job sees an abort only until the next
        /// phase starts. A null phase enables the button; a phase with DisableCancel disables it.
        /// </summary>
        protected virtual void SetDefaultCancelButtonState(ProgressPhaseBase phase = null)
        {
            Canceled = false;
            AbortButton.IsEnabled = phase?.DisableCancel != true;
            AbortButton.Content = AbortButtonContent;
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorkerDoWork(sender, e);
        }

        protected virtual void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _timer.Stop();
            BackgroundWorker.Dispose();

            if (e.Error != null)
            {
                // Kept so the caller can rethrow the job's exception with its original stack after
                // the dialog returns.
                ExceptionDispatchInfo = ExceptionDispatchInfo.Capture(e.Error);
            }

            try
            {
                // WPF throws InvalidOperationException here when the window was not shown with
                // ShowDialog; the exception is swallowed so completion still finishes.
                DialogResult = true;
            }
            catch (InvalidOperationException)
            {
            }
        }

        public void ChangProcessPhaseName(string oldName, string newName)
        {
            Dispatcher.BeginInvoke(() =>
            {
                // Only the first row with that exact text is renamed; no match changes nothing.
                var phaseByName = _progressPhaseControls.FirstOrDefault(x => x.NameTextBlock.Text == oldName);
                phaseByName?.ChangeName(newName);
            }).Wait();
        }

        private void InnerProcessPhase(ProgressPhaseBase detail, int? index = null)
        {
            MultilineProgressPhaseControl item = null;
            // An index past the list falls through to the null case and inserts after the last
            // started row.
            if (index.HasValue && _progressPhaseControls.Count > index.Value)
            {
                item = _progressPhaseControls[index.Value];
                // A non-overwritable detail whose name differs from the row at its slot gets a new
                // row inserted there, pushing later rows down.
                if (!detail.Overwritable && item.NameTextBlock.Text != detail.Name)
                {
                    item = new MultilineProgressPhaseControl(detail.Name);
                    AddPhaseControl(item, index);
                }
            }
            else if (!index.HasValue)
            {
                item = _progressPhaseControls.FirstOrDefault(x => x.NameTextBlock.Text == detail.Name);
            }

            if (item == null)
            {
                item = new MultilineProgressPhaseControl(detail.Name);
                AddPhaseControl(item, LastStartedIndex + 1);
            }

            // Closes every visible row between the last started row and this one before this row
            // is started.
            ProcessAfterPhases(_progressPhaseControls.IndexOf(item));

            if (item.State == default(MultilineProgressPhaseState))
            {
                item.Start(detail);
                // Assumes rows start in display order, so one increment tracks the newest running
                // row.
                LastStartedIndex++;
                SetDefaultCancelButtonState(detail);
            }

            if (detail.Overwritable)
            {
                item.NameTextBlock.Text = detail.Name;
            }

            // -1 means the detail carries no row count, so the previous count stays shown.
            if (detail.Row != -1)
                item.CountTextBlock.Text = detail.Row.ToString();

            // An end date stops the row once; later reports for a stopped row do not stop it
            // again.
            if (detail.EndDate != null && item.State != MultilineProgressPhaseState.Stopped)
            {
                item.Stop();
            }
        }

        private void ProcessAfterPhases(int newPhaseIndex)
        {
            // With LastStartedIndex 2 and a new row at 5, rows 2, 3 and 4 are stopped; the new row
            // itself is excluded.
            for (int i = LastStartedIndex < 0 ? 0 : LastStartedIndex; i < newPhaseIndex; i++)
            {
                if (_progressPhaseControls[i].Visibility == Visibility.Visible)
                {
                    // A visible row that never started gets Start then Stop, so it still shows as
                    // finished.
                    if (_progressPhaseControls[i].State == default(MultilineProgressPhaseState))
                    {
                        _progressPhaseControls[i].Start();
                        _progressPhaseControls[i].Stop();
                    }
                    else
                    {
                        _progressPhaseControls[i].Stop();
                    }
                }
            }
        }

        private void TimerEventHandler(object sender, EventArgs e)
        {
            TimeTextBlock.Text = (DateTime.Now - _startDate).FormatHHMMSSOrMMSS(":");
        }

        private void AddPhaseControl(MultilineProgressPhaseControl phaseControl, int? index = null)
        {
            // Null appends at the end; an explicit index shifts later rows down in both
            // collections.
            int realIndex = index ?? Phases.Children.Count;

            Phases.Children.Insert(realIndex, phaseControl);
            _progressPhaseControls.Insert(realIndex, phaseControl);
        }

        private void AbortButton_Click(object sender, RoutedEventArgs e)
        {
            AbortButtonClick();
        }
        private void AbortButtonClick()
        {
            // Only flags the request; the job ends itself, and the disabled button with its
            // aborting text shows that the request is pending.
            Canceled = true;
            AbortButton.IsEnabled = false;
            AbortButton.Content = AbortingButtonContent;
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                AbortButtonClick();
            }
        }

        private void HideCloseButton()
        {
            // Removes the title-bar buttons so the user cannot close the window while the job
            // runs.
            ControlBoxButtonSet = ControlBoxButtons.None;
        }

    }
}
