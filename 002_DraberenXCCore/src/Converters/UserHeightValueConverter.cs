/*
 * Formats a bound boxed int as "Height N" without a unit, so 180 becomes "Height 180"; a null or
 * non-int value throws at the unboxing cast.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class UserHeightValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var height = (int)value;
            return string.Format("Height {0}", height);
        }
    }
}
