/*
 * Builds a ski subtitle like SkiSubTitle1Converter but always leads with an identifier. That is
 * the ski name when set, otherwise the serial id, followed by " - ", the length and the flex.
 */
using System;
using System.Globalization;
using SolteVan.Common.Models.DTO;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Platform;

namespace Draberen.XC.Core.Converters
{
    public class SkiSubTitleConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert((SkiPairModelDTO)value);
        }

        public static string Convert(SkiPairModelDTO ski)
        {
            string details;
            if (!string.IsNullOrEmpty(ski.SkiName)) {
                details = ski.SkiName + " - ";
            } else {
                // With no name, no length and no flex, the result is just the serial id and a
                // trailing " - ", for example "A17 - ".
                details = ski.SerialID + " - ";
            }

            if (ski.SkiLength > 0) {
                details = details + string.Format("{0}cm", ski.SkiLength);
            }

            if (!string.IsNullOrEmpty(ski.Flex)) {
                try {
                    char[] splitCharacters = { '.', ',' };
                    string[] flex = ski.Flex.Split(splitCharacters);
                    details = details + string.Format(" (flex {0})", flex[0]);
                } catch { }
            }

            return details;
        }
    }
}
