/*
 * MvvmCross list adapter that checks the requested template id and then binds every ski item into
 * the ski pair row layout.
 */
using Android.Content;
using Android.Graphics;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Android.Views;
using MvvmCross.Plugins.DownloadCache;
using System;
using ModernHttpClient;

namespace draberen.xc.app.droid.views.adapters
{
    public class SkiListAdapter : MvxAdapter
    {
        public SkiListAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            // A template id of zero or below throws ArgumentOutOfRangeException, even though any
            // accepted id is then replaced by the ski pair row layout.
            if (templateId <= 0)
                throw new ArgumentOutOfRangeException(nameof(templateId));

            templateId = Resource.Layout.skipair_list_skipair_row;
            return base.GetBindableView(convertView, source, templateId);
        }
    }
}
