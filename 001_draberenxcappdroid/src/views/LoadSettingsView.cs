using Android.App;
using Android.Content.PM;
using Android.OS;
using Draberen.XC.Core.ViewModels;

namespace draberen.xc.app.droid.views
{
    /// <summary>
    /// Shown while LoadSettingsViewModel loads the types; the view model then moves on to My
    /// Draberen.
    /// </summary>
    [Activity(Label = "Draberen XC", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoadSettingsView : BaseView<LoadSettingsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.LoadSettingsView);
        }
    }
}
