/*
 * Adds 50 to a bound int for the view and subtracts 50 on the way back, so -50 maps to 0, 0 maps
 * to 50, and round trips are exact.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class WeatherProgressSkewerConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value + 50;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value - 50;
        }
    }
}
