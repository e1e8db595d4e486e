/*
 * ArrayAdapter for weather forecasts that fills a weather list row with the day, date and
 * temperature text of the model at each position. Rows handed back by the list are reused instead
 * of inflated again.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace draberen.xc.app.droid.views.adapters
{
    public class WeatherAdapter : ArrayAdapter<Draberen.XC.Core.Models.WeatherModel>
    {
        Context _context;
        List<Draberen.XC.Core.Models.WeatherModel> _items;

        public WeatherAdapter(Context context, int layoutId, int textViewId, List<Draberen.XC.Core.Models.WeatherModel> objects)
            : base(context, layoutId, textViewId, objects)
        {
            _context = context;
            // GetView reads items from this list by position, so each position it is asked for
            // must be below the list's count.
            _items = objects;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var currentView = convertView;

            // Inflation happens only when the list offers no view to reuse; all three text fields
            // are overwritten below, so a reused row shows no values from its earlier item.
            if (currentView == null)
            {
                LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
                currentView = inflater.Inflate(Resource.Layout.waxhelper_weather_list_row, null);
            }

            var dayText = currentView.FindViewById<TextView>(Resource.Id.dayText);
            dayText.Text = _items[position].DayText;

            var dateText = currentView.FindViewById<TextView>(Resource.Id.dateText);
            dateText.Text = _items[position].DateText;

            var temperatureText = currentView.FindViewById<TextView>(Resource.Id.temperatureText);
            temperatureText.Text = _items[position].TemperatureText;

            return currentView;
        }
    }
}
