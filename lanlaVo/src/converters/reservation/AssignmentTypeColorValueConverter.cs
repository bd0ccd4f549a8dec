/*
 * Maps a bool to blue 038AE8 when true and orange e88b00 when false, always fully opaque.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters.reservation
{
    public class AssignmentTypeColorValueConverter : MvxColorValueConverter<Boolean>
    {
        protected override MvxColor Convert(Boolean value, object parameter, CultureInfo culture)
        {
            string hexValue = (value)
                              ? "038AE8"
                              : "e88b00";

            // 038AE8 splits into red 3, green 138, blue 232 after the shifts and masks.
            int sharedGrey = Int32.Parse(hexValue, NumberStyles.HexNumber);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
