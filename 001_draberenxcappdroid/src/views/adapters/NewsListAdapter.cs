/*
 * MvvmCross list adapter for news rows: the base adapter binds an item into the news row layout,
 * and the heading text is then turned from HTML markup into plain text.
 */
using System;
using Android.Content;
using Android.Graphics;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Android.Views;
using Chance.MvvmCross.Plugins.UserInteraction;
using Chance.MvvmCross.Plugins.UserInteraction.Droid;
using MvvmCross.Plugins.DownloadCache;
using draberen.xc.app.droid.views.baseviews;
using Android.Text;
using Java.Lang;

namespace draberen.xc.app.droid.views.adapters
{
    public class NewsListAdapter : MvxAdapter
    {
        public NewsListAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
			var view = base.GetBindableView(convertView, source, Resource.Layout.news_list_row);
			var textView = view.FindViewById<CustomFontTextView>(Resource.Id.textViewNewsHeading);
		    // The heading that binding just set is parsed as HTML and read back as plain text with
		    // its ends trimmed, so tags are stripped; e.g. "<b>Race</b> " becomes "Race".
		    textView.Text = Html.FromHtml(textView.Text).ToString().Trim();
            return view;
        }
    }
}
