/*
 * Reports the device's language as the language code of the default Java locale.
 */
using lanlaVo.cs.app.opt.helpers.utils.localization;

namespace lanlaVo.Droid.cs.app.opt.helpers.utils.localization
{
    public class AndroidLocaleHelper : ILocaleHelper
    {
        public string GetDeviceLanguage() => Java.Util.Locale.Default.Language;
    }
}
