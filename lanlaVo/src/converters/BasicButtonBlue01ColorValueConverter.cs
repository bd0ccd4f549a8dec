/*
 * Maps a bool to a colour: true gives blue 0099CC, false gives grey CCCCCC, and both are fully
 * opaque.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters
{
    public class BasicButtonBlue01ColorValueConverter : MvxColorValueConverter<Boolean>
    {
        protected override MvxColor Convert(Boolean value, object parameter, CultureInfo culture)
        {
            string hexValue = (value)
                              ? "0099CC"
                              : "CCCCCC";

            // The hex digits are split into bytes, so 0x0099CC gives red 0, green 153, blue 204.
            int sharedGrey = Int32.Parse(hexValue, NumberStyles.HexNumber);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
