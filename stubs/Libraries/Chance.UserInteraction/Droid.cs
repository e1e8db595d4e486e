// Stand-in for Chance.MvvmCross.Plugins.UserInteraction.Droid: alerts and confirmations shown as
// AlertDialogs on the activity in front, and the library's resource class.
using System.Threading.Tasks;
using Android.App;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;

namespace Chance.MvvmCross.Plugins.UserInteraction.Droid
{
    /// <summary>The task completes when a button is pressed; a cancelled dialog counts as OK for an alert, Cancel for a confirmation.</summary>
    public class UserInteraction : IUserInteraction
    {
        public Task AlertAsync(string message, string title = "", string okButton = "OK")
        {
            return ShowAsync(message, title, okButton, null);
        }

        public Task<bool> ConfirmAsync(string message, string title = "", string okButton = "OK", string cancelButton = "Cancel")
        {
            return ShowAsync(message, title, okButton, cancelButton);
        }

        private static Task<bool> ShowAsync(string message, string title, string okButton, string cancelButton)
        {
            var result = new TaskCompletionSource<bool>();
            Application.SynchronizationContext.Post(_ =>
            {
                var builder = new AlertDialog.Builder(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity)
                    .SetMessage(message)
                    .SetTitle(title)
                    .SetPositiveButton(okButton, (sender, e) => result.TrySetResult(true));
                if (cancelButton != null)
                    builder.SetNegativeButton(cancelButton, (sender, e) => result.TrySetResult(false));
                var dialog = builder.Create();
                dialog.CancelEvent += (sender, e) => result.TrySetResult(cancelButton == null);
                dialog.Show();
            }, null);
            return result.Task;
        }
    }

    public partial class Resource
    {
        public partial class String
        {
            public static int library_name;
        }
    }
}
