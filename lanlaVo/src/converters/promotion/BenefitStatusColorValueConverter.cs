/*
 * Colours a benefit status code: Rejected gives grey AAAAAA, Pending gives orange ff6633, and
 * Published gives green 339933.
 */
using System;
using lanlaVo.cs.enums.promotion;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters.promotion
{
    public class BenefitStatusColorValueConverter : MvxColorValueConverter<Int32>
    {
        protected override MvxColor Convert(Int32 value, object parameter, CultureInfo culture)
        {
            string hexValue;
            switch (value)
            {
                case (int)BenefitStatus.Rejected:
                    hexValue = "AAAAAA";
                    break;
                case (int)BenefitStatus.Pending:
                    hexValue = "ff6633";
                    break;
                // Published shares the default branch, so any integer that matches no
                // BenefitStatus member also renders green.
                case (int)BenefitStatus.Published:
                default:
                    hexValue = "339933";
                    break;
            }

            // ff6633 becomes red 255, green 102, blue 51, with alpha fixed at 255.
            int sharedGrey = Int32.Parse(hexValue, NumberStyles.HexNumber);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
