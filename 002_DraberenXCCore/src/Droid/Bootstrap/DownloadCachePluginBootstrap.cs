/*
 * Has MvvmCross load the DownloadCache plugin through its PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace Draberen.XC.Core.Droid.Bootstrap
{
    public class DownloadCachePluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.DownloadCache.PluginLoader>
    {
    }
}
