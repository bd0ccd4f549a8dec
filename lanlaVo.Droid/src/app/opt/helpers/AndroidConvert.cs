/*
 * Formats phone numbers for HTML text, and wraps managed values in a JavaHolder so they can pass
 * where Android takes a Java.Lang.Object, unwrapping them again.
 */
using lanlaVo.Droid.cs.app.opt.core.type;

namespace lanlaVo.Droid.cs.app.opt.helpers
{
    /// <summary>
    /// Conversions between managed values and what Android views and filters take.
    /// </summary>
    public static class AndroidConvert
    {
        public static string ConstructPhoneInHtml(string area_code, string number)
        {
            // A null or empty area code gives the number alone; area code "852" and number "1234"
            // give "+852&nbsp;1234", the entity keeping both on one line.
            return string.IsNullOrEmpty(area_code) ? number : "+" + area_code + "&nbsp;" + number;
        }

        public static Java.Lang.Object ToJavaObject<T>(T value)
        {
            return new JavaHolder(value);
        }

        public static T ToNetObject<T>(Java.Lang.Object value)
        {
            // Only an object made by ToJavaObject unwraps; any other object, or a wrong T, makes a
            // cast throw.
            return (T)((JavaHolder)value).Instance;
        }
    }
}
