/*
 * Maps a bool to a colour: true gives orange e88b00, false gives grey CCCCCC, and both are fully
 * opaque.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters
{
    public class BasicButtonOrange01ColorValueConverter : MvxColorValueConverter<Boolean>
    {
        protected override MvxColor Convert(Boolean value, object parameter, CultureInfo culture)
        {
            string hexValue = (value)
                              ? "e88b00"
                              : "CCCCCC";

            // NumberStyles.HexNumber accepts lower-case digits, so e88b00 parses to red 232, green
            // 139, blue 0.
            int sharedGrey = Int32.Parse(hexValue, NumberStyles.HexNumber);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
