/*
 * Shows a vertical list of progress phases for a job run on a BackgroundWorker, along with elapsed
 * time and an abort button. Two hidden system phases (in queue, executing query) are created
 * first, and the worker starts once, on the first Loaded. The worker code reports through Process,
 * ProcessPhase, PreparePrimaryPhases and ChangProcessPhaseName. Each call marshals onto the
 * dispatcher and blocks the caller with Wait until the UI has been updated. Starting a phase stops
 * the visible phases before it, and LastStartedIndex and LastDetailsIndex track how far the list
 * has advanced. Abort only sets Canceled for callers to read. A worker exception is captured on
 * completion and shown by IfErrorExist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Core.UI.Services;
using Microsoft.Extensions.DependencyInjection;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Progress
{
    public partial class MultilineProgressWindowInside : UserControl
    {
        /// <summary>
        /// Fixed positions of the two system phases in _progressPhaseControls. They are always the
        /// first two entries.
        /// </summary>
        private const int _inQueuePhaseIndex = 0;
        private const int _dequeuePhaseIndex = 1;
        private const int _updateTimerMs = 500;
        protected const int _phaseSleepMs = 100;
        /// <summary>
        /// Kept in the same order as Phases.Children; AddPhaseControl inserts into both at the same
        /// index.
        /// </summary>
        private readonly List<MultilineProgressPhaseControl> _progressPhaseControls = new List<MultilineProgressPhaseControl>();
        protected readonly DispatcherTimer _timer;
        private readonly DateTime _startDate;
        private DispatcherTimer _longLoadingDescriptionTimer;
        /// <summary>
        /// RunWorkerAsync throws if the worker is already busy, so a repeated Loaded event must not
        /// start it again.
        /// </summary>
        private bool _hasLoaded;

        protected BackgroundWorker BackgroundWorker { get; private set; }
        /// <summary>
        /// Set by abort and cleared again by SetDefaultCancelButtonState each time a new phase
        /// starts.
        /// </summary>
        public bool Canceled { get; private protected set; }

        public MultilineProgressWindowInside()
        {
            InitializeComponent();

            FontFamily = Settings.FontFamily;
            FontSize = Settings.GetFontSize();
            Background = Brushes.Transparent;
            MainBorder.Background = Settings.GetBackgroundBrush();
            MainBorder.BorderBrush = Settings.GetBorderBrush();
            if (!Settings.IsWin11Theme)
            {
                MainBorder.BorderThickness = new Thickness(1);
                MainBorder.CornerRadius = new CornerRadius(0);
                MainBorderShadow.Opacity = 0;
            }

            TimeTextBlock.Text = "00:00";
            _startDate = DateTime.Now;
            AbortButton.Content = AbortButtonContent;

            MultilineProgressPhaseControl inQueuePhaseControl = new MultilineProgressPhaseControl(CommonResources.InQueue);
            AddPhaseControl(inQueuePhaseControl);
            // System phases stay collapsed until Process reports them. ProcessAfterPhases skips
            // collapsed phases, so unused ones are never marked as passed.
            inQueuePhaseControl.Visibility = Visibility.Collapsed;

            MultilineProgressPhaseControl dequeuePhaseControl = new MultilineProgressPhaseControl(CommonResources.ExecuteQuery);
            AddPhaseControl(dequeuePhaseControl);
            dequeuePhaseControl.Visibility = Visibility.Collapsed;

            // This DispatcherTimer overload starts the timer immediately, so the elapsed-time
            // display runs from construction until the worker completes.
            _timer = new DispatcherTimer(TimeSpan.FromMilliseconds(_updateTimerMs), DispatcherPriority.Normal, TimerEventHandler, Dispatcher);
            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            Loaded += Window_Loaded;
            PreviewKeyDown += Window_PreviewKeyDown;

            // Detail i is shown at control LastSystemPhaseIndex + i + 1. With a separate dequeue
            // phase, detail 0 lands at index 2. Without one, it lands at index 1, the dequeue
            // control that PreparePrimaryPhases renames.
            LastSystemPhaseIndex = SupportSeparateDequeuePhase ? _dequeuePhaseIndex : _inQueuePhaseIndex;

            // The long-loading hint appears once after one second unless IfErrorExist stops the
            // timer first.
            _longLoadingDescriptionTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            _longLoadingDescriptionTimer.Tick += (s, args) =>
            {
                LongLoadingDescriptionBorder.Visibility = Visibility.Visible;
                _longLoadingDescriptionTimer.Stop();
            };
            _longLoadingDescriptionTimer.Start();

            if (Settings.IsWin11Theme)
            {
                LongLoadingDescriptionBorder.CornerRadius = new CornerRadius(6);
            }
            LongLoadingDescriptionBorder.BorderBrush = Settings.GetBorderBrush();
            LongLoadingDescriptionBorder.Background = Settings.GetEditorBackground();
        }

        /// <summary>
        /// Overriding this with false folds the dequeue slot into the first primary phase instead
        /// of showing "execute query" separately.
        /// </summary>
        protected virtual bool SupportSeparateDequeuePhase { get; } = true;

        /// <summary>
        /// -1 means no phase has started yet; ProcessAfterPhases then scans from 0.
        /// </summary>
        private int LastStartedIndex { get; set; } = -1;

        private int LastDetailsIndex { get; set; }
        private int LastSystemPhaseIndex { get; set; }
        private string AbortButtonContent { get; } = CommonResources.Abort;
        private string AbortingButtonContent { get; } = CommonResources.Aborting;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_hasLoaded)
            {
                BackgroundWorker.RunWorkerAsync();
                _hasLoaded = true;
            }
        }

        /// <summary>
        /// A null progress starts the in-queue phase (index 0), and a progress without details
        /// starts the execute-query phase (index 1). Otherwise details are applied from
        /// LastDetailsIndex onward. The last detail is applied again on the next call so its row
        /// count and end date stay current. Example: 3 details with a separate dequeue phase fill
        /// indexes 2, 3 and 4, and LastDetailsIndex becomes 2.
        /// </summary>
        public void Process<T>(ProgressBase<T>? progress)
            where T : ProgressPhaseBase, new()
        {
            Dispatcher.BeginInvoke(() =>
            {
                if (progress is null || progress.Details is null || progress.Details.Count == 0)
                {
                    int phaseIndex = progress is null ? 0 : 1;
                    ProcessAfterPhases(phaseIndex);
                    MultilineProgressPhaseControl phaseControl = _progressPhaseControls[phaseIndex];
                    // A system phase starts only once; repeated reports of the same state change
                    // nothing.
                    if (phaseControl.State == MultilineProgressPhaseState.Waiting)
                    {
                        phaseControl.Visibility = Visibility.Visible;
                        phaseControl.Start();
                        LastStartedIndex = phaseIndex;
                        SetDefaultCancelButtonState();
                    }
                    return;
                }
                // The first detail arrives with no phase started, so the system phases are treated
                // as passed and ProcessAfterPhases begins after them.
                if (LastStartedIndex < 0)
                {
                    LastStartedIndex = LastSystemPhaseIndex;
                    SetDefaultCancelButtonState();
                }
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

        /// <summary>
        /// Primary phase names are appended after the system phases. When the dequeue phase is not
        /// separate, the first name takes over the dequeue control and makes it visible, so later
        /// details line up with LastSystemPhaseIndex = 0.
        /// </summary>
        public void PreparePrimaryPhases(List<string> phasesNames)
        {
            Dispatcher.BeginInvoke(() =>
            {
                if (phasesNames.Count > 0)
                {
                    int i = 0;
                    if (!SupportSeparateDequeuePhase)
                    {
                        _progressPhaseControls[_dequeuePhaseIndex].NameTextBlock.Text = phasesNames[i++];
                        _progressPhaseControls[_dequeuePhaseIndex].Visibility = Visibility.Visible;
                    }
                    while (i < phasesNames.Count)
                    {
                        AddPhaseControl(new MultilineProgressPhaseControl(phasesNames[i]));
                        i++;
                    }
                }
            }).Wait();
        }

        /// <summary>
        /// The UI request service runs on the dispatcher, and Wait ensures uiRequestResult is
        /// assigned before it is returned to the worker thread.
        /// </summary>
        public UIRequestResult ShowUIRequestAndGetResult(UIRequestData uIRequestData, Guid guid, 
            Dictionary<int, Func<System.Text.Json.JsonElement, System.Text.Json.JsonElement>>? customUIRequestsConfig = null)
        {
            UIRequestResult uiRequestResult = null;
            Dispatcher.BeginInvoke(() =>
            {
                uiRequestResult = new UIRequestResult();
                var uiRequestService = Settings.ServiceProvider.GetRequiredService<IUIRequestService>();
                uiRequestResult = uiRequestService.ShowAndGetResult(uIRequestData, guid, customUIRequestsConfig);
            }).Wait();
            return uiRequestResult;
        }

        /// <summary>
        /// A phase with DisableCancel == true disables abort; a null phase leaves abort enabled.
        /// Canceled is cleared here as well.
        /// </summary>
        protected virtual void SetDefaultCancelButtonState(ProgressPhaseBase? phase = null)
        {
            Canceled = false;
            AbortButton.IsEnabled = phase?.DisableCancel != true;
            AbortButton.Content = AbortButtonContent;
        }

        public ExceptionDispatchInfo? ExceptionDispatchInfo { get; private set; }

        /// <summary>
        /// Returns true when the worker ended with an exception, after switching the control to its
        /// error view with the exception message. It returns false and changes nothing otherwise.
        /// </summary>
        public bool IfErrorExist()
        {
            if (ExceptionDispatchInfo is not null)
            {
                _longLoadingDescriptionTimer.Stop();
                LongLoadingDescriptionBorder.Visibility = Visibility.Collapsed;
                Title.Text = CommonResources.ErrorWord;
                TimeTextBlock.Visibility = Visibility.Collapsed;
                Phases.Visibility = Visibility.Collapsed;
                AbortButton.Visibility = Visibility.Collapsed;
                ErrorGrid.Visibility = Visibility.Visible;
                MsgTextBlock.Text = ExceptionDispatchInfo.SourceException?.Message;
                return true;
            }
            return false;
        }

        public event BackgroundWorkerDoWorkEventHandler? BackgroundWorkerDoWork;

        /// <summary>
        /// Runs on the worker thread and forwards to the externally attached handler.
        /// </summary>
        private void BackgroundWorker_DoWork(object? sender, DoWorkEventArgs e)
        {
            BackgroundWorkerDoWork!.Invoke(sender, e);
        }

        public event EventHandler? BackgroundWorkerDoWorkCompleted;

        /// <summary>
        /// The error is captured before BackgroundWorkerDoWorkCompleted fires, so handlers can call
        /// IfErrorExist.
        /// </summary>
        protected virtual void BackgroundWorker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            _timer.Stop();
            if (e.Error is not null)
            {
                ExceptionDispatchInfo = ExceptionDispatchInfo.Capture(e.Error);
            }
            BackgroundWorker.Dispose();
            BackgroundWorkerDoWorkCompleted.Invoke(this, e);
        }

        /// <summary>
        /// Renames the first phase whose displayed text exactly matches oldName. Nothing happens if
        /// there is no match.
        /// </summary>
        public void ChangProcessPhaseName(string oldName, string newName)
        {
            Dispatcher.BeginInvoke(() =>
            {
                var phase = _progressPhaseControls.FirstOrDefault(x => x.NameTextBlock.Text == oldName);
                if (phase is not null)
                {
                    phase.ChangeName(newName);
                }
            }).Wait();
        }

        /// <summary>
        /// With an index (from Process), the control at that position is reused. If the detail is
        /// not overwritable and carries a different name, a new control is inserted at that index
        /// instead, pushing later ones down. Without an index, the phase is found by name. If
        /// neither finds a control, a new one is inserted right after the last started phase.
        /// </summary>
        private void InnerProcessPhase(ProgressPhaseBase detail, int? index = null)
        {
            MultilineProgressPhaseControl? phaseControl = null;
            if (index is not null && _progressPhaseControls.Count > index.Value)
            {
                phaseControl = _progressPhaseControls[index.Value];
                if (!detail.Overwritable && phaseControl.NameTextBlock.Text != detail.Name)
                {
                    phaseControl = new MultilineProgressPhaseControl(detail.Name);
                    AddPhaseControl(phaseControl, index);
                }
            }
            else if (index is null)
            {
                phaseControl = _progressPhaseControls.FirstOrDefault(x => x.NameTextBlock.Text == detail.Name);
            }
            if (phaseControl is null)
            {
                phaseControl = new MultilineProgressPhaseControl(detail.Name);
                AddPhaseControl(phaseControl, LastStartedIndex + 1);
            }
            // Marks every visible phase between the last started one and this one as finished
            // before this phase runs.
            ProcessAfterPhases(_progressPhaseControls.IndexOf(phaseControl));
            if (phaseControl.State == MultilineProgressPhaseState.Waiting)
            {
                phaseControl.Start(detail);
                // The counter advances by one rather than jumping to this control's index.
                LastStartedIndex++;
                SetDefaultCancelButtonState(detail);
            }
            if (detail.Overwritable)
            {
                phaseControl.NameTextBlock.Text = detail.Name;
            }
            // -1 means the phase has no row count to show.
            if (detail.Row != -1)
            {
                phaseControl.CountTextBlock.Text = detail.Row.ToString();
            }
            // An end date marks the phase finished; the State check avoids stopping it twice when
            // the last detail is replayed.
            if (detail.EndDate is not null && phaseControl.State != MultilineProgressPhaseState.Stopped)
            {
                phaseControl.Stop();
            }
        }

        private void ProcessAfterPhases(int newPhaseIndex)
        {
            // Scans from LastStartedIndex (or 0) up to, but not including, the new index. Example:
            // LastStartedIndex 2 and new index 5 visit 2, 3 and 4. Phases never started are
            // started and stopped at once so they show as passed.
            for (int i = LastStartedIndex < 0 ? 0 : LastStartedIndex; i < newPhaseIndex; i++)
            {
                if (_progressPhaseControls[i].Visibility == Visibility.Visible)
                {
                    if (_progressPhaseControls[i].State == MultilineProgressPhaseState.Waiting)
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

        private void TimerEventHandler(object? sender, EventArgs e)
        {
            TimeTextBlock.Text = (DateTime.Now - _startDate).FormatHHMMSSOrMMSS(":");
        }

        private void AddPhaseControl(MultilineProgressPhaseControl phaseControl, int? index = null)
        {
            // Without an index the control is appended; inserting into both lists at one index
            // keeps them aligned.
            index ??= Phases.Children.Count;
            Phases.Children.Insert(index.Value, phaseControl);
            _progressPhaseControls.Insert(index.Value, phaseControl);
        }

        private void AbortButton_Click(object sender, RoutedEventArgs e)
        {
            AbortButtonClick();
        }

        /// <summary>
        /// Only records the request and disables the button; the running work is not interrupted
        /// here.
        /// </summary>
        private void AbortButtonClick()
        {
            Canceled = true;
            AbortButton.IsEnabled = false;
            AbortButton.Content = AbortingButtonContent;
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter triggers abort regardless of modifier keys.
            if (e.Key == Key.Enter)
            {
                AbortButtonClick();
            }
        }
    }
}
