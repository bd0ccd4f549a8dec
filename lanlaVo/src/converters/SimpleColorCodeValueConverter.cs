using System;
using System.Globalization;
using MvvmCross.Plugins.Color;
using MvvmCross.Platform.UI;

namespace lanlaVo.cs.converters
{
    /// <summary>
    /// HEX Color Convert 
    /// Ex: to change label font color pass ex :"CCC"
    /// </summary>
    public class SimpleColorCodeValueConverter : MvxColorValueConverter<string>
    {
        /// <summary>
        /// The value must be a six-digit hex string for the shifts to give a correct RGB; a
        /// three-digit "CCC" parses to 3276 and gives 0, 12, 204. A null value or a non-hex string
        /// is not handled here.
        /// </summary>
        protected override MvxColor Convert(string value, object parameter, CultureInfo culture)
        {
            int sharedGrey = System.Convert.ToInt32(value, 16);
            return new MvxColor((sharedGrey >> 16) & 255, (sharedGrey >> 8) & 255, sharedGrey & 255, 255);
        }
    }
}
