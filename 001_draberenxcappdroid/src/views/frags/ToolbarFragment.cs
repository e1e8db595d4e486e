/*
 * Toolbar fragment that binds the toolbar layout and marks one button as selected. OnInflate reads
 * the button id from the selectedButton XML attribute before OnCreateView runs. OnCreateView then
 * selects and disables that button and removes its click listener. HandleClick clears the
 * selection on the buttons in the list and selects the sender.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using draberen.xc.app.droid.views.baseviews;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;

namespace draberen.xc.app.droid.views.frags
{
    public class ToolbarFragment : MvxFragment
    {
        /// <summary>
        /// -1 means no button is chosen; FindViewById with -1 finds no view, so OnCreateView skips
        /// the selection.
        /// </summary>
        private int _selectedButtonId = -1;
        private readonly List<ImageButton> _buttons = new List<ImageButton>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.toolbar, null);

            var selectedButton = (ImageButton)view.FindViewById(_selectedButtonId);
            if (selectedButton != null)
            {
                selectedButton.Selected = true;
                selectedButton.Enabled = false;
                selectedButton.SetOnClickListener(null);
            }

            return view;
        }

        public void HandleClick(object sender, EventArgs e)
        {
            // The sender must be an ImageButton, or the cast below throws InvalidCastException.
            foreach (var button in _buttons)
            {
                button.Selected = false;
            }

            ((ImageButton)sender).Selected = true;
        }

        [Obsolete("deprecated")]
        public override void OnInflate(Activity activity, IAttributeSet attrs, Bundle savedInstanceState)
        {
            base.OnInflate(activity, attrs, savedInstanceState);

            TypedArray a = activity.ObtainStyledAttributes(attrs, Resource.Styleable.ToolbarFragment);
            // Falls back to -1 when the layout gives no selectedButton attribute.
            _selectedButtonId = a.GetResourceId(Resource.Styleable.ToolbarFragment_selectedButton, -1);
            // The TypedArray is recycled and disposed at once so the styled attribute buffer is
            // returned to the pool.
            a.Recycle();
            a.Dispose();
        }
    }
}
