/*
 * Produces "Age N" from a bound DateTime through ConverterUtils.CalculateAge, without a fallback:
 * a null or non-DateTime value throws at the cast.
 */
using System;
using System.Globalization;
using Draberen.XC.Core.Helpers;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class UserAgeValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var date = (DateTime)value;
            var age = ConverterUtils.CalculateAge(date);
            return string.Format("Age {0}", age);
        }
    }
}
