/*
 * Lets MvvmCross bootstrap discovery load the File plugin during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace lanlaVo.Droid.Bootstrap
{
    public class FilePluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.File.PluginLoader>
    {
    }
}
