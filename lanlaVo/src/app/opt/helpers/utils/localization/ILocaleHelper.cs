/*
 * Reports the device's language through one method for the platform to implement.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using lanlaVo.cs.services.utils;

namespace lanlaVo.cs.app.opt.helpers.utils.localization
{
    public interface ILocaleHelper
    {        
        string GetDeviceLanguage();
    }
}
