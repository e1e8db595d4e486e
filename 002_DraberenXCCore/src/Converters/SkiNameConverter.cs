/*
 * Normalises a ski name to title case; the binding override casts to string and calls the static
 * Convert, which other code can also call directly.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class SkiNameConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert((string)value);
        }

        public static string Convert(string name)
        {
            // Lowercasing first matters because ToTitleCase leaves all-caps words alone, so "SPEED
            // SKATE" becomes "Speed Skate"; the fixed en-US culture keeps results independent of
            // device culture.
            var info = new CultureInfo("en-US", false).TextInfo;
            return info.ToTitleCase(name.ToLower());
        }
    }
}
