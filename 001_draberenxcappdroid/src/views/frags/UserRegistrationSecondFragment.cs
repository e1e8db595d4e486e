using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using draberen.xc.app.droid.views.baseviews;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;

namespace draberen.xc.app.droid.views.frags
{
    [Register("draberen.xc.app.droid.views.baseviews.UserRegistrationSecondFragment")]
	public class UserRegistrationSecondFragment : UserFragment
	{
		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
		    EnsureBindingContextSet(savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.dialog_signin_registration_second, null);

			AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
			builder.SetView(view);
			builder.SetCancelable(false);
			builder.SetNegativeButton("Back", (s, a) =>
			{
			});

			// We set the action for the OK button further down in the code to avoud the dialog being closed when we do not want it to be.
			builder.SetPositiveButton("OK", (EventHandler<DialogClickEventArgs>)null);

			AlertDialog dialog = builder.Create();
			CustomFontTextView title = new CustomFontTextView(Activity, true);
			title.Text = "Sign In";
			title.SetPadding(10, 10, 10, 10);

			dialog.SetCustomTitle(title);
			dialog.Show();
            // The first step stops reporting validation errors while this step is shown, otherwise
            // one change would raise two alert dialogs.
            var fragment = FragmentManager.FindFragmentByTag("UserRegistrationFirstDialog") as UserRegistrationFirstFragment;
		    fragment?.DetachFromValidationMessage();

            // The OK handler is attached after Show so a failed DoAddUserAsync leaves the dialog
            // open.
            Button okButton = dialog.GetButton(AlertDialog.ButtonPositive);

			// This code prevents the dialog from being closed when we enter incorrect password data.
			okButton.Click += async (sender, args) =>
			{
			    var manager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
			    manager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
                // Passwords that differ are told here; an empty one is left to the validation in
                // DoAddUserAsync, which tells it.
                if (UserViewModel.CheckPasswordConformity(false))
                    await UserViewModel.DoAddUserAsync();
			};

            Button cancelButton = dialog.GetButton(AlertDialog.ButtonNegative);
            // Back hands validation alerts to the first step again before this dialog goes away.
            cancelButton.Click += (sender, e) =>
            {
                fragment?.AttachToValidationMessage();
                Dismiss();
            };

            return dialog;
		}
	}
}
