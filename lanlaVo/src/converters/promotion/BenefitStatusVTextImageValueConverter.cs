/*
 * Turns a benefit status code into a resource reference string made of the res: prefix and a vtext
 * name.
 */
using System;
using lanlaVo.cs.enums.promotion;
using MvvmCross.Platform.Converters;

namespace lanlaVo.cs.converters.promotion
{
    public class BenefitStatusVTextImageValueConverter : MvxValueConverter<Int32>
    {
        protected override object Convert(Int32 value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string prefix = "res:";
            string suffix;
            switch (value)
            {
                case (int)BenefitStatus.Rejected:
                    suffix = "vtext_rejected";
                    break;
                case (int)BenefitStatus.Published:
                    suffix = "vtext_published";
                    break;
                // Pending shares the default branch, so unknown codes yield res:vtext_pending. In
                // the colour converter, by contrast, unknown codes fall to Published.
                case (int)BenefitStatus.Pending:
                default:
                    suffix = "vtext_pending";
                    break;
            }

            return prefix + suffix;
        }
    }
}
