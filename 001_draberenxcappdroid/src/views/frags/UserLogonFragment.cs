using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views.InputMethods;
using Android.Widget;
using draberen.xc.app.droid.views.baseviews;
using MvvmCross.Binding.Droid.BindingContext;

namespace draberen.xc.app.droid.views.frags
{
    /// <summary>
    /// Login dialog: email and password are bound to the UserViewModel's login details.
    /// </summary>
    [Register("draberen.xc.app.droid.views.frags.UserLogonFragment")]
    public class UserLogonFragment : UserFragment
    {
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            EnsureBindingContextSet(savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.dialog_user_logon, null);
            // The forgotten-password link asks the view to open the reset dialog on top of this one.
            var forgottenPassword = view.FindViewById<TextView>(Resource.Id.forgottenPassword);
            forgottenPassword.Click += (sender, args) => UserViewModel.ForgotPasswordRequested = true;

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);
            builder.SetCancelable(false);
            builder.SetNegativeButton("Register", (s, a) =>
            {
                UserViewModel.DoRegisterPrimaryRequested();
            });

            // We set the action for the OK button further down in the code to avoud the dialog being closed when we do not want it to be.
            builder.SetPositiveButton("OK", (EventHandler<DialogClickEventArgs>)null);

            AlertDialog dialog = builder.Create();
            CustomFontTextView title = new CustomFontTextView(Activity, true);
            title.Text = "Log in";
            title.SetPadding(10, 10, 10, 10);

            dialog.SetCustomTitle(title);
            dialog.Show();

            Button okButton = dialog.GetButton(AlertDialog.ButtonPositive);

            // The dialog stays open after a failed login; MyDraberenView dismisses it when the user
            // has logged in.
            okButton.Click += async (sender, args) =>
            {
                var manager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                manager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
                await UserViewModel.Login();
            };

            return dialog;
        }
    }
}
