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

namespace draberen.xc.app.droid.views
{
    [Activity(Label = "Weather", ScreenOrientation = ScreenOrientation.Portrait)]
    public class WeatherDetailsView : BaseView<WeatherDetailsViewModel>
    {
        /// <summary>
        /// If an exception occurs before base.OnCreate has set the view model, ViewModel may be
        /// null inside the catch.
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
                ViewModel.ReportError(exc.Message);
            }
        }
    }
}
