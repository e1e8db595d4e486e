// Stand-in for Google Play services maps (Android.Gms.Maps, Android.Gms.Maps.Model): a map fragment whose
// map keeps the polylines, markers and camera the app gives it, for the host to show. As on a phone, a
// camera-change listener hears of the camera once it is set and after every camera update.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public sealed class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }
        public bool CompassEnabled { get; set; }
        public bool MyLocationButtonEnabled { get; set; }
        public bool MapToolbarEnabled { get; set; }
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        private readonly List<Polyline> _polylines = new List<Polyline>();
        private readonly List<Marker> _markers = new List<Marker>();
        private IOnCameraChangeListener _cameraChangeListener;

        internal GoogleMap()
        {
            UiSettings = new UiSettings();
            CameraPosition = new CameraPosition(new LatLng(0, 0), 2, 0, 0);
        }

        public interface IOnCameraChangeListener
        {
            void OnCameraChange(CameraPosition position);
        }

        public UiSettings UiSettings { get; private set; }

        public bool MyLocationEnabled { get; set; }

        public CameraPosition CameraPosition { get; private set; }

        /// <summary>The area the last bounds camera update showed, or null.</summary>
        internal LatLngBounds CameraBounds { get; private set; }

        internal IList<Polyline> Polylines
        {
            get { return _polylines; }
        }

        internal IList<Marker> Markers
        {
            get { return _markers; }
        }

        public void SetOnCameraChangeListener(IOnCameraChangeListener listener)
        {
            _cameraChangeListener = listener;
            if (listener != null)
                PostCameraChange();
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            var polyline = new Polyline(options);
            _polylines.Add(polyline);
            return polyline;
        }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options);
            _markers.Add(marker);
            return marker;
        }

        public void MoveCamera(CameraUpdate update)
        {
            CameraBounds = update.Bounds;
            CameraPosition = update.Apply(CameraPosition);
            PostCameraChange();
        }

        public void AnimateCamera(CameraUpdate update)
        {
            // Moves the camera at once and tells the listener as MoveCamera does, whereas the real
            // map animates the camera over a span of time.
            MoveCamera(update);
        }

        private void PostCameraChange()
        {
            var listener = _cameraChangeListener;
            ActivityThread.Post(() =>
            {
                if (_cameraChangeListener == listener && listener != null)
                    listener.OnCameraChange(CameraPosition);
            });
        }

        /// <summary>PostTrackingView has a handler for it, which nothing attaches.</summary>
        public class MapClickEventArgs : EventArgs
        {
        }
    }

    /// <summary>The view a map fragment shows; it holds the map.</summary>
    [Runtime.Register("com/google/android/gms/maps/MapView")]
    public class MapView : Widget.FrameLayout
    {
        public MapView(Context context) : base(context)
        {
            Map = new GoogleMap();
        }

        internal GoogleMap Map { get; private set; }
    }

    [Runtime.Register("com/google/android/gms/maps/SupportMapFragment")]
    public class SupportMapFragment : Support.V4.App.Fragment
    {
        private MapView _mapView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return _mapView = new MapView(inflater.Context);
        }

        /// <summary>The map is handed over on the main loop, once the fragment has its view.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            ActivityThread.Post(() => callback.OnMapReady(_mapView.Map));
        }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal LatLngBounds Bounds;

        internal CameraPosition Apply(CameraPosition current)
        {
            // Only the target moves, to the centre of the bounds. Zoom, tilt and bearing stay as
            // they were, where the real bounds update picks the zoom that makes the bounds fit the
            // map.
            return new CameraPosition(Bounds.Center, current.Zoom, current.Tilt, current.Bearing);
        }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding)
        {
            // The padding is ignored here, unlike the real factory, which keeps that many pixels
            // between the bounds and the map's edges.
            return new CameraUpdate { Bounds = bounds };
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// The values are stored as given; the real LatLng clamps latitude to -90..90 and wraps
        /// longitude into -180..180.
        /// </summary>
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; private set; }

        public double Longitude { get; private set; }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.#####},{1:0.#####})", Latitude, Longitude);
        }
    }

    public sealed class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; private set; }

        public LatLng Northeast { get; private set; }

        public LatLng Center
        {
            // This is a plain average, so bounds from longitude 170 to -170 get a centre at 0
            // rather than at 180 as in the real class.
            get { return new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2); }
        }

        public static Builder InvokeBuilder()
        {
            return new Builder();
        }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly List<LatLng> _points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                _points.Add(point);
                return this;
            }

            public LatLngBounds Build()
            {
                if (_points.Count == 0)
                    throw new Java.Lang.IllegalStateException("no included points");
                return new LatLngBounds(new LatLng(_points.Min(p => p.Latitude), _points.Min(p => p.Longitude)),
                    new LatLng(_points.Max(p => p.Latitude), _points.Max(p => p.Longitude)));
            }
        }
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target;
            Zoom = zoom;
            Tilt = tilt;
            Bearing = bearing;
        }

        public LatLng Target { get; private set; }
        public float Zoom { get; private set; }
        public float Tilt { get; private set; }
        public float Bearing { get; private set; }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal string Name;
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId)
        {
            return new BitmapDescriptor { Name = ResourceTable.NameOf(resourceId) };
        }
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public BitmapDescriptor Icon { get; private set; }

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public MarkerOptions SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
            return this;
        }
    }

    public sealed class PolylineOptions : Java.Lang.Object
    {
        private readonly List<LatLng> _points = new List<LatLng>();

        public IList<LatLng> Points
        {
            get { return _points; }
        }

        public float Width { get; private set; }

        public int Color { get; private set; }

        public PolylineOptions InvokeWidth(float width)
        {
            Width = width;
            return this;
        }

        public PolylineOptions InvokeColor(int color)
        {
            Color = color;
            return this;
        }

        public PolylineOptions Add(LatLng point)
        {
            _points.Add(point);
            return this;
        }
    }

    public sealed class Polyline : Java.Lang.Object
    {
        internal Polyline(PolylineOptions options)
        {
            Points = options.Points.ToList();
            Color = options.Color;
        }

        public IList<LatLng> Points { get; private set; }
        public int Color { get; private set; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        internal Marker(MarkerOptions options)
        {
            // The icon in the options is not kept, and Polyline likewise keeps no width.
            Position = options.Position;
            Title = options.Title;
        }

        public LatLng Position { get; private set; }
        public string Title { get; private set; }
    }
}
