/*
 * Formats any bound value as "Height {value}cm" through its ToString, for example 180 gives
 * "Height 180cm"; converting back throws NotImplementedException.
 */
using System;
using System.Globalization;

using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class HeightTextConverter : IMvxValueConverter
    {
        object IMvxValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value makes ToString throw, and nothing here catches it.
            return string.Format("Height {0}cm", value.ToString());
        }
    }
}
