/*
 * Looks up a localised text through the MvvmCross text provider, resolved on each call.
 */
using MvvmCross.Platform;
using MvvmCross.Localization;

namespace lanlaVo.cs.app.opt.utils
{
    public static class TextHelper
    {
        public static string GetDisplayText(string label, string namespace_val="",string type_val="",params object[] args)
        {

            string text = string.Empty;

            IMvxTextProvider provider = Mvx.Resolve<IMvxTextProvider>();
            // The label is passed as the key, after namespace and type, and args are forwarded to
            // the provider.
            text = provider.GetText(namespace_val, type_val, label,args);

            return text;
        }
    }
}
