/*
 * Lets MvvmCross bootstrap discovery load the ResxLocalization plugin during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace lanlaVo.Droid.Bootstrap
{
    public class ResxLocalizationPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.ResxLocalization.PluginLoader>
    {
    }
}
