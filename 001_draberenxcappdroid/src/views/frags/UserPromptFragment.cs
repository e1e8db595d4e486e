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
    /// First dialog when there is no current user: log in or register. It stays open under the
    /// dialog it opens, until MyDraberenView dismisses it once a user is logged in.
    /// </summary>
    [Register("draberen.xc.app.droid.views.frags.UserPromptFragment")]
    public class UserPromptFragment : UserFragment
    {
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            EnsureBindingContextSet(savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.dialog_user_prompt, null);

            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            builder.SetView(view);
            builder.SetCancelable(false);

            // The actions are set after Show, so the buttons do not close the prompt.
            builder.SetPositiveButton("Log in", (EventHandler<DialogClickEventArgs>)null);
            builder.SetNegativeButton("Register", (EventHandler<DialogClickEventArgs>)null);

            AlertDialog dialog = builder.Create();
            CustomFontTextView title = new CustomFontTextView(Activity, true);
            title.Text = "Log in or register";
            title.SetPadding(10, 10, 10, 10);

            dialog.SetCustomTitle(title);
            dialog.Show();

            Button logonButton = dialog.GetButton(-1);
            logonButton.Click += (sender, args) => UserViewModel.DoLogonRequested();

            Button registerButton = dialog.GetButton(-2);
            registerButton.Click += (sender, args) => UserViewModel.DoRegisterPrimaryRequested();

            return dialog;
        }
    }
}
