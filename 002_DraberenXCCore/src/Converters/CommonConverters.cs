/*
 * Turns bound view-model values into display text, icon paths and Android typefaces for MvvmCross
 * bindings. Each converter overrides Convert and keeps no state of its own. The Converters class
 * holds one ready-made instance of most of them. GrindType and SnowCondition also expose a static
 * Convert, so code outside a binding can use the same string mapping. Converters built on the
 * untyped MvxValueConverter cast the incoming object themselves, so the bound value must already
 * have the expected type.
 */
using System;
using System.Globalization;
using System.Text;
using Android.App;
using Android.Graphics;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Platform;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Models;
using Color = Android.Graphics.Color;

namespace Draberen.XC.Core.Converters
{
    /// <summary>
    /// Each field is created once per Converters instance, so all bindings that read a given field
    /// share one converter object.
    /// </summary>
    public class Converters
    {
        public readonly SnowConditionValueConverter SnowCondition = new SnowConditionValueConverter();
        public readonly GrindTypeValueConverter GrindType = new GrindTypeValueConverter();

        public readonly ShortDateValueConverter ShortDate = new ShortDateValueConverter();
        public readonly ActivityDayValueConverter ActivityDay = new ActivityDayValueConverter();
        public readonly ActivityDateValueConverter ActivityDate = new ActivityDateValueConverter();

        public readonly SkiIconValueConverter SkiIcon = new SkiIconValueConverter();
        public readonly SkiIconFromSkiPairIdValueConverter SkiIconFromSkiPairId = new SkiIconFromSkiPairIdValueConverter();
        public readonly ActivityIconValueConverter ActivityIcon = new ActivityIconValueConverter();

        public readonly SkiFontValueConverter SkiFont = new SkiFontValueConverter();
        public readonly BoolInverterConverter BoolInverter = new BoolInverterConverter();
        public readonly BoolInverterGoneConverter BoolInverterGone = new BoolInverterGoneConverter();
        public readonly BirthDateValueConverter BirthDateConverter = new BirthDateValueConverter();
        public readonly WeatherIconFromWeatherLogsValueConverter WeatherIconFromWeatherLogs = new WeatherIconFromWeatherLogsValueConverter();
        public readonly IsSavedIconValueConverter IsSavedIcon = new IsSavedIconValueConverter();
        public readonly BoolGoneConverter BoolGone = new BoolGoneConverter();
    }


    public class ShortDateValueConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            // Invariant culture keeps the day and month abbreviations in English whatever the
            // device locale. ToUpper then makes the whole day, day number, month and year string
            // upper case.
            return value.ToString("ddd d MMM yyyy", CultureInfo.InvariantCulture).ToUpper();
        }
    }


    public class ActivityDateValueConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike ShortDate, this follows the current culture's short date pattern, so order
            // and separators change with the device locale.
            return value.ToShortDateString();
        }
    }

    public class ActivityDayValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a DateTime; any other type throws InvalidCastException.
            var dateTime = (DateTime) value;
            return dateTime.ToString("ddd", CultureInfo.InvariantCulture).ToUpper();
        }
    }

    public class ActivityDistanceValueConverter : MvxValueConverter<double, string>
    {
        protected override string Convert(double value, Type targetType, object parameter, CultureInfo culture)
        {
            // Input is in metres: 12340 becomes 12.34 and shows as "12.34 km". The parameterless
            // ToString uses the current culture, so the decimal separator can be a comma.
            return string.Format("{0} km", System.Math.Round(value/1000, 2).ToString());
        }
    }

    public class ActivityDurationValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var duration = (TimeSpan) value;
            // The "c" format gives hh:mm:ss, so one hour five minutes thirty seconds reads
            // "Duration 01:05:30". A span of a day or more gains a leading day part such as "1.".
            return string.Format("Duration {0}", duration.ToString("c"));
        }
    }

    public class ActivityIconValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The result is the fixed path /activities/skate.png.
            return string.Format("/activities/{0}",  "skate.png");
        }
    }

    public class BirthDateValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dateTime = (DateTime) value;
            // Dots in a custom format are literal, so the output is day.month.year with a
            // two-digit day and month.
            return dateTime.ToString("dd.MM.yyyy");
        }
    }

    public class GrindTypeValueConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string grindType, Type targetType, object parameter, CultureInfo culture)
        {
            return GrindTypeValueConverter.Convert(grindType);
        }

        public static string Convert(string grindType)
        {
            // Only the exact, case-sensitive strings "FineGrind" and "CoarseGrind" are recognised;
            // null or any other value falls to "None".
            switch (grindType) {
                case "FineGrind":
                    return "Fine";

                case "CoarseGrind":
                    return "Coarse";

                default:
                    return "None";
            }
        }
    }

    public class SkiIconValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var skiPairId = (string) value;
            // The image name under icons comes from ConverterUtils.GetSkiIconImageName, called
            // with the bound ski pair id and true.
            return string.Format("/icons/{0}", ConverterUtils.GetSkiIconImageName(skiPairId, true));
        }
    }

    public class SkiFontValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isActive = (bool)value;
            // True selects the bold Roboto face and false the thin one; each call loads the face
            // from the app's assets.
            if (isActive) {
                return Typeface.CreateFromAsset(Application.Context.Assets, "fonts/Roboto-Bold.ttf");
            }
            return Typeface.CreateFromAsset(Application.Context.Assets, "fonts/Roboto-Thin.ttf");
        }
    }


    public class SnowConditionValueConverter : MvxValueConverter<string, string>
    {
        protected override string Convert(string grindType, Type targetType, object parameter, CultureInfo culture)
        {
            return SnowConditionValueConverter.Convert(grindType);
        }

        public static string Convert(string grindType)
        {
            // Uses the same keys as GrindTypeValueConverter: "FineGrind" reads as cold dry snow
            // and "CoarseGrind" as warm wet snow. Anything else, null included, gives "None".
            switch (grindType) {
                case "FineGrind":
                    return "Cold Dry Snow";

                case "CoarseGrind":
                    return "Warm Wet Snow";

                default:
                    return "None";
            }
        }
    }

    public class IsSavedIconValueConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {           
            string fileName = "ic_menu_save.png";
            if (value < 0) { // The item has not yet been saved to server, show a sync icon
                fileName = "ic_menu_not_saved.png";
            }
            // Zero and positive values keep the save icon; on Android Path.Combine joins with '/',
            // giving "icons/ic_menu_save.png".
            return System.IO.Path.Combine("icons", fileName);
        }
    }

}
