/*
 * Has MvvmCross load the File plugin through its PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace Draberen.XC.Core.Droid.Bootstrap
{
    public class FilePluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.File.PluginLoader>
    {
    }
}
