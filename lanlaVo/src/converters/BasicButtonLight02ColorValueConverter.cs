/*
 * Maps a bool to a colour: true gives pale yellow FFFFCC, false gives grey CCCCCC, and both are
 * fully opaque.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters
{
    public class BasicButtonLight02ColorValueConverter : MvxColorValueConverter<Boolean>
    {
        protected override MvxColor Convert(Boolean value, object parameter, CultureInfo culture)
        {
            string hexValue = (value)
                              ? "FFFFCC"
                              : "CCCCCC";

            // Shifting by 16 and 8 and masking with 255 extracts the bytes, so FFFFCC gives 255,
            // 255, 204.
            int sharedGrey = Int32.Parse(hexValue, NumberStyles.HexNumber);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
