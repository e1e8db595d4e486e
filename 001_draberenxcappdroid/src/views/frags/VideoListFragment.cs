using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Draberen.XC.Core.ViewModels;

namespace draberen.xc.app.droid.views.frags
{
    /// <summary>
    /// The video list of VideoListView. It gets the activity's view model through
    /// SetFragmentViewModel; tapping a video plays it through PlaySelectedVideo.
    /// </summary>
    public class VideoListFragment : BaseFragment<VideoListViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.YouTubeList, null);
        }
    }
}
