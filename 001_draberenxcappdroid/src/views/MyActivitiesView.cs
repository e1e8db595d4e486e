/*
 * Shows the "My Activities" screen in portrait mode with the view model supplied by the base
 * activity. When the view model is set, the layout is loaded, the view model's GoToPostTracking is
 * bound to this activity's property of the same name, two fragments are given the view model, and
 * the background is applied. Setting that property to true starts PostTrackingView. Back presses
 * send the app to the home screen instead of closing it.
 */
using System;
using System.Runtime;
using Android.Views;
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using draberen.xc.app.droid.Helpers;

namespace draberen.xc.app.droid.views
{
    [Activity(Label = "My Activities", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyActivitiesView : BaseFragmentActivity<Draberen.XC.Core.ViewModels.MyActivitiesViewModel>
    {

        /// <summary>
        /// Base is not called, so this activity is not finished; an ActionMain intent with
        /// CategoryHome brings the launcher to the front.
        /// </summary>
        public override void OnBackPressed()
        {
            // Move back to native desktop
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionMain);
            intent.AddCategory(Android.Content.Intent.CategoryHome);
            intent.SetFlags(Android.Content.ActivityFlags.NewTask);
            this.StartActivity(intent);
        }
        
        public override View OnCreateView(View parent, string name, global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs)
        {            
            // This inflater callback runs for each view created from a layout, so the transition
            // is set again each time before the base creates the view.
            this.OverridePendingTransition(Resource.Animation.Fade_In_On, Resource.Animation.Fade_Out_On);
            return base.OnCreateView(parent, name, context, attrs);
        }

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.MyActivitiesView);

            // The getter always returns false, so the binding only acts as a trigger: the view
            // model setting true calls the setter below.
            this.CreateBindingSet<MyActivitiesView, Draberen.XC.Core.ViewModels.MyActivitiesViewModel>().Bind(this)
                .For(v => v.GoToPostTracking)
                .To(vm => vm.GoToPostTracking)
                .Apply();

            // These ids come from the layout set above, so this must follow SetContentView.
            this.SetFragmentViewModel(Resource.Id.myActivitiesFragment);
            this.SetFragmentViewModel(Resource.Id.toolbarView);

            // set background image
            var backgroundImage = this.FindViewById<View>(Resource.Id.mainview);
            Helpers.BackgroundHelper.SetBackground(backgroundImage);
        }

        /// <summary>
        /// Gets and Sets if user wants to go to the post tracking view
        /// </summary>
        public Boolean GoToPostTracking
        {
            get { return false; }
            // Only true has an effect; false is ignored.
            set
            {
                if (value)
                {
                    this.StartActivity(typeof(PostTrackingView));
                }
            }
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // CompactOnce makes the next full collection compact the large object heap, and
            // GC.Collect forces that collection now.
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect();
        }

        /// <summary>
        /// This and the lifecycle overrides below only forward to the base class.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
