// Stand-in for Chance.MvvmCross.Plugins.UserInteraction.Droid: the Android implementation and the
// library's resource class.
using System.Threading.Tasks;

namespace Chance.MvvmCross.Plugins.UserInteraction.Droid
{
    public class UserInteraction : IUserInteraction
    {
        public Task AlertAsync(string message, string title = "", string okButton = "OK")
        {
            throw new System.NotImplementedException("shown as an Android dialog once the Android stand-in has dialogs");
        }

        public Task<bool> ConfirmAsync(string message, string title = "", string okButton = "OK", string cancelButton = "Cancel")
        {
            throw new System.NotImplementedException("shown as an Android dialog once the Android stand-in has dialogs");
        }
    }
}
