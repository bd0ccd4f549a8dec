/*
 * Formats a bound value using the converter parameter as the format string; for example, "{0} pax"
 * and 4 give "4 pax". A null value gives null, and a null parameter returns the value unchanged.
 */
using MvvmCross.Platform.Converters;
using System;

namespace lanlaVo.cs.converters
{
    public class SimpleStringFormatValueConverter : MvxValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;

            if (parameter == null)
                return value;

            return string.Format(parameter.ToString(), value);
        }
    }
}
