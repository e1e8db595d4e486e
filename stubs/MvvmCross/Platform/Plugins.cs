// Stand-in for MvvmCross 4.x (MvvmCross.Platform.Plugins): plugin loaders and the bootstrap actions that load them.
using System;

namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxBootstrapAction
    {
        void Run();
    }

    /// <summary>Loads the plugin TPlugin when the setup runs the bootstrap actions it finds.</summary>
    public class MvxPluginBootstrapAction<TPlugin> : IMvxBootstrapAction where TPlugin : IMvxPluginLoader
    {
        public virtual void Run()
        {
            var loader = (IMvxPluginLoader)typeof(TPlugin).GetProperty("Instance")?.GetValue(null)
                ?? (IMvxPluginLoader)Activator.CreateInstance(typeof(TPlugin));
            loader.EnsureLoaded();
        }
    }
}
