/*
 * Formats a bound TimeSpan as zero-padded hours, minutes and seconds, for example 1h 5m 3s becomes
 * "01:05:03".
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class DraberenTimeSpanConverter : MvxValueConverter<TimeSpan, string>
    {
        protected override string Convert(TimeSpan value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Colons must be escaped in a custom TimeSpan format, and hh is only the hours
            // component, so 26 hours renders as "02:00:00".
            return value.ToString("hh\\:mm\\:ss");
        }
    }
}
