/*
 * Maps a bool to blue 0099CC when true and dark red 990000 when false, always fully opaque.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters
{
    public class ErrorNormalColorValueConverter : MvxColorValueConverter<Boolean>
    {
        protected override MvxColor Convert(Boolean value, object parameter, CultureInfo culture)
        {
            string hexValue = (value)
                              ? "0099CC"
                              : "990000";

            // 990000 splits into red 153, green 0, blue 0 after the shifts and masks.
            int sharedGrey = Int32.Parse(hexValue, NumberStyles.HexNumber);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
