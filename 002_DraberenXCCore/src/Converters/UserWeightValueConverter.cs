/*
 * Formats a bound boxed int as "Weight N" without a unit, so 72 becomes "Weight 72"; a null or
 * non-int value throws at the unboxing cast.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class UserWeightValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var weight = (int)value;
            return string.Format("Weight {0}", weight);
        }
    }
}
