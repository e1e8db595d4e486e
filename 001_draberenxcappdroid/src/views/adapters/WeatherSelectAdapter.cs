/*
 * MvvmCross list adapter that binds every weather station item into the station select row layout,
 * whatever template id the list asks for.
 */
using Android.Content;
using Android.Graphics;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Android.Views;
using MvvmCross.Plugins.DownloadCache;
using ModernHttpClient;
using Android.Content.Res;
using Android.Util;

namespace draberen.xc.app.droid.views.adapters
{
    public class WeatherSelectAdapter : MvxAdapter
    {
        public WeatherSelectAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            // Passing a fixed layout means the caller's templateId never takes effect.
            return base.GetBindableView(convertView, source, Resource.Layout.waxhelper_weather_select_station_list_row);
        }
    }
}
