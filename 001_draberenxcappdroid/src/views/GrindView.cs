/*
 * Portrait grind screen built on the fragment base. OnViewModelSet inflates the layout, sets the
 * background and keyboard mode, makes the send button hide the keyboard and binds the close icon
 * to the view model's Close command. The view model is attached to validation messages only
 * between OnResume and OnPause.
 */
using System;
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Content.PM;
using MvvmCross.Binding.BindingContext;
using draberen.xc.app.droid.Helpers;
using Draberen.XC.Core.ViewModels;
using draberen.xc.app.droid.Extensions;

namespace draberen.xc.app.droid.views
{
    [Activity(Label = "Grind", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class GrindView : BaseFragmentActivity<GrindViewModel>
    {
        /// <summary>
        /// Does nothing when no view has focus, since there is then no window token to hide the
        /// keyboard from.
        /// </summary>
        private void HideKeyboard(object sender, EventArgs e)
        {
            var view = CurrentFocus;
            if (view != null)
            {
                var inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(view.WindowToken, 0);
            }
        }


        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.GrindView);

            BackgroundHelper.SetBackground(FindViewById<View>(Resource.Id.root));

            // StateHidden keeps the keyboard closed on entry, and AdjustPan pans the window
            // instead of resizing it when the keyboard opens.
            var flags = SoftInput.StateHidden | SoftInput.AdjustPan;
            Window.SetSoftInputMode(flags);

            var tbBtn = FindViewById<Button>(Resource.Id.tbSendBtn);
            tbBtn.Enabled = false;

            // The handler only hides the keyboard; the button starts disabled just above.
            tbBtn.Click += HideKeyboard;

            // setup bindings
            var closeIcon = FindViewById<ImageView>(Resource.Id.close_dialog);

            var set = this.CreateBindingSet<GrindView, GrindViewModel>();
            set.Bind(closeIcon).For("Click").To(vm => vm.Close);
            set.Apply();
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.AttachToValidationMessage(this);
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Detaching here pairs with the attach in OnResume, so only the visible screen
            // receives validation messages.
            ViewModel.DetachFromValidationMessage(this);
        }
    }
}
