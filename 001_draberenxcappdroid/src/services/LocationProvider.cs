using System;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Draberen.XC.Core.Interfaces;
using SolteVan.Common.Models;

namespace draberen.xc.app.droid.services
{
    /// <summary>
    /// GPS positions from Android's LocationManager. A fix counts as long as fixes keep coming and
    /// the GPS provider is neither disabled nor out of service.
    /// </summary>
    public class LocationProvider : Java.Lang.Object, ILocationProvider, ILocationListener
    {
        /// <summary>
        /// The shortest time between two updates, in milliseconds.
        /// </summary>
        private const long MIN_UPDATE_INTERVAL = 1000;

        private readonly LocationManager _locationManager;
        private bool _isGpsFixed;
        private bool _isGpsEnabled;

        public LocationProvider(Context context)
        {
            _locationManager = (LocationManager)context.GetSystemService(Context.LocationService);
            _isGpsEnabled = _locationManager.IsProviderEnabled(LocationManager.GpsProvider);
        }

        /// <summary>
        /// In metres; used as the distance the device must move between two updates. A new value
        /// applies from the next start.
        /// </summary>
        public double DesiredAccuracy { get; set; }

        public Coordinate LastCoordinate { get; private set; }

        public event EventHandler<Coordinate> LocationChanged;

        public bool IsUpdatingLocation { get; private set; }

        public event EventHandler<bool> GpsFixedStatusChanged;

        public bool IsGpsFixed
        {
            get { return _isGpsFixed; }
            private set
            {
                // Only a change is reported.
                if (_isGpsFixed != value)
                {
                    _isGpsFixed = value;
                    GpsFixedStatusChanged?.Invoke(this, value);
                }
            }
        }

        public event EventHandler<bool> GpsEnabledStatusChanged;

        public bool IsGpsEnabled
        {
            get { return _isGpsEnabled; }
            private set
            {
                if (_isGpsEnabled != value)
                {
                    _isGpsEnabled = value;
                    GpsEnabledStatusChanged?.Invoke(this, value);
                }
            }
        }

        /// <summary>
        /// Returns false when the updates could not be requested (no permission), so the caller
        /// tries again later.
        /// </summary>
        public bool StartUpdatingLocation()
        {
            if (!IsUpdatingLocation)
            {
                try
                {
                    _locationManager.RequestLocationUpdates(LocationManager.GpsProvider, MIN_UPDATE_INTERVAL, (float)DesiredAccuracy, this);
                    IsUpdatingLocation = true;
                }
                catch (Java.Lang.Exception)
                {
                }
            }
            return IsUpdatingLocation;
        }

        public void StopUpdatingLocation()
        {
            _locationManager.RemoveUpdates(this);
            IsUpdatingLocation = false;
            // Without updates there is no current fix.
            IsGpsFixed = false;
        }

        public void OnLocationChanged(Location location)
        {
            // Android gives the time in milliseconds since 1970 (UTC) and the speed in m/s.
            LastCoordinate = new Coordinate
            {
                Latitude = location.Latitude,
                Longitude = location.Longitude,
                Altitude = location.Altitude,
                Speed = location.Speed,
                TimeStamp = DateTimeOffset.FromUnixTimeMilliseconds(location.Time).LocalDateTime
            };
            IsGpsEnabled = true;
            IsGpsFixed = true;
            LocationChanged?.Invoke(this, LastCoordinate);
        }

        public void OnProviderDisabled(string provider)
        {
            IsGpsFixed = false;
            IsGpsEnabled = false;
        }

        public void OnProviderEnabled(string provider)
        {
            IsGpsEnabled = true;
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
            IsGpsFixed = status == Availability.Available && _isGpsFixed;
        }
    }
}
