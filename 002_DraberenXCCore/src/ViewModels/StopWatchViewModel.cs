/*
 * Counts elapsed whole seconds for binding and tracks which of three exclusive states the watch is
 * in: started, paused or stopped. A System.Timers.Timer firing every second adds one second to
 * TheTime. The commands start or stop that timer and set a state flag, and Reset also zeroes the
 * time. Stop and Pause differ only in the flag they set, because neither clears the elapsed time.
 */
using System;
using System.Timers;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.ViewModels
{
    public class StopWatchViewModel : MvxViewModel
    {
        private TimeSpan _theTime;
        private bool _isStarted;
        private bool _isPaused;
        /// <summary>
        /// The watch begins stopped, so exactly one of the three flags is true from the start.
        /// </summary>
        private bool _isStopped = true;
        public Timer Timer { get; }

        /// <summary>
        /// One second expressed in ticks: TicksPerSecond is 10,000,000 ticks of 100 ns each.
        /// </summary>
        readonly TimeSpan _oneSecondTimeSpan = new TimeSpan(TimeSpan.TicksPerSecond);

        public TimeSpan TheTime
        {
            get { return _theTime; }
            set
            {
                _theTime = value;
                RaisePropertyChanged(() => TheTime);
            }
        }

        public bool IsStarted
        {
            get
            {
                return _isStarted;
            }
            // The setter is private, so only the commands change state, and each of them assigns
            // true, which leaves exactly this flag set.
            private set
            {
                _isStarted = value;
                // Setting one state flag clears the other two, and all three raise a change
                // notification.
                _isPaused = !value;
                _isStopped = !value;
                RaisePropertyChanged(() => IsStarted);
                RaisePropertyChanged(() => IsPaused);
                RaisePropertyChanged(() => IsStopped);
            }
        }
        public bool IsPaused
        {
            get
            {
                return _isPaused;
            }
            private set
            {
                _isPaused = value;
                _isStarted = !value;
                _isStopped = !value;
                RaisePropertyChanged(() => IsPaused);
                RaisePropertyChanged(() => IsStarted);
                RaisePropertyChanged(() => IsStopped);
            }
        }
        public bool IsStopped
        {
            get
            {
                return _isStopped;
            }
            private set
            {
                _isStopped = value;
                _isStarted = !value;
                _isPaused = !value;
                RaisePropertyChanged(() => IsStopped);
                RaisePropertyChanged(() => IsStarted);
                RaisePropertyChanged(() => IsPaused);
            }
        }
        public StopWatchViewModel()
        {
            _theTime = new TimeSpan();

            Timer = new Timer { Interval = 1000 }; // 1000ms = 1 second
            Timer.Elapsed += _timer_Elapsed;
        }

        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each tick adds a fixed second rather than measuring real time, so after three ticks
            // TheTime is 00:00:03. Stop followed by Start begins a fresh interval, so the part of
            // a second since the last tick is not counted.
            TheTime = TheTime.Add(_oneSecondTimeSpan);
        }

        public ICommand StartCommand
        {
            get
            {
                // Starting again after Pause or Stop continues from the kept TheTime; only Reset
                // brings it back to zero.
                return new MvxCommand(() =>
                {
                    Timer.Start();
                    IsStarted = true;
                });
            }
        }

        public ICommand StopCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Timer.Stop();
                    IsStopped = true;
                });
            }
        }
        public ICommand PauseCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Timer.Stop();
                    IsPaused = true;
                });
            }
        }
        public ICommand ResetCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Timer.Stop();
                    // Unlike Stop, Reset clears the elapsed time, so the next Start counts from
                    // zero.
                    TheTime = new TimeSpan();
                    IsStopped = true;
                });
            }
        }
    }
}
