/*
 * Activity for editing the user profile. OnViewModelSet starts the view model's current-user
 * update, inflates the layout, wires the birth-date field to a date picker, binds the back button
 * to Close and hides the header. Validation messages are attached only while the activity is
 * resumed.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using Android.Widget;
using draberen.xc.app.droid.views.dialogs;
using Android.Graphics;
using draberen.xc.app.droid.Helpers;
using draberen.xc.app.droid.views.frags;
using draberen.xc.app.droid.views.baseviews;
using Draberen.XC.Core.ViewModels;
using draberen.xc.app.droid.Extensions;
using Android.Locations;
using MvvmCross.Platform;
using Android.Support.V4.Widget;
using MvvmCross.Droid.Support.V4;
using static Android.Widget.RadioGroup;

namespace draberen.xc.app.droid.views
{
    [Activity(Label = "Edit User Profile", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class UserView : BaseFragmentActivity<UserViewModel>
    {
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Runs before the layout is inflated, so it does not depend on any view.
            ViewModel.DoStartUpdateCurrentUser();
            
            SetContentView(Resource.Layout.UserView);

            var birthDateText = FindViewById<TextView>(Resource.Id.profile_input_birthdate);
            birthDateText.Click += HandleBirthDateClick;

            var closeButton = FindViewById<ImageView>(Resource.Id.headerActivityBackButton);

            // Set the binding for the header close button
            this.CreateBindingSet<UserView, UserViewModel>()
                .Bind(closeButton).For("Click").To(vm => vm.Close)
                .Apply();

            // Looked up as a RelativeLayout; the null check leaves the screen unchanged when the
            // layout has no header container.
            var header = FindViewById<RelativeLayout>(Resource.Id.header_container);
            if (header != null)
                header.Visibility = ViewStates.Invisible;
        }

        protected override void OnResume()
        {
            // Let's attach to Validation Messages for this view's viewmodel
            base.OnResume();
            // Paired with the detach in OnPause, so the view model sends validation messages to
            // this activity only while it is in the foreground.
            ViewModel.AttachToValidationMessage(this);
        }

        protected override void OnPause()
        {
            base.OnPause();
            ViewModel.DetachFromValidationMessage(this);
        }

        /// <summary>
        /// Handles the <see cref="Android.Widget.TextView.Click"/> event for birth date.
        /// </summary>
        /// <param name="sender">The Sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event-information.</param>
        private void HandleBirthDateClick(object sender, EventArgs e)
        {
            // The dialog shares this activity's view model rather than getting its own.
            var datePicker = new DatePickerDialogFragment(this)
            {
                Cancelable = true,
                ViewModel = this.ViewModel
            };
            datePicker.Show(SupportFragmentManager, "datePickerDialogFragment");
        }
    }
}
