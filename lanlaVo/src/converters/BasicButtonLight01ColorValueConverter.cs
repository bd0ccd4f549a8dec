/*
 * Maps a bool to a colour: true gives white FFFFFF, false gives grey CCCCCC, and both are fully
 * opaque.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters
{
    public class BasicButtonLight01ColorValueConverter : MvxColorValueConverter<Boolean>
    {
        protected override MvxColor Convert(Boolean value, object parameter, CultureInfo culture)
        {
            string hexValue = (value)
                              ? "FFFFFF"
                              : "CCCCCC";

            // Each pair of hex digits becomes one channel, so CCCCCC gives 204 for red, green and
            // blue.
            int sharedGrey = Int32.Parse(hexValue, NumberStyles.HexNumber);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
