using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Draberen.XC.Core.ViewModels;
using draberen.xc.app.droid.views.adapters;

namespace draberen.xc.app.droid.views.frags
{
    /// <summary>
    /// The activity list of MyActivitiesView. It gets the activity's view model through
    /// SetFragmentViewModel; choosing an activity runs ActivitySelectedCommand.
    /// </summary>
    public class MyActivitiesFragment : BaseFragment<MyActivitiesViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.activitieslist, null);

            // The adapter takes over the bound activities and shows each in the activity row.
            var listView = view.FindViewById<MvxListView>(Resource.Id.activitieslist);
            listView.Adapter = new ActivityListAdapter(Activity, (IMvxAndroidBindingContext)BindingContext, Activity.Resources.DisplayMetrics);
            return view;
        }
    }
}
