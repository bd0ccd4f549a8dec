/*
 * Colours by whether a date is present: a null DateTimeOffset gives light grey DDDDDD, and any
 * value gives dark blue 284f72.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters.promotion
{
    public class EmptyDarkBlueColorValueConverter : MvxColorValueConverter<DateTimeOffset?>
    {
        protected override MvxColor Convert(DateTimeOffset? value, object parameter, CultureInfo culture)
        {
            string hexValue = (!value.HasValue)
                              ? "DDDDDD"
                              : "284f72";

            // 284f72 splits into red 40, green 79, blue 114.
            int sharedGrey = Int32.Parse(hexValue, NumberStyles.HexNumber);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
