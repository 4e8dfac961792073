/*
 * Shows one row of a multi-phase progress list: a phase name, a state icon, an elapsed-time
 * counter and optional row and total counts. Start reveals whatever counts the phase supplies,
 * marks the row started and runs a timer that refreshes the elapsed time; Stop swaps in a check
 * icon, halts that timer and marks the row stopped. Start must run before Stop, because the timer
 * only exists once Start has created it.
 */
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.Enums;
using System;
using System.Windows.Controls;
using System.Windows.Threading;

namespace QuataVik.SME.Core.UI.Progress
{
    /// <summary>
    /// Логика взаимодействия для MultilineProgressPhaseUserControl.xaml
    /// </summary>
    internal partial class MultilineProgressPhaseControl : UserControl
    {
        private const int _updateTimerMs = 500;

        public MultilineProgressPhaseState State { get; private set; }

        private DispatcherTimer _timer;
        private DateTime _startDate;

        public MultilineProgressPhaseControl(string name)
        {
            InitializeComponent();
            StateImage.Source = ImageService.GetImage("arrow_right_16.svg");
            StateImage.Visibility = System.Windows.Visibility.Hidden;
            TimeTextBlock.Text = "00:00";
            NameTextBlock.Text = name;
            // The counts stay hidden until Start receives a phase with non-negative values.
            TotalTextBlock.Visibility = CountTextBlock.Visibility = SlashTextBlock.Visibility = System.Windows.Visibility.Collapsed;
        }

        public void ChangeName(string name)
        {
            NameTextBlock.Text = name;
        }

        public void Start(QuataVik.SME.Common.Models.Job.ProgressPhaseBase progressPhaseBase = null)
        {
            if(progressPhaseBase != null)
            {
                // A negative Total or Row leaves its text hidden, while zero still shows; for
                // example, Total 0 displays "0" and the slash.
                if(progressPhaseBase.Total >= 0)
                {
                    TotalTextBlock.Text = progressPhaseBase.Total.ToString();
                    TotalTextBlock.Visibility = SlashTextBlock.Visibility = System.Windows.Visibility.Visible;
                }

                if(progressPhaseBase.Row >= 0)
                {
                    CountTextBlock.Text = $"{progressPhaseBase.Row}";
                    CountTextBlock.Visibility = System.Windows.Visibility.Visible;
                }
            }

            State = MultilineProgressPhaseState.Started;
            StateImage.Visibility = System.Windows.Visibility.Visible;
            _startDate = DateTime.Now;
            // This DispatcherTimer constructor starts the timer at once, and its ticks run on this
            // control's dispatcher, so the handler can update the text blocks directly.
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 0, 0, _updateTimerMs), DispatcherPriority.Normal, TimerEventHandler, Dispatcher);
            
        }

        /// <summary>
        /// Остановка таймера и закрытие окна прогресса
        /// </summary>
        public void Stop()
        {
            StateImage.Source = ImageService.GetImage("check_16.svg");
            _timer.Stop();
            
            State = MultilineProgressPhaseState.Stopped;
        }

        private void TimerEventHandler(object sender, EventArgs e)
        {
            // Elapsed time is measured from _startDate rather than counted per tick, so a late
            // tick still shows the true duration.
            TimeTextBlock.Text = (DateTime.Now - _startDate).FormatHHMMSSOrMMSS(":");
        }
    }
}
