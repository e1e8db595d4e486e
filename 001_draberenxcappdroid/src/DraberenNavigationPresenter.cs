/*
 * Routes MvvmCross navigation requests on Android. A request first goes to any fragment host
 * registered for its view model type, and only when no host accepts it does the presenter open an
 * activity. Six top-level view models are started with NewTask and ClearTop flags, so activities
 * stacked above an existing instance of the target are cleared. All other types go through the
 * base presenter. After showing, the presenter may finish the current activity, depending on which
 * activity is current and what is being opened. RegisterFragmentHost must be called before Show
 * for fragment routing to apply to that type.
 */
using System.Collections.Generic;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using Android.App;
using Android.Content;
using Draberen.XC.Core;
using draberen.xc.app.droid.views;
using Android.OS;
using Android.Views;
using System;
using draberen.xc.app.droid.views.baseviews;

namespace draberen.xc.app.droid
{
    public class DraberenNavigationPresenter : MvxAndroidViewPresenter, IDraberenNavigationPresenter
    {
        /// <summary>
        /// Holds one host per view model type; registering again for the same type replaces the
        /// earlier host.
        /// </summary>
        private readonly Dictionary<Type, IFragmentHost> _fragmentHostMap = new Dictionary<Type, IFragmentHost>();

        public override void Show(MvxViewModelRequest request)
        {
            IFragmentHost fragmentHost;
            if (_fragmentHostMap.TryGetValue(request.ViewModelType, out fragmentHost))
            {
                // A host that returns false falls through to the activity path below, the same as
                // a type with no registered host.
                if (fragmentHost.ShowFragment(request))
                {
                    // Returning here also skips the finish check at the end, so the current
                    // activity stays open when a fragment handles the request.
                    return;
                }
            }
            if (typeof(WaxHelperViewModel) == request.ViewModelType ||
                typeof(PrepareSkiViewModel) == request.ViewModelType ||
                typeof(MyDraberenViewModel) == request.ViewModelType ||
                typeof(MyActivitiesViewModel) == request.ViewModelType ||
                typeof(NewsListViewModel) == request.ViewModelType ||
                typeof(VideoListViewModel) == request.ViewModelType)
            {
                var intent = CreateIntentForRequest(request);
                intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
                Show(intent);
            }
            else
            {
                base.Show(request);
            }

            // Finishes the current activity unless it is MyDraberenView or the target is a
            // second-level screen; leaving TrackingView always finishes it. For example, opening
            // NewsItemViewModel keeps the current activity, so Back returns to it.
            if (IsActivityReadyForFinish() &&
                (
                    (!IsFromMyDraberen(Activity) && !IsNotFirstLevelViewModel(request.ViewModelType)) ||
                    IsFromTrackingView(Activity)
                )
            )
            {
                Activity.Finish();
            }
        }

        private bool IsActivityReadyForFinish()
        {
            return Activity != null && !Activity.IsFinishing && !Activity.IsDestroyed;
        }

        private bool IsFromMyDraberen(Activity currentActivity)
        {
            return currentActivity.GetType() == typeof(MyDraberenView);
        }

        private bool IsNotFirstLevelViewModel(Type viewModelType)
        {
            return viewModelType == typeof(MapViewModel) ||
                viewModelType == typeof(GrindViewModel) ||
                viewModelType == typeof(NewsItemViewModel) ||
                viewModelType == typeof(PostTrackingViewModel);
        }

        private bool IsFromTrackingView(Activity currentActivity)
        {
            return currentActivity.GetType() == typeof(TrackingView);
        }

        public void RegisterFragmentHost(Type viewModelType, IFragmentHost host)
        {
            _fragmentHostMap[viewModelType] = host;
        }
    }
}
