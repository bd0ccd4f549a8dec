/*
 * Colours a status code: TENTATIVE gives dark grey 444444, CHECKED_IN gives red BD1B00, and
 * anything else gives green 018508.
 */
using System;
using lanlaVo.cs.enums.reservation;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters.reservation
{
    public class TentativeRsvnStatusColorValueConverter : MvxColorValueConverter<Int32>
    {
        protected override MvxColor Convert(Int32 value, object parameter, CultureInfo culture)
        {
            // The value is tested against two different enums in turn. If both members share a
            // number, the TENTATIVE test runs first and wins.
            string hexValue = (value == (int)ReservationStatus.TENTATIVE)
                              ? "444444"
                              : (value == (int)ReservationArrivalStatus.CHECKED_IN)
                                  ? "BD1B00"
                                  : "018508";

            int sharedGrey = Int32.Parse(hexValue, NumberStyles.HexNumber);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
