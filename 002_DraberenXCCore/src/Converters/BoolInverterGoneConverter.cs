/*
 * Inverse of BoolGoneConverter: a value System.Convert.ToBoolean reads as true hides the view and
 * frees its layout space, while false or null shows it.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class BoolInverterGoneConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (System.Convert.ToBoolean(value))
                return ViewStates.Gone;
            else
                return ViewStates.Visible;
        }
    }
}
