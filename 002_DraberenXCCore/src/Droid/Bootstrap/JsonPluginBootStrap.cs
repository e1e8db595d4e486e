/*
 * Has MvvmCross load the Json plugin through its PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace Draberen.XC.Core.Droid.Bootstrap
{
    public class JsonPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Json.PluginLoader>
    {
    }
}
