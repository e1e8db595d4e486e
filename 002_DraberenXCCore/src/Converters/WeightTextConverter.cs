/*
 * Formats any bound value as "Weight {value}kg" through its ToString, for example 72 gives "Weight
 * 72kg"; converting back throws NotImplementedException.
 */
using System;
using System.Globalization;

using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class WeightTextConverter : IMvxValueConverter
    {
        object IMvxValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value makes ToString throw, and nothing here catches it.
            return string.Format("Weight {0}kg", value.ToString());
        }
    }
}
