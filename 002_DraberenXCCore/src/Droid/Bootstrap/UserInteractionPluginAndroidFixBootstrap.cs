/*
 * Names a bootstrap action for the same UserInteraction PluginLoader that
 * UserInteractionPluginBootstrap uses.
 */
using MvvmCross.Platform.Plugins;

namespace Draberen.XC.Core.Droid.Bootstrap
{
    public class UserInteractionPluginAndroidFixBootstrap : MvxPluginBootstrapAction<Chance.MvvmCross.Plugins.UserInteraction.PluginLoader>
    {
    }
}
