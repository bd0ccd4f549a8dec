/*
 * Turns a bool into an opacity: true keeps full opacity 1.0, false dims it to 0.4.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace lanlaVo.cs.converters
{
    public class SimpleAlphaBtnValueConverter : MvxValueConverter<bool, float>
    {
        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value) ? 1.0f : 0.4f;
        }
    }
}
