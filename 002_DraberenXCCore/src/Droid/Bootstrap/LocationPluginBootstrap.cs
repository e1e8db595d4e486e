/*
 * Has MvvmCross load the Location plugin through its PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace Draberen.XC.Core.Droid.Bootstrap
{
    public class LocationPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Location.PluginLoader>
    {
    }
}
