using Android.Views;

namespace draberen.xc.app.droid.Helpers
{
    public static class ViewExtensions
    {
        /// <summary>
        /// Gives the view the app's background image, scaled to the view each time its bounds
        /// change; see BackgroundHelper.SetBackground.
        /// </summary>
        public static void SetBackground(this View view)
        {
            BackgroundHelper.SetBackground(view);
        }
    }
}
