/*
 * Builds a one-line ski subtitle from an optional name, a positive length in centimetres and the
 * whole-number part of the flex value. The object overload casts the bound value to
 * SkiPairModelDTO and calls the static one.
 */
using System;
using System.Globalization;
using SolteVan.Common.Models.DTO;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Platform;

namespace Draberen.XC.Core.Converters
{
    public class SkiSubTitle1Converter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert((SkiPairModelDTO)value);
        }

        public static string Convert(SkiPairModelDTO ski)
        {
            string details = string.Empty;
            if (!string.IsNullOrEmpty(ski.SkiName)) {
                details = ski.SkiName + " - ";
            }

            if (ski.SkiLength > 0) {
                details = details + string.Format("{0}cm", ski.SkiLength);
            }

            if (!string.IsNullOrEmpty(ski.Flex)) {
                try {
                    char[] splitCharacters = { '.', ',' };
                    // Splitting on '.' or ',' keeps only the part before any decimal mark: name
                    // "Race", length 190 and flex "45,5" give "Race - 190cm (flex 45)".
                    string[] flex = ski.Flex.Split(splitCharacters);
                    details = details + string.Format(" (flex {0})", flex[0]);
                } catch { }
            }

            return details;
        }
    }
}
