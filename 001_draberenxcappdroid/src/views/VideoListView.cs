/*
 * Social-screen activity. It inflates the video list layout, hands view models to the recycler and
 * toolbar fragments, sets the background, and makes the Twitter, Facebook and YouTube icons open
 * their pages in whatever app handles the URL. It gives the YouTube player presenter this activity
 * as Parent, then runs LoadList.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Java.Lang;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using Draberen.XC.Core.ViewModels;
using draberen.xc.app.droid.views;
using draberen.xc.app.droid;
using Draberen.XC.Core.Interfaces.Presenters;
using Android.Graphics;
using Android.App;
using Android.Widget;
using draberen.xc.app.droid.Helpers;

namespace draberen.xc.app.droid.views
{
    [Android.App.Activity(Label = "Social", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class VideoListView : BaseFragmentActivity<VideoListViewModel>
    {
        /// <summary>
        /// Back sends the user to the home screen and never finishes this activity.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            intent.SetFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }

        public override View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            // Runs during layout inflation and only sets the fade transition before delegating to
            // the base.
            OverridePendingTransition(Resource.Animation.xc_fade_appear, Resource.Animation.xc_fade_disappear);

            return base.OnCreateView(parent, name, context, attrs);
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            SetContentView(Resource.Layout.VideoListView);
            this.SetFragmentViewModel(Resource.Id.videolist_recyclerview_container);
            this.SetFragmentViewModel(Resource.Id.toolbarView);
            BackgroundHelper.SetBackground(FindViewById(Resource.Id.videolist_layout));

            var twitter = FindViewById<ImageView>(Resource.Id.social_twitter_button);
            var fb = FindViewById<ImageView>(Resource.Id.social_fb_button);
            var youtube = FindViewById<ImageView>(Resource.Id.social_youtube_button);

            // Only the Twitter and Facebook icons are tinted black; the YouTube icon keeps its own
            // colors.
            twitter.SetColorFilter(Android.Graphics.Color.Black);
            fb.SetColorFilter(Android.Graphics.Color.Black);

            twitter.Click += (sender, e) =>
            {
                OpenUrl(this, "https://twitter.com/ExampleTeam");
            };

            fb.Click += (sender, e) =>
            {
                OpenUrl(this, "https://www.facebook.com/ExamplePage");
            };

            youtube.Click += (sender, e) =>
            {
                OpenUrl(this, "https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
            };

            var presenter = Mvx.Resolve<IYouTubePlayerPresenter>();
            // Parent is set before LoadList, so the presenter already has this activity when any
            // video is chosen.
            presenter.Parent = this;
            ViewModel.LoadList.Execute();
        }

        /// <summary>
        /// Opens the URL with an ACTION_VIEW intent started from parent. Any exception, such as
        /// ActivityNotFoundException when no app handles the link, is logged at Error level and the
        /// tap has no other effect.
        /// </summary>
        private void OpenUrl(Context parent, string url)
        {
            try
            {
                var uri = Android.Net.Uri.Parse(url);
                var intent = new Intent(Intent.ActionView, uri);
                parent.StartActivity(intent);
            }
            catch(System.Exception exc)
            {
                Mvx.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Error, "OpenUrl: {0} /n{1}", exc.Message, exc.StackTrace);
            }
        }
    }
}
