// Stand-in for Mono.Android's Android.Nfc and Android.Locations: the phone's NFC reader and GPS. The
// host program is the hardware: it presents tags (NfcAdapter.DiscoverTag) and gives fixes
// (LocationManager.SetLocation, SetGpsEnabled); they reach the app as on a phone.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Nfc
{
    public sealed class NfcAdapter : Java.Lang.Object
    {
        public const string ActionNdefDiscovered = "android.nfc.action.NDEF_DISCOVERED";
        public const string ActionTagDiscovered = "android.nfc.action.TAG_DISCOVERED";
        public const string ActionAdapterStateChanged = "android.nfc.action.ADAPTER_STATE_CHANGED";
        public const string ExtraTag = "android.nfc.extra.TAG";
        public const string ExtraId = "android.nfc.extra.ID";
        public const string ExtraAdapterState = "android.nfc.extra.ADAPTER_STATE";

        private static readonly NfcAdapter Default = new NfcAdapter();
        private Activity _dispatchActivity;
        private PendingIntent _dispatchIntent;
        private IntentFilter[] _dispatchFilters;

        private NfcAdapter()
        {
            IsEnabled = true;
        }

        public bool IsEnabled { get; private set; }

        public static NfcAdapter GetDefaultAdapter(Context context)
        {
            return Default;
        }

        /// <summary>While the activity is in front, tags go to it through the pending intent.</summary>
        public void EnableForegroundDispatch(Activity activity, PendingIntent intent, IntentFilter[] filters, string[][] techLists)
        {
            _dispatchActivity = activity;
            _dispatchIntent = intent;
            _dispatchFilters = filters;
        }

        public void DisableForegroundDispatch(Activity activity)
        {
            if (_dispatchActivity == activity)
                _dispatchActivity = null;
        }

        /// <summary>
        /// A tag with this id is held to the phone: it goes to the activity in front that enabled foreground
        /// dispatch, else to an activity whose intent filter takes discovered tags. False if no one takes it.
        /// </summary>
        public static bool DiscoverTag(byte[] id)
        {
            var adapter = Default;
            if (!adapter.IsEnabled)
                return false;
            Intent intent;
            if (adapter._dispatchActivity != null && adapter._dispatchActivity == ActivityThread.CurrentActivity
                && (adapter._dispatchFilters == null || adapter._dispatchFilters.Any(f => f.HasAction(ActionTagDiscovered))))
            {
                intent = adapter._dispatchIntent.Intent.Copy();
                intent.Action = ActionTagDiscovered;
            }
            else
            {
                intent = new Intent(ActionTagDiscovered);
                if (!ActivityThread.CanResolve(intent))
                    return false;
            }
            intent.PutExtra(ExtraTag, new Tag(id));
            intent.PutExtra(ExtraId, id);
            ActivityThread.StartActivity(intent);
            return true;
        }
    }

    public sealed class Tag : Java.Lang.Object, IParcelable
    {
        private readonly byte[] _id;

        internal Tag(byte[] id)
        {
            _id = id;
        }

        public byte[] GetId()
        {
            return (byte[])_id.Clone();
        }
    }
}

namespace Android.Locations
{
    public enum Availability
    {
        Available = 2
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
    }

    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public long Time { get; set; }

        public double Altitude { get; set; }

        /// <summary>Metres per second.</summary>
        public float Speed { get; set; }

        /// <summary>The distance in metres along the earth's surface (a sphere of radius 6371 km).</summary>
        public float DistanceTo(Location dest)
        {
            const double radius = 6371000;
            var lat1 = Latitude * Math.PI / 180;
            var lat2 = dest.Latitude * Math.PI / 180;
            var dLat = lat2 - lat1;
            var dLon = (dest.Longitude - Longitude) * Math.PI / 180;
            var a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return (float)(radius * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a)));
        }
    }

    /// <summary>The phone's GPS receiver. Fixes reach listeners on the main loop, further apart than their minimum distance.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string PassiveProvider = "passive";

        internal static readonly LocationManager Instance = new LocationManager();

        private readonly Dictionary<ILocationListener, Tuple<string, float, Location>> _listeners = new Dictionary<ILocationListener, Tuple<string, float, Location>>();
        private bool _gpsEnabled = true;

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            if (provider != GpsProvider && provider != PassiveProvider)
                throw new Java.Lang.IllegalArgumentException("provider doesn't exist: " + provider);
            _listeners[listener] = Tuple.Create(provider, minDistance, (Location)null);
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            _listeners.Remove(listener);
        }

        public bool IsProviderEnabled(string provider)
        {
            return provider == GpsProvider ? _gpsEnabled : provider == PassiveProvider;
        }

        /// <summary>The GPS has a fix at this place (speed in metres per second); the time is now.</summary>
        public static void SetLocation(double latitude, double longitude, double? altitude, float? speed)
        {
            var manager = Instance;
            if (!manager._gpsEnabled)
                return;
            var location = new Location(GpsProvider)
            {
                Latitude = latitude,
                Longitude = longitude,
                Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
            };
            if (altitude.HasValue)
                location.Altitude = altitude.Value;
            if (speed.HasValue)
                location.Speed = speed.Value;
            foreach (var entry in manager._listeners.ToList())
            {
                var previous = entry.Value.Item3;
                if (previous != null && previous.DistanceTo(location) < entry.Value.Item2)
                    continue;
                manager._listeners[entry.Key] = Tuple.Create(entry.Value.Item1, entry.Value.Item2, location);
                ActivityThread.Post(() =>
                {
                    if (manager._listeners.ContainsKey(entry.Key))
                        entry.Key.OnLocationChanged(location);
                });
            }
        }

        /// <summary>The user switches the GPS off or on; listeners hear of it.</summary>
        public static void SetGpsEnabled(bool enabled)
        {
            var manager = Instance;
            if (manager._gpsEnabled == enabled)
                return;
            manager._gpsEnabled = enabled;
            foreach (var listener in manager._listeners.Where(l => l.Value.Item1 == GpsProvider).Select(l => l.Key).ToList())
            {
                ActivityThread.Post(() =>
                {
                    if (enabled)
                        listener.OnProviderEnabled(GpsProvider);
                    else
                        listener.OnProviderDisabled(GpsProvider);
                });
            }
        }
    }
}
