using System;
using MvvmCross.Platform.Converters;

namespace lanlaVo.cs.converters.promotion
{
    /// <summary>
    /// Maps a benefit status to an image resource path carrying the "res:" prefix.
    /// </summary>
    public class BenefitStatusVTextImageValueConverter : MvxValueConverter<Int32>
    {
        protected override object Convert(Int32 value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string prefix = "res:";
            string suffix;
            switch (value)
            {
                case (int)Promotion.BenefitStatus.REJECTED:
                    suffix = "vtext_rejected";
                    break;
                case (int)Promotion.BenefitStatus.PUBLISHED:
                    suffix = "vtext_published";
                    break;
                // Unknown statuses show the pending image because pending shares the default
                // branch.
                case (int)Promotion.BenefitStatus.PENDING:
                default:
                    suffix = "vtext_pending";
                    break;
            }

            // For example, PUBLISHED gives "res:vtext_published".
            return prefix + suffix;
        }
    }
}
