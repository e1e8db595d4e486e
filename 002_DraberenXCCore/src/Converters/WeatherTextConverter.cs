/*
 * Shows an int temperature as text such as "-5°C" and parses text like that back to an int.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class WeatherTextConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int valueInt = (int)value;

            // Invariant culture keeps the digits and minus sign the same on every device culture.
            return string.Format("{0}°C", valueInt.ToString("0", CultureInfo.InvariantCulture));
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Every "°" and "C" is removed and the result is trimmed, so " 12 °C" becomes "12".
            string valueStr = ((string)value).Replace("°", "").Replace("C", "").Trim();

            int number = 0;
            // TryParse leaves number at 0 when the remaining text is not an integer, so unparsable
            // input binds back as 0.
            int.TryParse(valueStr, out number);

            return number;
        }
    }
}
