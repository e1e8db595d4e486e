/*
 * First step of user registration, shown as a dialog fragment. Tapping the birthdate field opens a
 * date picker, and Next hides the keyboard and asks the view model for the second step. The Next
 * handler is attached to the button after Show, so pressing it does not close this dialog.
 */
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
    [Register("draberen.xc.app.droid.views.frags.UserRegistrationFirstFragment")]
	public class UserRegistrationFirstFragment : UserFragment
	{
		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
		    EnsureBindingContextSet(savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.dialog_signin_registration_first, null);
            var birthdateText = view.FindViewById<TextView>(Resource.Id.edit_birthdate);
            birthdateText.Click += (sender, e) =>
            {
                // The picker shares this fragment's view model, so the date it sets lands on the
                // same UserViewModel this form binds to; the child fragment manager hosts it.
                var datePickerDialogFragment = new DatePickerDialogFragment(Activity) { Cancelable = true, ViewModel = ViewModel };
                datePickerDialogFragment.Show(ChildFragmentManager, "datePickerDialogFragment");
            };

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
			builder.SetView(view);
			builder.SetCancelable(false);
			builder.SetNegativeButton("Cancel", (s, a) =>
			{
			});

			// We set the action for the OK button further down in the code to avoud the dialog being closed when we do not want it to be.
			builder.SetPositiveButton("Next", (EventHandler<DialogClickEventArgs>)null);

			AlertDialog dialog = builder.Create();
			CustomFontTextView title = new CustomFontTextView(Activity, true);
			title.Text = "Sign In";
			title.SetPadding(10, 10, 10, 10);

			dialog.SetCustomTitle(title);
			dialog.Show();

			// The positive button exists only once the dialog is shown; the click handler attached
			// to it directly bypasses the default dismiss, so the dialog stays open.
			Button okButton = dialog.GetButton(AlertDialog.ButtonPositive);

			// This code prevents the dialog from being closed when we enter incorrect password data.
			okButton.Click += (sender, args) =>
			{
			    var manager = (InputMethodManager) Activity.GetSystemService(Context.InputMethodService);
			    manager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
                UserViewModel.DoRegisterSecondaryRequested();
			};
            
			return dialog;
		}
	}
}
