/*
 * MvvmCross list adapter that inflates and binds every item with the activity row layout, whatever
 * template the list asks for.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using ModernHttpClient;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Plugins.DownloadCache;

namespace draberen.xc.app.droid.views.adapters
{
    public class ActivityListAdapter : MvxAdapter
    {
        public ActivityListAdapter(Context context, IMvxAndroidBindingContext bindingContext, DisplayMetrics metrics)
            : base(context, bindingContext)
        {
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
			// The incoming templateId is dropped, so every row comes from activity_list_row.
			return base.GetBindableView(convertView, source, Resource.Layout.activity_list_row);
        }
    }
}
