/*
 * Thin UI helpers: the alert and confirm dialogs go through the IUserInteraction service, resolved
 * from the MvvmCross container on each call, and DisableControls turns off child views of an
 * Android view by id.
 */
using System.Threading.Tasks;

using Android.Views;

using Chance.MvvmCross.Plugins.UserInteraction;

using MvvmCross.Platform;

namespace Draberen.XC.Core.Helpers
{
    public static class GuiUtils
    {
        public static async Task Alert(string message, string title = "", string buttonText = "OK")
        {
			await Mvx.Resolve<IUserInteraction>().AlertAsync(message: message, title: title, okButton: buttonText);
        }


        public static async Task<bool> Confirm(string message, string title = "")
        {
            return await Mvx.Resolve<IUserInteraction>().ConfirmAsync(message: message, title: title, okButton: "OK", cancelButton: "Cancel");
        }

        public static void DisableControls(View view, params int[] controlIds)
        {
            foreach (var controlId in controlIds)
            {
                // An id not found under view gives null here, and setting Enabled on it then
                // throws.
                var control = view.FindViewById<View>(controlId);
                control.Enabled = false;
            }
        }
    }
}
