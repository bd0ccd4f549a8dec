/*
 * Lets MvvmCross bootstrap discovery load the Json plugin during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace lanlaVo.Droid.Bootstrap
{
    public class JsonPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Json.PluginLoader>
    {
    }
}
