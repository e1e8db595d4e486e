/*
 * Lists the user's activities and moves to the post-tracking screen for a chosen one, storing the
 * choice as ActivityStore.CurrentActivity before navigation.
 */
using MvvmCross.Core.ViewModels;
using System.Windows.Input;

namespace Draberen.XC.Core.ViewModels
{
    public class MyActivitiesViewModel : BaseNavigationViewModel
    {
        private bool _goToPostTracking;

        public ICommand ActivitySelectedCommand
        {
            get
            {
                return new MvxCommand<Models.BindableActivityModel>(this.DoSelectActivity);
            }
        }

        private void DoSelectActivity(Models.BindableActivityModel activity)
        {
            this.ActivityStore.CurrentActivity = activity;
            // Setting true and then false raises two notifications in a row, so a bound view sees
            // the true value as a one-time signal while the flag is already back to false for the
            // next selection.
            GoToPostTracking = true;
            GoToPostTracking = false;
        }

        public ICommand NavigateToSelectedActivityCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    this.ShowViewModel<PostTrackingViewModel>();
                });
            }
        }

        public bool GoToPostTracking
        {
            get => _goToPostTracking;
            set
            {
                _goToPostTracking = value;
                RaisePropertyChanged(() => GoToPostTracking);
            }
        }
    }
}
