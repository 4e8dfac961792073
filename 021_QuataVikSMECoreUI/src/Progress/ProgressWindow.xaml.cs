/*
 * Modal themed window that runs work on a BackgroundWorker with progress reporting and
 * cancellation. It shows a percentage bar for item lists (Show) or a marquee bar for free-form
 * work (ShowWithoutPercent), plus elapsed time. The abort button, or Enter with no modifiers,
 * disables itself and requests cancellation, which the work must notice through
 * CancellationPending. On completion the window sets DialogResult to close itself and keeps any
 * worker exception in ExceptionDispatchInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Progress
{
    public partial class ProgressWindow : DevExpress.Xpf.Core.ThemedWindow, IExceptionDispatchHandler
    {
        /// <summary>
        /// Delay on the UI thread between the worker finishing and the window closing.
        /// </summary>
        const int _sleepMs = 300;
        private readonly DateTime _startDate;

        /// <summary>
        /// Reads false once no worker is set. The item loop in Show and handlers given to
        /// ShowWithoutPercent poll this to stop early.
        /// </summary>
        public bool CancellationPending => BackgroundWorker?.CancellationPending ?? false;
        private BackgroundWorker BackgroundWorker { get; set; }
        private DispatcherTimer Timer { get; set; }

        public ExceptionDispatchInfo? ExceptionDispatchInfo { get; private set; }

        public ProgressWindow(string title = "", Window? owner = null)
        {
            InitializeComponent();

            Title = title;

            TimeTextBlock.Text = "00:00";
            _startDate = DateTime.Now;
            AbortButton.Content = CommonResources.Abort;

            // Without an explicit owner, the window is owned by the hosting environment window
            // from Settings.
            Owner = owner ?? Settings.HostingEnvironment;
            Timer = new DispatcherTimer(TimeSpan.FromSeconds(1), DispatcherPriority.Normal, TimerEventHandler, Dispatcher);
            BackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            BackgroundWorker.ProgressChanged += UpdateProgress;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            Loaded += ProgressWindow_Loaded;
            AbortButton.Click += AbortButton_Click;
            KeyDown += ProgressWindow_KeyDown;
            // An empty title gives a borderless window.
            if (Title == string.Empty)
            {
                WindowStyle = WindowStyle.None;
            }
        }

        /// <summary>
        /// Lists shorter than minItemsCountForShow run synchronously on the calling thread with no
        /// window shown. Longer lists run on the worker while the dialog is open. The width grows
        /// to fit "name i/total": a 6-character name with total 120 adds room for 6 + 2*3 + 2 = 14
        /// characters.
        /// </summary>
        public void Show<T>(List<T> values, ProcessItem<T> doWork, int minItemsCountForShow = 3, string progressName = "", params object[] parameters)
        {
            if (values.Count < minItemsCountForShow)
            {
                foreach (T element in values)
                {
                    doWork(element, parameters);
                }
            }
            else
            {
                int total = values.Count;
                Width += SizeCalculator.WidthForString(progressName.Length + 2 * total.ToString().Length + 2);
                BackgroundWorker.DoWork += (sender, e) =>
                {
                    for (int i = 0; i < values.Count; i++)
                    {
                        T element = values[i];
                        if (!CancellationPending)
                        {
                            // The percentage uses integer math, so item 1 of 3 reports 33. It is
                            // reported before the item runs, so the label names the item in
                            // progress.
                            BackgroundWorker.ReportProgress((i + 1) * 100 / total, $@"{progressName} {string.Format("{0}/{1}", i + 1, total)}");
                            doWork(element, parameters);
                        }
                        else
                        {
                            // Cancellation is checked only between items; the current item always
                            // finishes first.
                            e.Cancel = true;
                            return;
                        }
                    }
                };
                BackgroundWorker.RunWorkerAsync();
                // Blocks until RunWorkerCompleted sets DialogResult, which closes the modal
                // window.
                this.ShowDialogWithExceptionHandling();
            }
        }

        public void ShowWithoutPercent(DoWorkEventHandler doWork, string progressName = "")
        {
            Width += SizeCalculator.WidthForString(progressName.Length);
            // Marquee style, since this mode reports no percentage.
            ProgressBarExec.StyleSettings = new DevExpress.Xpf.Editors.ProgressBarMarqueeStyleSettings
            {
                AccelerateRatio = 3,
            };
            ProgressBlock.Text = progressName;
            // The caller's handler runs on the worker thread and must check CancellationPending
            // itself for abort to have any effect.
            BackgroundWorker.DoWork += doWork;
            BackgroundWorker.RunWorkerAsync();
            this.ShowDialogWithExceptionHandling();
        }

        /// <summary>
        /// Sets the text directly, so it must be called on the window's thread.
        /// </summary>
        public void ChangeProgressName(string progressName)
        {
            ProgressBlock.Text = progressName;
        }

        /// <summary>
        /// The timer and worker are released, the UI thread pauses _sleepMs, and setting
        /// DialogResult closes the dialog. The error is captured in the same handler.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            Timer.Stop();
            BackgroundWorker.Dispose();
            Thread.Sleep(_sleepMs);
            DialogResult = true;
            if (e.Error is not null)
            {
                ExceptionDispatchInfo = ExceptionDispatchInfo.Capture(e.Error);
            }
        }

        private void ProgressWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Deferred with BeginInvoke so the control box is hidden after loading has finished.
            Dispatcher.BeginInvoke(HideCloseButton);
        }

        private void TimerEventHandler(object? sender, EventArgs e)
        {
            TimeTextBlock.Text = (DateTime.Now - _startDate).FormatHHMMSSOrMMSS(":");
        }

        private void ProgressWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Enter)
            {
                Aborting();
            }
        }

        private void AbortButton_Click(object sender, RoutedEventArgs e)
        {
            Aborting();
        }

        private void UpdateProgress(object? sender, ProgressChangedEventArgs e)
        {
            ProgressBarExec.Value = e.ProgressPercentage;
            ProgressBlock.Text = e.UserState?.ToString();
        }

        private void HideCloseButton()
        {
            ControlBoxButtonSet = DevExpress.Xpf.Core.ControlBoxButtons.None;
        }

        /// <summary>
        /// Only requests cancellation; the work stops when it next checks CancellationPending, and
        /// completion then closes the window.
        /// </summary>
        private void Aborting()
        {
            AbortButton.IsEnabled = false;
            AbortButton.Content = CommonResources.Aborting;
            BackgroundWorker.CancelAsync();
        }
    }
}
