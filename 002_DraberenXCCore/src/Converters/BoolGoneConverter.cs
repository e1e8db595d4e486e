/*
 * Maps a bound value to Android view visibility: System.Convert.ToBoolean true shows the view,
 * while false or null hides it and frees its layout space.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class BoolGoneConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (System.Convert.ToBoolean(value))
                return ViewStates.Visible;
            else
                return ViewStates.Gone;
        }
    }
}
