/*
 * Lets MvvmCross bootstrap discovery load the Color plugin during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace lanlaVo.Droid.Bootstrap
{
    public class ColorPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Color.PluginLoader>
    {
    }
}
