/*
 * Joins a bound UserModelDTO's first and last names with a space, giving an empty string while no
 * user is bound.
 */
using System;
using System.Globalization;
using SolteVan.Common.Models.DTO;
using MvvmCross.Platform.Converters;

namespace Draberen.XC.Core.Converters
{
    public class UserFullNameValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This cast lets null through to the check below, but any other type throws
            // InvalidCastException.
            UserModelDTO user = (UserModelDTO)value;

            if (user == null)
                return string.Empty;

            return string.Format("{0} {1}", user.FirstName, user.LastName);
        }
    }
}
