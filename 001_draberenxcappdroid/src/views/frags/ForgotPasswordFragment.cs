using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using draberen.xc.app.droid.views.baseviews;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;

namespace draberen.xc.app.droid.views.frags
{
    [Register("draberen.xc.app.droid.views.frags.ForgotPasswordFragment")]
	public class ForgotPasswordFragment : UserFragment
	{
		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
		    EnsureBindingContextSet(savedInstanceState);

            // Inflating through the binding context ties the email field to UserViewModel, which
            // is why EnsureBindingContextSet must run first.
            var customView = this.BindingInflate(Resource.Layout.dialog_reset_password, null);

			AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
			builder.SetView(customView);
			builder.SetCancelable(false);
			builder.SetNegativeButton("Cancel", (s, a) =>
			{
			});

			// We set the action for the OK button further down in the code to avoud the dialog being closed when we do not want it to be.
			builder.SetPositiveButton("Ok", (EventHandler<DialogClickEventArgs>)null);

			AlertDialog dialog = builder.Create();
			CustomFontTextView title = new CustomFontTextView(Activity, true);
			title.Text = "Forgot password";
			title.SetPadding(10, 10, 10, 10);

			dialog.SetCustomTitle(title);
			dialog.Show();

			// GetButton(ButtonPositive) and GetButton(ButtonNegative) return the positive and negative buttons, and they
			// exist only after Show, so these lookups must stay after dialog.Show().
			Button okButton = dialog.GetButton(AlertDialog.ButtonPositive);
			Button cancelButton = dialog.GetButton(AlertDialog.ButtonNegative);
		    var emailEdit = customView.FindViewById<TextView>(Resource.Id.edit_email);

            // This code prevents the dialog from being closed when we enter incorrect password data.
            okButton.Click += async (sender, args) =>
			{
			    // The buttons and the email field stay disabled while the reset request runs, so a
			    // second tap cannot start a second request.
			    okButton.Enabled = false;
			    cancelButton.Enabled = false;
			    emailEdit.Enabled = false;

                // The dialog closes only when the reset reports success; on false it stays open
                // with the entered email kept.
                bool result = await UserViewModel.ResetPassword();

			    okButton.Enabled = true;
			    cancelButton.Enabled = true;
			    emailEdit.Enabled = true;

                if (result)
			        dialog.Cancel();
			};

			return dialog;
		}
	}
}
