using Android.App;
using Android.Content.PM;
using MvvmCross.Droid.Views;

namespace draberen.xc.app.droid
{
    /// <summary>
    /// The launcher: shows the splash while MvvmCross runs Setup, then the app's start view model
    /// (LoadSettingsViewModel) is shown.
    /// </summary>
    [Activity(Label = "Draberen XC",
        MainLauncher = true,
        NoHistory = true,
        Theme = "@style/AppLaunch",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashScreen : MvxSplashScreenActivity
    {
        public SplashScreen()
            : base(Resource.Layout.SplashScreen)
        {
        }
    }
}
