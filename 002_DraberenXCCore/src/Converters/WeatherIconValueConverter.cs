/*
 * Maps a weather symbol name to an icon asset path, upper-casing the name, so "cloud" gives
 * "weatherIcons/CLOUD.png".
 */
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class WeatherIconValueConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string weatherTypeSymbolName, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (!string.IsNullOrEmpty (weatherTypeSymbolName)) {
                return string.Format ("weatherIcons/{0}.png", weatherTypeSymbolName.ToUpper ());
            }

            // A null or empty symbol name falls back to the sun icon.
            return "weatherIcons/SUN.png";
        }
    }
}
