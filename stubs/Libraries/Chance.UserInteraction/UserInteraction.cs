// Stand-in for Chance.MvvmCross.Plugins.UserInteraction: alerts and confirmations, shown as the Android
// stand-in's dialogs on the activity in front.
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace Chance.MvvmCross.Plugins.UserInteraction
{
    public interface IUserInteraction
    {
        Task AlertAsync(string message, string title = "", string okButton = "OK");
        Task<bool> ConfirmAsync(string message, string title = "", string okButton = "OK", string cancelButton = "Cancel");
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            if (!Mvx.CanResolve<IUserInteraction>())
                Mvx.RegisterSingleton<IUserInteraction>(new Droid.UserInteraction());
        }
    }
}
