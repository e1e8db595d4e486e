/*
 * Turns a bound DateTime into the label "Age N", where N is whatever ConverterUtils.CalculateAge
 * returns for it; converting text back throws NotImplementedException.
 */
using System;
using System.Globalization;

using MvvmCross.Platform.Converters;

using Draberen.XC.Core.Helpers;

namespace Draberen.XC.Core.Converters
{
    public class AgeTextConverter : IMvxValueConverter
    {
        object IMvxValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var date = (DateTime)value;
                var age = ConverterUtils.CalculateAge(date);
                return string.Format("Age {0}", age);
            }
            catch
            {
                // A null or non-DateTime value fails the unboxing cast, and so does any exception
                // from the age calculation, so the view shows "-" instead.
                return "-";
            }
        }
    }
}
