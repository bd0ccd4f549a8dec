/*
 * Lets MvvmCross bootstrap discovery load the DownloadCache plugin during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace lanlaVo.Droid.Bootstrap
{
    public class DownloadCachePluginBootstrap
        : MvxPluginBootstrapAction<MvvmCross.Plugins.DownloadCache.PluginLoader>
    {
    }
}
