/*
 * Converts an int temperature to a float for the view, and rounds the float back to an int.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class WeatherDegreesConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (float)(int)value;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The float widens to double, and Math.Round rounds halves to even by default, so 2.5
            // gives 2 and 3.5 gives 4.
            return (int)Math.Round((float)value);
        }
    }
}
