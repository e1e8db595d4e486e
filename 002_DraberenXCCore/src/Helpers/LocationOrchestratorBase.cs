/*
 * Runs one location provider for three uses: a warm-up before a session, tracking that feeds
 * smoothed coordinates to a TrackingViewModel, and weather store updates. Public start and stop
 * methods set flags and then call StartOrStopNavigationServices. That method keeps the provider
 * running while tracking, warm-up or a weather wait is set, and otherwise stops it unless
 * pre-tracking watching holds it on. Every location event goes through HandleLocationChanged,
 * which ends warm-up when due, lets the subclass restart services, updates the weather store and
 * smooths coordinates that are not stale.
 */
using System;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Interfaces.Models;
using Draberen.XC.Core.ViewModels;
using SolteVan.Common.Models;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Draberen.XC.Core.Helpers
{
    public abstract class LocationOrchestratorBase
    {
        private const int DEFAULT_WEATHER_ACCURACY = 250;
        private const double DEFAULT_DISTANCE_FILTER = 5.0;
        private const int DEFAULT_INTERVAL_FILTER = 3;
        private const int DEFAULT_WARMUP_NUMBER_OF_COORDINATES = 50;
        private const int DEFAULT_WARMUP_SECONDS_DELAY = 30;

        /// <summary>
        /// Expression-bodied, so the provider is resolved from the MvvmCross container on every
        /// access.
        /// </summary>
        public ILocationProvider Manager => Mvx.Resolve<ILocationProvider>();
        /// <summary>
        /// MinValue marks that no warm-up is running; the warm-up time limit is measured from this
        /// stamp.
        /// </summary>
        private DateTime _warmUpStartedTimestamp = DateTime.MinValue;

        protected LocationOrchestratorBase()
        {
            IsWaitingForWeatherStoreUpdate = false;
            IsTracking = false;
            IsLocationServicesStarted = false;
            IsPreTrackingWatching = false;

            Manager.LocationChanged += HandleLocationChanged;
            Manager.GpsFixedStatusChanged += HandleGpsFixedStatusChanged;
        }

        private void HandleGpsFixedStatusChanged(object sender, bool e)
        {
            if (PrepareSkiViewModel != null) {
                PrepareSkiViewModel.HasGpsFix = e;
            }
        }


        public bool IsWaitingForWeatherStoreUpdate { get; private set; }
        public bool IsWeatherStoreAcceptingStaleCoord { get; private set; }

        private int WarmUpCoordinatesLeft { get; set; }
        private bool _isWarmingUp;
        public bool IsWarmingUp
        {
            get
            {
                return _isWarmingUp;
            }
            private set
            {
                // Turning warm-up off clears the remaining count and the start stamp. Turning it
                // on only stamps the start time, so WarmUpCoordinatesLeft must be set first, as
                // StartWarmup does.
                if (!value) {
                    WarmUpCoordinatesLeft = 0;
                    _warmUpStartedTimestamp = DateTime.MinValue;
                } else {
                    _warmUpStartedTimestamp = DateTime.Now;
                }

                _isWarmingUp = value;
            }
        }

        public bool IsStarting { get; set; }

        private bool _isTracking;

        public bool IsTracking
        {
            get
            {
                return _isTracking;
            }

            private set
            {
                _isTracking = value;
                if (_isTracking) {
                    IsStarting = false;
                }
            }
        }

        public bool IsTrackingPaused { get; private set; }

        private bool _isPreTrackingWatching;
        public bool IsPreTrackingWatching
        {
            get { return _isPreTrackingWatching; }
            set
            {
                _isPreTrackingWatching = value;
                // Clearing the flag while neither starting nor tracking re-evaluates the services,
                // which may stop the provider.
                if (!_isPreTrackingWatching && !IsStarting && !IsTracking) {
                    StartOrStopNavigationServices();
                }
            }
        }

        public PrepareSkiViewModel PrepareSkiViewModel { get; set; }

        private TrackingViewModel TrackingViewModel { get; set; }

        private bool IsLocationServicesStarted { get; set; }

        private CoordinateSmoothingUtility _smootingUtility;
        private CoordinateSmoothingUtility SmoothingUtility {
            get {
                if (_smootingUtility == null) {
                    _smootingUtility = new CoordinateSmoothingUtility();
                }
                return _smootingUtility;
            }

            set {
                _smootingUtility = value;
            }
        }

        protected DateTime ManagerStartTimeStamp { get; set; }

        private Coordinate _prevCoord;

        public void UpdateWeatherStoreLocation()
        {
            IsWaitingForWeatherStoreUpdate = true;
            IsWeatherStoreAcceptingStaleCoord = true;
            StartOrStopNavigationServices();
        }

        public void StartWarmup(PrepareSkiViewModel prepareSkiViewModel, int warmUpMaxCoordinateCount = DEFAULT_WARMUP_NUMBER_OF_COORDINATES, int desiredAccuracy = (int)DEFAULT_DISTANCE_FILTER)
        {
            PrepareSkiViewModel = prepareSkiViewModel;
            if (prepareSkiViewModel != null) {
                prepareSkiViewModel.HasGpsFix = Manager.IsGpsFixed;
            }

            // The view model and its GPS flag are updated before this check. A second call during
            // warm-up or tracking therefore still rebinds the screen without restarting warm-up.
            if (IsTracking || IsWarmingUp) {
                return;
            }

            WarmUpCoordinatesLeft = warmUpMaxCoordinateCount;
            Manager.DesiredAccuracy = desiredAccuracy;
            IsWarmingUp = true;
            StartOrStopNavigationServices();
        }

        public void StartTracking(TrackingViewModel trackingViewModel, int desiredAccuracy = (int)DEFAULT_DISTANCE_FILTER)
        {
            if (IsTracking) {
                return;
            }

            TrackingViewModel = trackingViewModel;
            Manager.DesiredAccuracy = desiredAccuracy;
            IsTracking = true;
            // Clearing warm-up here also zeroes the remaining warm-up count.
            IsWarmingUp = false;
            IsTrackingPaused = false;
            StartOrStopNavigationServices();
        }

        public void PauseOrResumeTracking()
        {
            IsTrackingPaused = !IsTrackingPaused;
        }

        public void StopTracking()
        {
            if (!IsTracking) {
                return;
            }

            IsTracking = false;
            IsWarmingUp = false;
            IsWaitingForWeatherStoreUpdate = false;

            // With tracking, warm-up and the weather wait all cleared, the call below stops the
            // provider unless pre-tracking watching is set.
            Manager.DesiredAccuracy = DEFAULT_WEATHER_ACCURACY;
            StartOrStopNavigationServices();
        }

        private void StartOrStopNavigationServices()
        {
            if (IsTracking || IsWaitingForWeatherStoreUpdate || IsWarmingUp) {
                StartLocationServiceIfStopped();
                return;
            }

            if (!IsTracking && !IsPreTrackingWatching && !IsWarmingUp) {
                StopLocationServiceIfStarted();
            }
        }

        private void StartLocationServiceIfStopped()
        {
            if (!IsLocationServicesStarted) {
                // The flag takes StartUpdatingLocation's result, so a failed start leaves it false
                // and the next call tries again. The start timestamp is written on every attempt.
                IsLocationServicesStarted = Manager.StartUpdatingLocation();
                ManagerStartTimeStamp = DateTime.Now;
            }
        }

        private void StopLocationServiceIfStarted()
        {
            if (IsLocationServicesStarted) {
                IsLocationServicesStarted = false;
                Manager.StopUpdatingLocation();
            }
        }

        private void UpdateWarmupStatus()
        {
            if (IsPreTrackingWatching || IsTracking) {
                return;
            }

            if (WarmUpCoordinatesLeft <= 0) {
                IsWarmingUp = false;
                StartOrStopNavigationServices();
            }

            WarmUpCoordinatesLeft--;

            // Warm-up ends after DEFAULT_WARMUP_SECONDS_DELAY seconds even if coordinates remain:
            // with 50 allowed and one update per second, it stops after about 30. When no warm-up
            // is running the stamp is MinValue, so this check passes and services are re-evaluated
            // on each update.
            if (DateTime.Now.Subtract(_warmUpStartedTimestamp).TotalSeconds >= DEFAULT_WARMUP_SECONDS_DELAY) {
                IsWarmingUp = false;
                StartOrStopNavigationServices();
            }
        }

        protected async void HandleLocationChanged(object sender, Coordinate coord)
        {
            UpdateWarmupStatus();
            RestartLocationServicesIfNeccessary();

            // The first coordinate after construction has no predecessor, so its gap counts as
            // endless and only its age decides staleness.
            double timeSinceLastCoordInSecond = Double.MaxValue;
            if (_prevCoord != null) {
                timeSinceLastCoordInSecond = (coord.TimeStamp - _prevCoord.TimeStamp).TotalSeconds;
            }

            _prevCoord = coord;

            // Checks that the position is newly generated and not a cached position
            var isCoordinateStale = timeSinceLastCoordInSecond > 10.0 && coord.SecondsSinceCreation > 10.0;

            // A coordinate is stale only when both the gap since the previous one and its own age
            // exceed 10 seconds. A first coordinate created 15 s ago is stale; one created 2 s ago
            // is not. A pending weather update takes even a stale coordinate.
            if (IsWaitingForWeatherStoreUpdate || (!isCoordinateStale && IsWeatherStoreAcceptingStaleCoord)) {
                await Mvx
                    .Resolve<IWeatherDataStore>()
                    .SetLocationAndUpdateAsync(coord.Latitude, coord.Longitude, coord.Altitude);

                IsWeatherStoreAcceptingStaleCoord = false; // better safe than sorry...

                // A stale coordinate still updates the weather store but keeps the wait open, so
                // the provider stays on until a fresh one arrives.
                if (!isCoordinateStale) {
                    IsWaitingForWeatherStoreUpdate = false;
                    StartOrStopNavigationServices();
                }
            }

            // Prevent adding cached coordinates to training ski trail.
            if (isCoordinateStale) return;

            if (IsTracking || IsWarmingUp) {
                // With the default pocket size, the smoother passes its first two coordinates
                // straight through and then returns one coordinate per three, and null in between.
                // It is fed during warm-up too, so its history can already be full when tracking
                // begins.
                var smoothedCoordinate = SmoothingUtility.AddNewCoordinateAndReceiveSmoothCoordinate(coord);

                if (smoothedCoordinate != null) {
                    if (IsTracking) {
                        // While paused, coordinates still pass through the smoother but are not
                        // stored.
                        if (!IsTrackingPaused) {
                            if (TrackingViewModel != null) {
                                // The smoothed fix, the pocket's median, is the one stored.
                                TrackingViewModel.DoAddCoordinate(smoothedCoordinate);
                            } else {
                                Mvx.Trace(MvxTraceLevel.Warning, "TrackingViewModel is null.");
                                // Stopping also sets the provider back to weather accuracy and may
                                // stop it.
                                StopTracking();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called on every location event before the coordinate is processed; subclasses decide
        /// whether the platform service needs restarting.
        /// </summary>
        protected abstract void RestartLocationServicesIfNeccessary();
    }
}
