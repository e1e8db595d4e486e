/*
 * Gives a view a background image that fills it. SetBackground subscribes a helper to the view's
 * layout changes. On each change of bounds, the helper scales a drawable resource so it covers the
 * view in both directions, cuts out a piece the size of the view, and assigns that as the
 * background. Nothing happens for a null view or a missing application context.
 */
using System;

using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Views;

namespace draberen.xc.app.droid.Helpers
{
    public class BackgroundHelper
    {
        public static void SetBackground(View view)
        {
            if (view == null)
                return;

            var context = Application.Context;
            if (context == null)
                return;

            // There is no unsubscribe, so each call on the same view adds another handler.
            var helper = new BackgroundHelper(view);

            view.LayoutChange += helper.OnLayoutChange;
        }

        private readonly View _view;

        private BackgroundHelper(View view)
        {
            _view = view;
        }

        public void OnLayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            // Layout passes that leave all four bounds unchanged are skipped, so the bitmap work
            // runs only when the view's size or position changes.
            if (e.Bottom != e.OldBottom || e.Top != e.OldTop || e.Left != e.OldLeft || e.Right != e.OldRight)
            {
                var context = Application.Context;

                var viewHeight = _view.Height;
                var viewWidth = _view.Width;

                using (var origDrawable = (BitmapDrawable)ContextCompat.GetDrawable(context, Resource.Drawable.global_window_background_adjusted))
                {
                    var origImg = origDrawable.Bitmap;
                    var origWidth = origImg.Width;
                    var origHeight = origImg.Height;

                    double ratioWidth = (double)viewWidth / (double)origWidth;
                    double ratioHeight = (double)viewHeight / (double)origHeight;
                    // Taking the larger ratio makes the image cover the view. For example, a
                    // 1000x2000 image in a 1080x1920 view gives ratios 1.08 and 0.96, so both
                    // sides scale by 1.08 to 1080x2160.
                    double biggestRatio = Math.Max(ratioWidth, ratioHeight);

                    // Rounded up, so a product just below the view's size still covers it.
                    int scaledWidth = (int)Math.Ceiling(origWidth * biggestRatio);
                    int scaledHeight = (int)Math.Ceiling(origHeight * biggestRatio);

                    // The crop starts at x 0 and y scaledHeight minus viewHeight, so the bottom of
                    // the image is kept and any extra width is cut from the right. In the example
                    // above, rows 240 to 2159 of the 2160 are kept.
                    using (Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(origImg, scaledWidth, scaledHeight, false))
                    using (Bitmap croppedBitmap = Bitmap.CreateBitmap(scaledBitmap, 0, scaledHeight - viewHeight, viewWidth, viewHeight))
                    using (var newDrawable = new BitmapDrawable(context.Resources, croppedBitmap))
                    {
                        _view.Background = newDrawable;
                    }
                }
            }
        }
    }
}
