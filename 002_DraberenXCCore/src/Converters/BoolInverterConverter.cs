using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class BoolInverterConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToBoolean treats null as false, so a null value gives true.
            return !System.Convert.ToBoolean(value);
        }
    }
}
