/*
 * Activity that shows one news item as HTML in a WebView, with the header back button bound to the
 * view model's Close command. OnViewModelSet reads ViewModel.NewsItem, so the item must be set by
 * the time that method runs.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Webkit;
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

namespace draberen.xc.app.droid.views
{
    [Android.App.Activity(Label = "News", NoHistory = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class NewsItemView : BaseFragmentActivity<NewsItemViewModel>
    {
        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            SetContentView(Resource.Layout.NewsItemView);

            var closeButton = FindViewById<ImageView>(Resource.Id.headerActivityBackButton);
            var header = FindViewById<LinearLayout>(Resource.Id.header_container);
            // Invisible hides the header but keeps its space in the layout, unlike Gone.
            if (header != null)
                header.Visibility = ViewStates.Invisible;

            this.CreateBindingSet<NewsItemView, NewsItemViewModel>()
                .Bind(closeButton).For("Click").To(vm => vm.Close)
                .Apply();

            var content = FindViewById<WebView>(Resource.Id.newsitem_body_webview);
            // The item's Link is the base URL, so relative links and images in ContentEncoded
            // resolve against the article's own address.
            content.LoadDataWithBaseURL(
                ViewModel.NewsItem.Link, 
                ViewModel.NewsItem.ContentEncoded, 
                "text/html", 
                "UTF-8", 
                "");

            content.SetWebViewClient(new NewsWebViewClient(this));
        }

        private class NewsWebViewClient : WebViewClient
        {
            private readonly Context _context;
            public NewsWebViewClient(Context context)
            {
                _context = context;
            }
            [Obsolete("deprecated")]
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // Returning true marks every navigation as handled, so tapping a link inside the
                // article leaves the page as it is.
                return true;
            }
        }
    }
}
