/*
 * Has MvvmCross load the Messenger plugin through its PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace Draberen.XC.Core.Droid.Bootstrap
{
    public class MessengerPluginBootstrap : MvxPluginBootstrapAction<MvvmCross.Plugins.Messenger.PluginLoader>
    {
    }
}
