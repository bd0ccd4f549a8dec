/*
 * Colours a reservation status code using the hex string chosen by
 * ReservationHelper.GetRsvnStatusColor.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;
using lanlaVo.cs.helpers.reservation;

namespace lanlaVo.cs.converters.reservation
{
    public class RsvnStatusValueConverter : MvxColorValueConverter<Int32>
    {
        protected override MvxColor Convert(Int32 value, object parameter, CultureInfo culture)
        {
            string hexValue = ReservationHelper.GetRsvnStatusColor(value);

            // Convert.ToInt32 with base 16 also accepts a 0x prefix and throws FormatException on
            // non-hex text.
            int sharedGrey = System.Convert.ToInt32(hexValue, 16);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
