/*
 * Formats a ski's serial id as "Serial Id: …"; the binding overload calls ToString on the bound
 * value, so 1042 gives "Serial Id: 1042".
 */
using System;
using System.Globalization;
using SolteVan.Common.Models.DTO;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Platform;

namespace Draberen.XC.Core.Converters
{
    public class SkiSubTitle2Converter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value.ToString());
        }

        public static string Convert(string serialId)
        {
            return string.Format("Serial Id: {0}", serialId);
        }
    }
}
