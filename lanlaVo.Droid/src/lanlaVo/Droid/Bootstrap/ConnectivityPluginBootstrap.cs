/*
 * Lets MvvmCross bootstrap discovery load the Connectivity plugin during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace lanlaVo.Droid.Bootstrap
{
    public class ConnectivityPluginBootstrap
        : MvxPluginBootstrapAction<Cheesebaron.MvxPlugins.Connectivity.PluginLoader>
    {
    }
}
