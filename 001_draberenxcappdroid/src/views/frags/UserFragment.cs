/*
 * Base dialog fragment for user flows. While it is resumed, it listens for ValidationMessage
 * changes on the UserViewModel and shows each one in an alert. OnResume subscribes and OnPause
 * unsubscribes, and subclasses can detach or reattach by hand while another dialog handles the
 * messages.
 */
using System;
using Android.App;
using Android.Widget;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;

namespace draberen.xc.app.droid.views.frags
{
    public class UserFragment : BaseDialogFragment
    {
        protected UserViewModel UserViewModel => (UserViewModel)ViewModel;

        public override void OnResume()
        {
            base.OnResume();
            AttachToValidationMessage();
        }

        public override void OnPause()
        {
            base.OnPause();
            DetachFromValidationMessage();
        }

        public void AttachToValidationMessage()
        {
            if (UserViewModel != null)
            {
                // Removing before adding keeps at most one subscription, so repeated attaches
                // never show the same message twice.
                UserViewModel.PropertyChanged -= OnValidationMessage;
                UserViewModel.PropertyChanged += OnValidationMessage;
            }
        }

        public void DetachFromValidationMessage()
        {
            if (UserViewModel != null)
                UserViewModel.PropertyChanged -= OnValidationMessage;
        }

        protected void OnValidationMessage(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change named ValidationMessage opens an alert, built on the current activity
            // with the message as it reads at that moment.
            if (e.PropertyName.Equals("ValidationMessage"))
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
                builder.SetTitle("Validation error");
                builder.SetMessage(UserViewModel.ValidationMessage);
                builder.SetPositiveButton("OK", (senderAlert, args) => { });
                var dialog = builder.Create();
                dialog.Show();
            }
        }
    }
}
