/*
 * Shows a toast from any thread by posting its creation to the application's synchronization
 * context, using the application context rather than an activity.
 */
using Android.App;
using Android.Widget;
using System.Threading;

namespace draberen.xc.app.droid.Helpers
{
    public static class ToastHelper
    {
        public static void MakeText(string text, ToastLength toastLength = ToastLength.Short)
        {
            Application.SynchronizationContext.Post(_ => Toast.MakeText(Application.Context, text, toastLength).Show(), null);
        }
    }
}
