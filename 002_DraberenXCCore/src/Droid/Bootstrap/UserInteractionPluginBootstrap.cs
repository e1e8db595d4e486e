/*
 * Has MvvmCross load the UserInteraction plugin through its PluginLoader during app setup.
 */
using MvvmCross.Platform.Plugins;

namespace Draberen.XC.Core.Droid.Bootstrap
{
    public class UserInteractionPluginBootstrap : MvxPluginBootstrapAction<Chance.MvvmCross.Plugins.UserInteraction.PluginLoader>
    {
    }
}
