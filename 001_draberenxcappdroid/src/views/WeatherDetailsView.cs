using System;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Views;
using Draberen.XC.Core.ViewModels;
using Android.Locations;
using Draberen.XC.Core;
using MvvmCross.Platform;

namespace draberen.xc.app.droid.views
{
    [Activity(Label = "Weather", ScreenOrientation = ScreenOrientation.Portrait)]
    public class WeatherDetailsView : BaseView<WeatherDetailsViewModel>
    {
        /// <summary>
        /// The error is reported through the app's error reporter, which needs no view model, so
        /// it is reported even when base.OnCreate throws before the view model is set.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                SetContentView(Resource.Layout.WeatherDetailsView);
            }
            catch (Exception exc)
            {
                Mvx.Resolve<IErrorReporter>().ReportError(exc.Message);
            }
        }
    }
}
