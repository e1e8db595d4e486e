/*
 * Records a ski session from location fixes and keeps bindable distance, speed, pace and GPS
 * status text up to date. Coordinates arrive through DoAddCoordinate, which filters them by
 * distance and time, adds the metres moved to the current route segment and recomputes totals over
 * every segment of the store's current tracking activity. A nested stopwatch supplies the elapsed
 * time used for the averages. Pause and Stop hand the segment and its coordinates to ZipUtils and
 * persist all activities, then drop the segment so the next coordinate opens a new one. The
 * location provider's events drive the GPS flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Models;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.ViewModels
{
    public class TrackingViewModel : BaseNavigationViewModel
    {
        /// <summary>
        /// Metres moved since the last kept point at or above which a coordinate is used.
        /// </summary>
        public const int TrackAccuracy = 2;
        /// <summary>
        /// Seconds since the last kept point after which a coordinate is used even if it moved less
        /// than TrackAccuracy.
        /// </summary>
        public const int MaxCoordinateIntervalInSeconds = 5;
        public const int PersistingIntervalInSeconds = 120;

        private readonly ILocationProvider _locationProvider;

        private string _averageSpeedText = "0,00";
        private string _averagePaceText = "0,00";
        private string _speedInKmPrHourText = "0,00";

        private RouteInfoModelDTO _currentRouteInfo;

        /// <summary>
        /// Both flags start true, so the status reads as fixed until the provider reports
        /// otherwise.
        /// </summary>
        private bool _isGpsEnabled = true;
        private bool _hasGpsFix = true;

        public TrackingViewModel()
        {
            StopWatchViewModel = new StopWatchViewModel();
            _coordinates = new List<Coordinate>();

            _locationProvider = Mvx.Resolve<ILocationProvider>();

            Attach();

            UpdateGpsStatusText();
        }

        ~TrackingViewModel()
        {
            Detach();
        }

        public void Attach()
        {
            // Removing before adding means repeated Attach calls leave a single subscription of
            // each handler, since removing a handler that is not attached does nothing.
            Detach();

            if (_locationProvider != null)
            {
                _locationProvider.GpsEnabledStatusChanged += _locationProvider_GpsEnabledStatusChanged;
                _locationProvider.GpsFixedStatusChanged += _locationProvider_GpsFixedStatusChanged;
            }
        }

        public void Detach()
        {
            if (_locationProvider != null)
            {
                _locationProvider.GpsEnabledStatusChanged -= _locationProvider_GpsEnabledStatusChanged;
                _locationProvider.GpsFixedStatusChanged -= _locationProvider_GpsFixedStatusChanged;
            }
        }

        private void _locationProvider_GpsFixedStatusChanged(object sender, bool isFixed)
        {
            HasGpsFix = isFixed;
        }

        private void _locationProvider_GpsEnabledStatusChanged(object sender, bool isEnabled)
        {
            IsGpsEnabled = isEnabled;
        }

        public RouteInfoModelDTO CurrentRouteInfo
        {
            get
            {
                // The segment is created on first read. After Pause or Stop set it to null, the
                // next coordinate therefore opens a new segment with fresh start and end times and
                // appends it to the activity's list. This needs CurrentTrackingActivity to be set,
                // and the activity's StartDate is set only for its first segment.
                if (_currentRouteInfo == null)
                {
                    var activityModel = ActivityStore.CurrentTrackingActivity;
                    _currentRouteInfo = new RouteInfoModelDTO {ActivityId = activityModel.Id, StartDateTime = DateTime.Now, EndDateTime = DateTime.Now};
                    if (activityModel.RouteInfoList == null)
                    {
                        activityModel.RouteInfoList = new List<RouteInfoModelDTO>();
                    }

                    if (activityModel.RouteInfoList.Count == 0)
                    {
                        activityModel.StartDate = _currentRouteInfo.StartDateTime;
                    }
                    activityModel.RouteInfoList.Add(_currentRouteInfo);
                }
                return _currentRouteInfo;
            }
            private set { _currentRouteInfo = value; }
        }

        private DateTime _startTime;
        protected internal DateTime StartTime
        {
            get { return _startTime; }
            set
            {
                _startTime = value;
                RaisePropertyChanged(() => StartTime);
            }
        }

        private DateTime _endTime;
        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                _endTime = value;
                // Mirrors the end time into the tracking activity, which must therefore exist when
                // EndTime is assigned.
                ActivityStore.CurrentTrackingActivity.EndDate = _endTime;
                RaisePropertyChanged(() => EndTime);
            }
        }

        public StopWatchViewModel StopWatchViewModel { get; set; }

        private List<Coordinate> _coordinates;
        public List<Coordinate> Coordinates
        {
            // Stop and Pause assign null, so the getter recreates an empty list on the next read.
            get { return _coordinates ?? (_coordinates = new List<Coordinate>()); }
            set
            {
                _coordinates = value;
                RaisePropertyChanged(() => Coordinates);
            }
        }

        private Coordinate _currentCoordinate;
        public Coordinate CurrentCoordinate
        {
            get { return _currentCoordinate; }
            set
            {
                _currentCoordinate = value;
                RaisePropertyChanged(() => CurrentCoordinate);
            }
        }

        public Coordinate PreviousCoordinate { get; set; }

        private int _distance;
        public int Distance
        {
            get { return _distance; }
            set
            {
                _distance = value;
                RaisePropertyChanged(() => Distance);
                RaisePropertyChanged(() => DistanceText);
            }
        }

        public string DistanceText
        {
            get
            {
                // Converts metres to kilometres: 1234 gives 1.234, formatted as 1.23 with the
                // current culture's decimal separator.
                var distanceInKm = Distance/1000f;
                return string.Format("{0:0.00}", distanceInKm);
            }
        }

        private float _speedInKmPrHour;
        public float SpeedInKmPrHour
        {
            get { return _speedInKmPrHour; }
            set
            {
                _speedInKmPrHour = value;
                SpeedInKmPrHourText = string.Format("{0:0.00}", value);
                RaisePropertyChanged(() => SpeedInKmPrHour);
            }
        }

        private float _averageSpeed;
        public float AverageSpeed
        {
            get { return _averageSpeed; }
            set
            {
                _averageSpeed = value;
                AverageSpeedText = string.Format("{0:0.00}", value);
                RaisePropertyChanged(() => AverageSpeed);
            }
        }
        public string AverageSpeedText
        {
            get { return _averageSpeedText; }
            set
            {
                _averageSpeedText = value;
                RaisePropertyChanged(() => AverageSpeedText);
            }
        }

        private float _averagePace;
        public float AveragePace
        {
            get { return _averagePace; }
            set
            {
                _averagePace = value;
                AveragePaceText = string.Format("{0:0.00}", value);
                RaisePropertyChanged(() => AveragePace);
            }
        }

        public string AveragePaceText
        {
            get { return _averagePaceText; }
            set
            {
                _averagePaceText = value;
                RaisePropertyChanged(() => AveragePaceText);
            }
        }

        public string SpeedInKmPrHourText
        {
            get { return _speedInKmPrHourText; }
            set
            {
                _speedInKmPrHourText = value;
                RaisePropertyChanged(() => SpeedInKmPrHourText);
            }
        }
        public bool IsGpsEnabled
        {
            get { return _isGpsEnabled; }
            set
            {
                _isGpsEnabled = value;
                RaisePropertyChanged(() => IsGpsEnabled);
                RaisePropertyChanged(() => HasGpsFix);

                UpdateGpsStatusText();
            }
        }

        public bool HasGpsFix
        {
            // Reports no fix while GPS is disabled, whatever the last fix event said; this is why
            // the IsGpsEnabled setter also raises HasGpsFix.
            get { return _hasGpsFix && _isGpsEnabled; }
            set
            {
                _hasGpsFix = value;
                RaisePropertyChanged(() => HasGpsFix);

                UpdateGpsStatusText();
            }
        }

        private string _gpsStatusText;

        public string GpsStatusText
        {
            get { return _gpsStatusText; }
            set
            {
                _gpsStatusText = value;
                RaisePropertyChanged(() => GpsStatusText);
            }
        }

        private void UpdateGpsStatusText()
        {
            // Disabled GPS takes priority over a missing fix, so only one message shows at a time.
            if (!IsGpsEnabled)
            {
                GpsStatusText = "Enable your GPS to start tracking";
            }
            else if (!HasGpsFix)
            {
                GpsStatusText = "Waiting for GPS fix...";
            }
            else
            {
                GpsStatusText = "GPS is fixed";
            }
        }

        public ICommand AddCoordinatesCommand
        {
            get
            {
                return new MvxCommand<Coordinate>(DoAddCoordinate);
            }
        }

        public void DoAddCoordinate(Coordinate coordinate)
        {
            if (coordinate == null)
            {
                return;
            }

            // The first coordinate of a segment becomes its own previous point, giving zero metres
            // and zero seconds. It therefore passes neither threshold and is not stored. StartTime
            // is set only while the activity has no segments yet.
            if (PreviousCoordinate == null)
            {
                PreviousCoordinate = coordinate;
                if ((ActivityStore.CurrentTrackingActivity.RouteInfoList?.Count ?? 0) == 0)
                {
                    StartTime = DateTime.Now;
                }
            }

            // Distance is rounded to whole metres with halves away from zero. For example, 2.5 m
            // becomes 3 and passes the 2 m threshold, while 1.4 m becomes 1 and is skipped unless
            // 5 s have passed.
            var distance = (int)Math.Round(CalculateDistance.DistanceInMetres(coordinate.Latitude, coordinate.Longitude, PreviousCoordinate.Latitude, PreviousCoordinate.Longitude), MidpointRounding.AwayFromZero);
            var timeSinceLastAddInSeconds = (coordinate.TimeStamp - PreviousCoordinate.TimeStamp).TotalSeconds;
            if (distance >= TrackAccuracy || timeSinceLastAddInSeconds >= MaxCoordinateIntervalInSeconds)
            {
                // Distance counts only if either end point reports a nonzero speed, so jitter
                // while standing still adds nothing; the segment's times and the display still
                // update.
                if (PreviousCoordinate.Speed != 0 || coordinate.Speed != 0)
                {
                    CurrentRouteInfo.Distance += distance;
                }

                CurrentRouteInfo.EndDateTime = DateTime.Now;
                // Duration is wall-clock time since the segment opened, which is separate from the
                // stopwatch time that PerformCalculations uses for the averages.
                CurrentRouteInfo.Duration = CurrentRouteInfo.EndDateTime - CurrentRouteInfo.StartDateTime;
                PerformCalculations();
                // Converts the reported speed, treated as metres per second, to km/h by dividing
                // by 1000 and multiplying by 3600.
                SpeedInKmPrHour = (coordinate.Speed/1000)*3600;
                CurrentRouteInfo.EndDateTime = DateTime.Now;
                // Only a moving point replaces the reference and is stored. A stationary one
                // leaves PreviousCoordinate unchanged, so later distances are measured from the
                // last moving point.
                if (PreviousCoordinate.Speed != 0 || coordinate.Speed != 0)
                {
                    PreviousCoordinate = coordinate;
                    Coordinates.Add(coordinate);
                }

            }
        }

        /// <summary>
        /// Totals distance over all segments of the activity, including the open one, and derives
        /// the averages from the stopwatch time. For example, 5000 m over 1800 s gives 5 km / 0.5 h
        /// = 10 km/h and 30 min / 5 km = 6 min/km.
        /// </summary>
        private void PerformCalculations()
        {
            var distance = 0;

            var elapsedTime = StopWatchViewModel.TheTime;
            var totalDuration = new TimeSpan();
            foreach (var routeInfo in ActivityStore.CurrentTrackingActivity.RouteInfoList ?? new List<RouteInfoModelDTO>())
            {
                distance += routeInfo.Distance;
                totalDuration += routeInfo.Duration;
            }
            Distance = distance;
            var distanceInKm = Decimal.Divide(distance, 1000);
            // Elapsed time is truncated to whole seconds, and Decimal division keeps these ratios
            // exact before they are cast to float.
            var durationInHours = Decimal.Divide((int)elapsedTime.TotalSeconds, 3600);
            // With zero time or zero distance, dividing would fail or give no meaningful pace, so
            // both averages show 0 instead.
            if (durationInHours > 0 && distanceInKm > 0)
            {
                AverageSpeed = (float)Decimal.Divide(distanceInKm, durationInHours);
                var durationInMinutes = Decimal.Divide((int)elapsedTime.TotalSeconds, 60);
                AveragePace = (float)Decimal.Divide(durationInMinutes, distanceInKm);
                
            }
            else
            {
                AverageSpeed = 0.0F;
                AveragePace = 0.0F;
            }
            // Writes the totals back to the activity so that the next save to the local store
            // carries them.
            ActivityStore.CurrentTrackingActivity.Duration = elapsedTime;
            ActivityStore.CurrentTrackingActivity.Distance = Distance;
            ActivityStore.CurrentTrackingActivity.EndDate = DateTime.Now;
        }

        public ICommand StartCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Start resets the stopwatch to zero and then starts it. PerformCalculations
                    // refreshes the totals, which still include any segments already in the
                    // activity.
                    Coordinates.Clear();
                    StopWatchViewModel.ResetCommand.Execute(null);
                    StopWatchViewModel.StartCommand.Execute(null);
                    StartTime = DateTime.Now;
                    PerformCalculations();
                });
            }
        }

        public ICommand ResumeCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Resume only restarts the stopwatch; the next coordinate opens a new segment
                    // because Pause cleared the old one.
                    StopWatchViewModel.StartCommand.Execute(null);
                });
            }
        }

        public ICommand StopCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    StopWatchViewModel.StopCommand.Execute(null);
                    EndTime = DateTime.Now;
                    CurrentCoordinate = null;
                    PreviousCoordinate = null;
                    // The segment in progress keeps its points, as on Pause; after a Pause there
                    // is none.
                    if (_currentRouteInfo != null)
                    {
                        SaveActivityToLocalStore();
                    }
                    // These are cleared only after saving, because SaveActivityToLocalStore reads
                    // CurrentRouteInfo and Coordinates.
                    Coordinates = null;
                    CurrentRouteInfo = null;
                });
            }
        }

        public ICommand PauseCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    StopWatchViewModel.PauseCommand.Execute(null);
                    CurrentCoordinate = null;
                    PreviousCoordinate = null;
                    // Pause always saves. If no coordinate has opened a segment since the last
                    // pause, reading CurrentRouteInfo during the save creates an empty segment
                    // first.
                    SaveActivityToLocalStore();
                    Coordinates = null;
                    CurrentRouteInfo = null;
                });
            }
        }

        public ICommand ResetCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    StopWatchViewModel.ResetCommand.Execute(null);
                    CurrentCoordinate = null;
                    PreviousCoordinate = null;
                    // Reset clears only the stopwatch and the displayed values. Segments already
                    // in the activity stay, so the next PerformCalculations shows their total
                    // again.
                    Coordinates.Clear();
                    Distance = 0;
                    SpeedInKmPrHourText = "0,00";
                    AveragePaceText = "0,00";
                    AverageSpeedText = "0,00";
                });
            }
        }

        public ICommand NavigateToPostTracking
        {
            get {
                return new MvxCommand(() => ShowViewModel<PostTrackingViewModel>());
            }
        }

        void SaveActivityToLocalStore()
        {
            // Reading CurrentRouteInfo here opens a segment if none exists. The segment and its
            // coordinates go to ZipUtils before every activity in the store is written out.
            ZipUtils.CompressCoordinates(CurrentRouteInfo, Coordinates);
            ActivityStore.SaveToLocalStore(ActivityStore.Activities);
        }
    }

}
