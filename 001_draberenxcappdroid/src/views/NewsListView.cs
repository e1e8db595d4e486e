/*
 * Activity for the news list. It inflates the list layout, gives the toolbar fragment its view
 * model, attaches a news adapter to the list and runs the view model's LoadList command. Back
 * sends the user to the home screen instead of closing the activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using draberen.xc.app.droid.Extensions;
using draberen.xc.app.droid.Helpers;
using draberen.xc.app.droid.views.baseviews;
using draberen.xc.app.droid.views.dialogs;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using Draberen.XC.Core.ViewModels;
using Android.Runtime;
using Draberen.XC.Core.Interfaces.Presenters;
using MvvmCross.Platform;
using MvvmCross.Droid.Support.V4;
using Android.Support.V4.App;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using draberen.xc.app.droid.views.adapters;

namespace draberen.xc.app.droid.views
{
    [Android.App.Activity(Label = "News", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class NewsListView : BaseFragmentActivity<NewsListViewModel>
    {
        public override void OnBackPressed()
        {
            // Starting the home intent puts the app in the background without calling
            // base.OnBackPressed, so this activity is kept rather than finished.
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        public override View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            // Runs during layout inflation; it only sets the fade transition and leaves view
            // creation to the base.
            OverridePendingTransition(Resource.Animation.xc_fade_appear, Resource.Animation.xc_fade_disappear);

            return base.OnCreateView(parent, name, context, attrs);
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            SetContentView(Resource.Layout.newslist);
            this.SetFragmentViewModel(Resource.Id.toolbarView);

            // The adapter strips the HTML from the headings; the feed is read each time a view
            // model is set.
            var listView = FindViewById<MvxListView>(Resource.Id.newslist);
            // The adapter is set before LoadList runs, so loaded items are shown through it.
            listView.Adapter = new NewsListAdapter(this, (IMvxAndroidBindingContext)BindingContext);
            ViewModel.LoadList.Execute();
        }
    }
}
