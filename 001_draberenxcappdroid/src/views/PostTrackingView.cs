/*
 * Shows a tracked activity for review. Save and Discard buttons appear only for an activity that
 * was just tracked, and the close button only for any other activity. SaveOnNavigation decides
 * whether back or close may leave the screen: for an older activity it saves pending edits first,
 * and for a recent one it opens a discard dialog. OnResume and OnPause attach and detach the view
 * model's validation messages.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Maps;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using Draberen.XC.Core.ViewModels;
using draberen.xc.app.droid.Extensions;
using draberen.xc.app.droid.Helpers;
using System.Threading.Tasks;

namespace draberen.xc.app.droid.views
{
    [Activity(Label = "Evaluate Tracking",
        NoHistory = false,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class PostTrackingView : BaseFragmentActivity<PostTrackingViewModel>
    {
        private Button _saveButton;
        private Button _discardButton;

        /// <summary>
        /// The base back action runs only when SaveOnNavigation returns true.
        /// </summary>
        public async override void OnBackPressed()
        {
            var close = await SaveOnNavigation();
            if (close)
            {
                base.OnBackPressed();
            }
        }

        private async Task<bool> SaveOnNavigation()
        {
            bool close = false;
            // For an older activity, edits are saved only when HasChanges is set. HasChanges is
            // cleared whether the save succeeded or not, and leaving is then allowed.
            if (!ViewModel.IsRecentlyTracked)
            {
                if (ViewModel.HasChanges)
                {
                    var result = await ViewModel.DoSaveUpdatedActivity();
                    if (!result.IsSuccess)
                    {
                        DialogHelper.ShowInfoDialog(this, "Saving activity", result.Message);
                    }

                    ViewModel.HasChanges = false;
                }
                close = true;
            }
            else
            {
                var alert = new AlertDialog.Builder(this);
                // The message quotes the view model's DistanceText so the user sees how much
                // distance would be lost.
                alert.SetMessage($"Choose 'Discard' below to permanently discard this activity and the {ViewModel.DistanceText} you travelled.");
                alert.SetPositiveButton("Discard", (s, e) =>
                {
                    ViewModel.DiscardDeleteActivityCommand.Execute(ViewModel.Activity.Id);
                    close = true;
                });

                alert.SetNegativeButton("Cancel", (s, e) => { });

                var dlg = alert.Create();
                dlg.Show();
            }
            return close;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Window.SetSoftInputMode(SoftInput.AdjustPan | SoftInput.StateHidden);
        }

        protected override void OnViewModelSet()
        {
            // Prefers the activity still held as the tracking activity and falls back to the
            // current activity; this runs before the layout is set.
            ViewModel.Activity = ViewModel.ActivityStore.CurrentTrackingActivity ?? ViewModel.ActivityStore.CurrentActivity;

            SetContentView(Resource.Layout.PostTrackingView);

            _saveButton = FindViewById<Button>(Resource.Id.btnSave);
            _saveButton.Click += SaveButton_Click;
            // Save and Discard share one rule: they are visible only for a recently tracked
            // activity and hidden otherwise.
            _saveButton.Visibility = ViewModel.IsRecentlyTracked ? ViewStates.Visible : ViewStates.Invisible;

            _discardButton = FindViewById<Button>(Resource.Id.btnDiscard);
            _discardButton.Click += DiscardButton_Click;
            _discardButton.Visibility = ViewModel.IsRecentlyTracked ? ViewStates.Visible : ViewStates.Invisible;

            var close = FindViewById<ImageView>(Resource.Id.btnClose);
            if (ViewModel.IsRecentlyTracked)
            {
                close.Visibility = ViewStates.Invisible;
            }
            else
            {
                // For an older activity, close first goes through SaveOnNavigation and executes
                // the Close command only when leaving is allowed.
                close.Click += async(s, e) =>
                {
                    var canClose = await SaveOnNavigation();
                    if (canClose)
                    {
                        ViewModel.Close.Execute(null);
                    }
                };
            }

            var container = FindViewById<LinearLayout>(Resource.Id.external_container);
            // Tapping the outer container closes the soft keyboard.
            container.Click += Container_Click;
        }

        protected override void OnPause()
        {
            base.OnPause();

            ViewModel.DetachFromValidationMessage(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.AttachToValidationMessage(this);
        }

        private void Container_Click(object sender, System.EventArgs e)
        {
            // With no focused view there is no window token to use, so nothing is done.
            var currentFocus = CurrentFocus;
            if (currentFocus != null)
            {
                var inputMethodManager = (Android.Views.InputMethods.InputMethodManager)GetSystemService(
                   Activity.InputMethodService
                  );
                inputMethodManager.HideSoftInputFromWindow(currentFocus.WindowToken, 0);
            }
        }

        /// <summary>
        /// IsRecentlyTracked is cleared after the attempt whatever the result, which hides both
        /// buttons so the save cannot be repeated from this screen.
        /// </summary>
        private async void SaveButton_Click(object sender, System.EventArgs e)
        {
            var result = await ViewModel.DoSaveNewActivityAsync();
            if (!result.IsSuccess)
            {
                // The cached-locally note is shown for a recently tracked activity, the only
                // one that has this save button; otherwise the plain server message is shown.
                var message = $"{result.Message}{System.Environment.NewLine}The activity is cached locally. You may proceed without loss of data.";
                DialogHelper.ShowInfoDialog(this, "Create activity", ViewModel.IsRecentlyTracked ? message : result.Message);
            }

            ViewModel.IsRecentlyTracked = false;
            _discardButton.Visibility = _saveButton.Visibility = ViewModel.IsRecentlyTracked ? ViewStates.Visible : ViewStates.Invisible;
        }

        private void DiscardButton_Click(object sender, System.EventArgs e)
        {
            // Does nothing unless the activity was just tracked. On confirm, the discard command
            // receives the activity id and both buttons are hidden.
            if (ViewModel.IsRecentlyTracked)
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetMessage($"Are you sure you want to permanently discard this activity");
                alert.SetPositiveButton("Confirm", (s, ee) =>
                {
                    ViewModel.DiscardDeleteActivityCommand.Execute(ViewModel.Activity.Id);
                    ViewModel.IsRecentlyTracked = false;
                    _discardButton.Visibility = _saveButton.Visibility = ViewModel.IsRecentlyTracked ? ViewStates.Visible : ViewStates.Invisible;
                });

                alert.SetNegativeButton("Cancel", (s, ee) => { });

                var dlg = alert.Create();
                dlg.Show();
            }
        }

        private void OnMap_Click(object sender, GoogleMap.MapClickEventArgs e)
        {
            ViewModel.MapClickCommand.Execute(null);
        }
    }
}
