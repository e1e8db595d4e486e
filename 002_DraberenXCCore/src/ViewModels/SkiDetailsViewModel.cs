/*
 * Keeps the activity list for the current ski up to date and sends a tapped activity to the
 * post-tracking screen. The activity store rebuilds the current ski's info from the ski store's
 * current ski at construction and on each current-ski-changed or updated-activity message, both
 * handled on the main thread. Selecting an activity records it in the store before navigating.
 */
using System.Windows.Input;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Models;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.ViewModels
{
    public class SkiDetailsViewModel : BaseNavigationViewModel
    {
        #region Readonly Variables

        /// <summary>
        /// The subscription tokens are kept in fields because MvvmCross messenger subscriptions
        /// last only as long as their token is referenced.
        /// </summary>
        readonly MvxSubscriptionToken _currentSkiToken;
        MvxSubscriptionToken _updatedActivitySubscription;

        #endregion Readonly Variables

        public SkiDetailsViewModel()
        {
            _currentSkiToken = SubscribeOnMainThread<CurrentSkiChangedMessage>(OnCurrentSkiChanged);
            _updatedActivitySubscription = SubscribeOnMainThread<UpdatedActivityMessage>(OnUpdatedActivityMessage);

            ActivityStore.RefreshCurrentSkiInfo(SkiStore.CurrentSki);
        }

        private void OnUpdatedActivityMessage(UpdatedActivityMessage message)
        {
            ActivityStore.RefreshCurrentSkiInfo(SkiStore.CurrentSki);
        }

        private void OnCurrentSkiChanged(CurrentSkiChangedMessage message)
        {
            ActivityStore.RefreshCurrentSkiInfo(SkiStore.CurrentSki);
        }

        public ICommand ActivitySelectedCommand
        {
            get { return new MvxCommand<BindableActivityModel>(DoSelectActivity);     }
        }

        private void DoSelectActivity(BindableActivityModel activityModel)
        {
            // The selection travels through the store, not as a navigation parameter;
            // ShowViewModel below passes none.
            ActivityStore.CurrentActivity = activityModel;
            ShowViewModel<PostTrackingViewModel>();

        }
        public ICommand DeleteSkiCommand
        {
            get { return new MvxCommand<int>(DoDeleteSki); }
        }

        private void DoDeleteSki(int skiId)
        {
            Mvx.Trace("Delete ski requested for {0}", skiId);
        }
    }
}
