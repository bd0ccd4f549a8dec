/*
 * Colours a table by its status code and, when the binding parameter is a Table, by its
 * reservation count as well.
 */
using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;
using lanlaVo.cs.helpers.restaurant;
using lanlaVo.cs.view_models.restaurant;

namespace lanlaVo.cs.converters.restaurant
{
    public class TableStatusColorValueConverter : MvxColorValueConverter<Int32>
    {
        protected override MvxColor Convert(Int32 value, object parameter, CultureInfo culture)
        {
            // Any other parameter, including null, leaves the count at 0, so
            // TableHelper.GetTableColor treats the table as having no reservations.
            int rsvnCount = 0;
            if (parameter is Table)
                rsvnCount = (parameter as Table).Reservations.Count;

            string hexValue = TableHelper.GetTableColor(value, rsvnCount);

            int sharedGrey = System.Convert.ToInt32(hexValue, 16);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
