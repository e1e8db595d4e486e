/*
 * Holds two activities. SkiDetailsView inflates its layout, sets the background and binds the back
 * button to Close. TrackingView drives location tracking: it resolves a LocationOrchestratorBase
 * in OnCreate and starts tracking at once. Its start/stop and pause/resume buttons then call the
 * orchestrator and the matching view model commands together, and a PropertyChanged handler keeps
 * the GPS icon current. Stopping navigates to the post-tracking page and finishes the activity;
 * OnDestroy detaches the view model and stops the orchestrator.
 */
using System;
using Android.App;
using MvvmCross.Binding.BindingContext;
using draberen.xc.app.droid.Helpers;
using Android.OS;
using Draberen.XC.Core.ViewModels;
using Android.Content.PM;
using Android.Widget;
using MvvmCross.Platform;
using Draberen.XC.Core.Helpers;
using Android.Content;
using Android.Views;

namespace draberen.xc.app.droid.views
{

    [Activity(Label = "Draberen Ski Details", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SkiDetailsView : BaseFragmentActivity<SkiDetailsViewModel>
    {
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.SkiDetailsView);
            BackgroundHelper.SetBackground(FindViewById(Resource.Id.activityLayout));

            var closeButton = FindViewById<ImageView>(Resource.Id.headerActivityBackButton);

            this.CreateBindingSet<SkiDetailsView, SkiDetailsViewModel>()
                .Bind(closeButton).For("Click").To(vm => vm.Close)
                .Apply();
        }

        public WaxHelperViewModel WaxHelperViewModel { get; set; }
    }

    [Activity(Label = "Tracking", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class TrackingView : BaseFragmentActivity<TrackingViewModel>
    {
        #region Properties

        /// <summary>
        /// Resolved in OnCreate and read by every button handler and by OnDestroy.
        /// </summary>
        LocationOrchestratorBase Orchestrator { get; set; }
        
        #region StartStop

        private ImageButton _startStopButton;

        /// <summary>
        /// Chooses by the orchestrator's IsTracking, not by the button's state, so a click always
        /// does the opposite of what the orchestrator reports.
        /// </summary>
        public void StartStopButtonClick(object sender, EventArgs e)
        {           
            if (!Orchestrator.IsTracking)
            {
                StartTracking();
            }
            else
            {
                StopTracking();
            }
        }

        /// <summary>
        /// Called from OnCreate as well as from the button. It touches both button fields, so
        /// OnViewModelSet must already have found them. The start button is enabled only here,
        /// after being disabled during setup.
        /// </summary>
        private void StartTracking()
        {
            Orchestrator.StartTracking(ViewModel);

            _startStopButton.Selected = true;
            _startStopButton.Enabled = true;
            _pausePlayButton.Enabled = true;

            ViewModel.StartCommand.Execute(null);
        }

        /// <summary>
        /// Stops the orchestrator and runs StopCommand before navigating to the post-tracking page,
        /// then Finish closes this activity.
        /// </summary>
        private void StopTracking()
        {
            Orchestrator.StopTracking();

            _startStopButton.Selected = false;
            _pausePlayButton.Enabled = false;
            
            ViewModel.StopCommand.Execute(null);

            //NavigateToPost-tracking page
            ViewModel.NavigateToPostTracking.Execute(null);
            Finish();
        }

        #endregion

        #region PausePlay

        private ImageButton _pausePlayButton;

        /// <summary>
        /// IsTrackingPaused is read before PauseOrResumeTracking is called, so the branch sees the
        /// state from before the toggle. When paused, the button is unselected and ResumeCommand
        /// runs; otherwise the button is selected and PauseCommand runs.
        /// </summary>
        public void PauseStartButtonClick(object sender, EventArgs e)
        {
            if (Orchestrator.IsTrackingPaused)
            {
                ResumeTracking();
            }
            else
            {
                PauseTracking();
            }

            Orchestrator.PauseOrResumeTracking();
        }

        private void ResumeTracking()
        {            
            _pausePlayButton.Selected = false;
            ViewModel.ResumeCommand.Execute(null);
        }
        
        private void PauseTracking()
        {
            _pausePlayButton.Selected = true;
            ViewModel.PauseCommand.Execute(null);
        }

        #endregion

        #endregion

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.TrackingView);

            var closeButton = FindViewById<ImageView>(Resource.Id.headerActivityBackButton);

            if (closeButton != null)
                closeButton.Visibility = ViewStates.Invisible;

            _startStopButton = FindViewById<ImageButton>(Resource.Id.tracking_startStopButton);
            // Both buttons start disabled; StartTracking enables them.
            _startStopButton.Enabled = false;
            _startStopButton.Click += new EventHandler(StartStopButtonClick);

            _pausePlayButton = FindViewById<ImageButton>(Resource.Id.tracking_pausePlayButton);
            _pausePlayButton.Enabled = false;
            _pausePlayButton.Click += new EventHandler(PauseStartButtonClick);
            
            // Update the GPS status icon when the GPS state of the ViewModel changes
            var gpsStatus = FindViewById<ImageView>(Resource.Id.header_gps_status);

            ViewModel.PropertyChanged += (sender, e) =>
            {
                // IsGpsEnabled turning false shows the off icon, while turning true changes
                // nothing until HasGpsFix next changes, which then shows the fix or no-fix icon.
                // HasGpsFix changes while GPS is off are ignored.
                if (e.PropertyName.Equals("IsGpsEnabled"))
                {
                    if (!ViewModel.IsGpsEnabled)
                    {
                        gpsStatus.SetImageResource(Resource.Drawable.gps_icon_off);
                    }
                }
                else if (e.PropertyName.Equals("HasGpsFix"))
                {
                    if(ViewModel.IsGpsEnabled)
                    {
                        gpsStatus.SetImageResource(ViewModel.HasGpsFix
                            ? Resource.Drawable.gps_icon_fix
                            : Resource.Drawable.gps_icon_no_fix);
                    }
                }
            };
        }

        protected override void OnCreate(Bundle bundle)
        {
            Mvx.Trace("TrackingView OnCreate - activity created");
            base.OnCreate(bundle);
            // The orchestrator is resolved before StartTracking, which calls it right away.
            Orchestrator = Mvx.Resolve<LocationOrchestratorBase>();
            StartTracking();
        }

        protected override void OnResume()
        {
            Mvx.Trace("TrackingView OnResume - activity moving into foreground");
            base.OnResume();
        }

        protected override void OnPause()
        {
            Mvx.Trace("TrackingView OnPausse - activity moving to background");
            base.OnPause();
        }

        protected override void OnStop()
        {
            Mvx.Trace("TrackingView OnStop - app process killed, then OnCreate - else - OnRestart");
            base.OnStop();
        }

        protected override void OnRestart()
        {
            Mvx.Trace("TrackingView OnRestart - activity restarted after OnStop");
            base.OnRestart();
        }

        protected override void OnDestroy()
        {
            Mvx.Trace("TrackingView OnDestroy - activity finished or destroyed by the system");
            ViewModel.Detach();

            // Stop location tracking if it opened
            Orchestrator.StopTracking();

            base.OnDestroy();
        }

        /// <summary>
        /// As on the other screens, the home intent backgrounds the app instead of finishing it, so
        /// Back does not end tracking.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return base.OnOptionsItemSelected(item);
        }
    }   
}
