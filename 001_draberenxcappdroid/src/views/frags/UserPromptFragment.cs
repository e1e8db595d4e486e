/*
 * Builds a login-or-register dialog from a bound layout and passes each button press to the user
 * view model.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using draberen.xc.app.droid.views.baseviews;
using MvvmCross.Binding.Droid.BindingContext;

namespace draberen.xc.app.droid.views.frags
{
    /// <summary>
    /// First dialog when there is no current user: log in or register. Either choice closes it and
    /// opens the dialog chosen.
    /// </summary>
    [Register("draberen.xc.app.droid.views.frags.UserPromptFragment")]
    public class UserPromptFragment : UserFragment
    {
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Must run before BindingInflate, because the inflated layout binds through this
            // fragment's binding context.
            EnsureBindingContextSet(savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.dialog_user_prompt, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);
            // The user can't dismiss the dialog with back or an outside tap, so it closes only
            // through one of its two buttons.
            builder.SetCancelable(false);

            builder.SetPositiveButton("Log in", (s, a) => UserViewModel.DoLogonRequested());
            builder.SetNegativeButton("Register", (s, a) => UserViewModel.DoRegisterPrimaryRequested());

            AlertDialog dialog = builder.Create();
            // This custom title view replaces the builder's plain title.
            CustomFontTextView title = new CustomFontTextView(Activity, true);
            title.Text = "Log in or register";
            title.SetPadding(10, 10, 10, 10);

            dialog.SetCustomTitle(title);
            return dialog;
        }
    }
}
