/*
 * Shows the activity's recorded routes on a Google map in a portrait screen. OnCreate sets the
 * layout and binds the close icon. OnResume asks the map fragment for its map, OnMapReady
 * configures it and registers this activity as camera listener, and the first camera change draws
 * the routes from ViewModel.Activity.RouteInfoList once. RedrawMap draws each route as a coloured
 * polyline with start and stop markers, then fits the camera to all the points.
 */
using Action = System.Action;
using Android.App;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Binding.BindingContext;
using draberen.xc.app.droid.Helpers;
using draberen.xc.app.droid.Extensions;
using Android.Widget;
using SolteVan.Common.Models.DTO;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V4.App;
using Draberen.XC.Core.Helpers;

namespace draberen.xc.app.droid.views
{
    [Activity(Label = "Map", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MapView : BaseFragmentActivity<MapViewModel>, GoogleMap.IOnCameraChangeListener, IOnMapReadyCallback
    {
        /// <summary>
        /// Null until OnMapReady runs. RedrawMap uses it without a check and is reached only
        /// through OnCameraChange, which is registered after the map is set.
        /// </summary>
        private GoogleMap _map;

        /// <summary>
        /// Colours are picked by route position; the index arithmetic is shown in RedrawMap.
        /// </summary>
        private readonly System.Drawing.Color[] _colors = new[] {
                                        System.Drawing.Color.SteelBlue, 
                                        System.Drawing.Color.GreenYellow,
                                        System.Drawing.Color.DarkRed, 
                                        System.Drawing.Color.Gold,
                                        System.Drawing.Color.CornflowerBlue,
                                        System.Drawing.Color.Magenta,
                                        System.Drawing.Color.Cyan,
                                        System.Drawing.Color.DodgerBlue,
                                        System.Drawing.Color.Purple,
                                        System.Drawing.Color.Black
                                    };

        /// <summary>
        /// Left empty, since the layout and bindings are set in OnCreate.
        /// </summary>
        protected override void OnViewModelSet()
        {
        }

        public void OnCameraChange(CameraPosition position)
        {
            // Removing the listener first makes the draw happen only once: the AnimateCamera call
            // in RedrawMap moves the camera again and would otherwise draw the routes a second
            // time over themselves.
            _map.SetOnCameraChangeListener(null);
            RedrawMap(this.ViewModel.Activity.RouteInfoList);
        }

		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);

			this.SetContentView(Resource.Layout.MapView);

			// setup bindings
			var closeIcon = FindViewById<ImageView>(Resource.Id.close_dialog);

			var set = this.CreateBindingSet<MapView, MapViewModel>();
			set.Bind(closeIcon).For("Click").To(vm => vm.Close);
			set.Apply();
		}

        protected override void OnResume()
        {
            base.OnResume();

            SetupMapIfNeeded();
        }

        /// <summary>
        /// The map is requested only while none is held, so a later resume does not ask again. A
        /// fragment that is not a SupportMapFragment is ignored.
        /// </summary>
        private void SetupMapIfNeeded()
        {
            if (_map == null)
            {
                var mapFrag = SupportFragmentManager.FindFragmentById(Resource.Id.map);
                (mapFrag as SupportMapFragment)?.GetMapAsync(this);
            }
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            _map = googleMap;

            if (_map != null)
            {
                // Drawing waits for the first camera change rather than happening in this
                // callback.
                _map.SetOnCameraChangeListener(this);

                // Only the zoom buttons stay on; the location layer, compass, my-location button
                // and map toolbar are switched off.
                _map.MyLocationEnabled = false;
                _map.UiSettings.ZoomControlsEnabled = true;
                _map.UiSettings.CompassEnabled = false;
                _map.UiSettings.MyLocationButtonEnabled = false;
                _map.UiSettings.MapToolbarEnabled = false;
            }
        }

        /// <summary>
        /// With no routes, or none of more than two points, the map fragment is made invisible;
        /// otherwise it is shown and the camera animates to the combined extent with 100 px padding.
        /// </summary>
        public void RedrawMap(ICollection<RouteInfoModelDTO> routes)
        {
            var mapFrag = SupportFragmentManager.FindFragmentById(Resource.Id.map);

            if (routes != null && routes.Count > 0)
            {
                // counter counts every route, drawn or not, so marker numbers and colours follow a
                // route's position in the collection.
                int counter = 0;
                var boundsBuilder = LatLngBounds.InvokeBuilder();
                // The extremes start inverted so the first point sets all four. If no point is
                // seen, minLat stays above maxLat.
                double minLat = double.MaxValue, maxLat = double.MinValue, minLong = double.MaxValue, maxLong = double.MinValue;
                var startMarker = BitmapDescriptorFactory.FromResource(Resource.Drawable.point_start_gray_2);
                var stopMarker = BitmapDescriptorFactory.FromResource(Resource.Drawable.point_stop);

                foreach (RouteInfoModelDTO route in routes)
                {
                    counter++;
                    var points = route.ExtractCoordinates();
                    if (points.Count > 2)
                    {
                        var startPoint = new LatLng(points[0].Latitude, points[0].Longitude);
                        // With one route the title is "Start " with no number; with several, the
                        // third route gets "Start 3".
                        var markerStart = new MarkerOptions().SetPosition(startPoint).SetIcon(startMarker).SetTitle(string.Format("Start {0}", routes.Count > 1 ? counter.ToString() : string.Empty));

                        var polyLineOptions = new PolylineOptions();
                        polyLineOptions.InvokeWidth(6);
                        // counter is already 1 for the first route, so that route gets _colors[1]
                        // (GreenYellow). The tenth route gets _colors[0], and the eleventh wraps
                        // back to GreenYellow.
                        polyLineOptions.InvokeColor(_colors[(counter % _colors.Length)].ToArgb());

                        foreach (var p in points)
                        {
                            minLat = minLat > p.Latitude ? p.Latitude : minLat;
                            minLong = minLong > p.Longitude ? p.Longitude : minLong;
                            maxLat = maxLat < p.Latitude ? p.Latitude : maxLat;
                            maxLong = maxLong < p.Longitude ? p.Longitude : maxLong;

                            polyLineOptions.Add(new LatLng(p.Latitude, p.Longitude));
                        }
                        _map.AddPolyline(polyLineOptions);

                        var stopPoint = new LatLng(points.Last().Latitude, points.Last().Longitude);
                        var markerStop = new MarkerOptions().SetPosition(stopPoint).SetIcon(stopMarker).SetTitle(string.Format("Stop {0}", routes.Count > 1 ? counter.ToString() : string.Empty));

                        _map.AddMarker(markerStart);
                        _map.AddMarker(markerStop);
                    }
                }

                // With no route drawn the map is hidden, as with no routes.
                if (minLat > maxLat)
                {
                    mapFrag.View.Visibility = Android.Views.ViewStates.Invisible;
                    return;
                }

                // These are the four corners of the min/max box. For example, points (10,20),
                // (11,21) and (10.5,20.5) give corners from (10,20) to (11,21).
                boundsBuilder.Include(new LatLng(minLat, minLong));
                boundsBuilder.Include(new LatLng(minLat, maxLong));
                boundsBuilder.Include(new LatLng(maxLat, maxLong));
                boundsBuilder.Include(new LatLng(maxLat, minLong));

                var bounds = boundsBuilder.Build();
                var cameraUpdate = CameraUpdateFactory.NewLatLngBounds(bounds, 100);

                // Visibility is set back to Visible because an earlier call may have hidden the
                // fragment.
                mapFrag.View.Visibility = Android.Views.ViewStates.Visible;
                _map.AnimateCamera(cameraUpdate);
            }
            else
            {
                mapFrag.View.Visibility = Android.Views.ViewStates.Invisible;
            }
        }
    }
}
