using System;
using System.Linq;
using MvvmCross.Platform;
using global::Android.App;
using global::Android.Content;
using global::Android.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.BindingContext;
using Draberen.XC.Core.Converters;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Models;
using Draberen.XC.Core.ViewModels;
using draberen.xc.app.droid.views.baseviews;
using draberen.xc.app.droid.views.dialogs;
using global::Android.Util;
using global::Android.Views.InputMethods;
using global::Android.OS;
using draberen.xc.app.droid.Helpers;
using global::Android.Graphics;
using global::Android.Widget;

namespace draberen.xc.app.droid.views
{
    /// <summary>
    /// NoHistory removes this screen from the back stack once the user leaves it.
    /// </summary>
    [Activity(Label = "Prepare Ski",
        NoHistory = true,
        ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class PrepareSkiView : BaseFragmentActivity<PrepareSkiViewModel>
    {
        private InfoDialogView _infoDialog;
        private string _currentTemperature;
        private WeatherModel _currentWeatherModel;

        /// <summary>
        /// The getter reads straight from the store. The setter looks up the symbol type by id and
        /// moves the spinner to it; an unknown id leaves the spinner unchanged. The selection
        /// raises ItemSelected, which writes the same symbol back into the store.
        /// </summary>
        public int CurrentWeatherSymbolTypeId
        {
            get { return ViewModel.WeatherStore.CurrentWeather.SymbolId; }
            set
            {
                var weatherSymbolType = ViewModel.TypesStore.WeatherSymbolTypes.FirstOrDefault(wst => wst.Id == value);
                if (weatherSymbolType != null)
                {
                    var spinner = FindViewById<MvxSpinner>(Resource.Id.cmbWeatherSymbol);
                    var index = spinner.Adapter.GetPosition(weatherSymbolType);
                    spinner.SetSelection(index);
                }
            }
        }

        /// <summary>
        /// The setter caches the value and writes it straight into the temperature text view.
        /// </summary>
        public string CurrentTemperature
        {
            get { return _currentTemperature; }
            set
            {
                _currentTemperature = value;
                var txt = FindViewById<CustomFontTextView>(Resource.Id.txtTemperature);
                txt.Text = _currentTemperature;
            }
        }

        /// <summary>
        /// Target of the binding set up in OnViewModelSet. A null model is stored but leaves the
        /// spinner and the temperature text as they were.
        /// </summary>
        public WeatherModel CurrentWeatherModel
        {
            get { return _currentWeatherModel; }
            set
            {
                _currentWeatherModel = value;
                if (_currentWeatherModel != null)
                {
                    this.CurrentWeatherSymbolTypeId = _currentWeatherModel.SymbolId;
                    this.CurrentTemperature = _currentWeatherModel.TemperatureText;
                }
            }
        }

        private LocationOrchestratorBase Orchestrator { get; set; }

        public override View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            // Android calls this for every view the layout inflater creates, so the transition
            // override runs many times during inflation.
            this.OverridePendingTransition(Resource.Animation.pull_in_right, Resource.Animation.push_out_left);
            return base.OnCreateView(parent, name, context, attrs);
        }

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.prepareski);
            // Setup runs right after the layout is set and before the handlers and the binding are
            // attached.
            ViewModel.Setup();

            FindViewById<Button>(Resource.Id.waxbutton).Click += waxButton_Click;
            FindViewById<Button>(Resource.Id.weatherbutton).Click += weatherButton_Click;
            var spinner = FindViewById<MvxSpinner>(Resource.Id.cmbWeatherSymbol);
            spinner.ItemSelected += WeatherSymbolSpinner_ItemSelected;
            spinner.Touch += WeatherSymbol_Touch;
            FindViewById<CustomFontTextView>(Resource.Id.txtTemperature).Touch += Temperature_Touch;

            // The weather shown follows the store's current weather through CurrentWeatherModel.
            this.CreateBindingSet<PrepareSkiView, PrepareSkiViewModel>()
                .Bind(this).For(v => v.CurrentWeatherModel).To(vm => vm.WeatherStore.CurrentWeather)
                .Apply();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The view model is cached and OnDestroy detaches it, so each visit attaches it again.
            ViewModel.Attach();
            // The orchestrator is resolved from the container and shared; warm-up and location
            // updates start here, unless there are no skis, and are restarted on each resume.
            Orchestrator = Mvx.Resolve<LocationOrchestratorBase>();
            if (!ViewModel.NoSkiExistsMode)
            {
                Orchestrator.IsPreTrackingWatching = true;
                Orchestrator.StartWarmup(ViewModel);
            }
            // The weather store's location is updated even when no skis exist.
            Orchestrator.UpdateWeatherStoreLocation();
        }

        /// <summary>
        /// With no skis, a dialog that cannot be cancelled is shown, and its action runs
        /// MyDraberenMenuClickCommand. Otherwise warm-up restarts; on first launch this follows the
        /// start already made in OnCreate.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (ViewModel.NoSkiExistsMode)
            {
                FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
                _infoDialog = new InfoDialogView("You must add at least one skipair to use Tracking", ViewModel.MyDraberenMenuClickCommand)
                {
                    Cancelable = false
                };
                _infoDialog.Show(transaction, "INFODIALOG");
            }
            else
            {
                Orchestrator.IsPreTrackingWatching = true;
                Orchestrator.StartWarmup(ViewModel);
            }
        }

        protected override void OnDestroy()
        {
            // The orchestrator is shared, so watching stops and its view model reference is
            // cleared before the activity is torn down; the view model is detached last.
            Orchestrator.IsPreTrackingWatching = false;
            Orchestrator.PrepareSkiViewModel = null;
            base.OnDestroy();

            ViewModel.Detach();
        }

        private void waxButton_Click(object sender, EventArgs e)
        {
            ViewModel.SelectedAdjustWaxPocket.Execute(null);
        }

        private void weatherButton_Click(object sender, EventArgs e)
        {
            ViewModel.WeatherMenuClickCommand.Execute(null);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Back opens the home screen in a new task instead of leaving this screen.
        /// </summary>
        public override void OnBackPressed()
        {
            Intent homeIntent = new Intent(Intent.ActionMain);
            homeIntent.AddCategory(Intent.CategoryHome);
            homeIntent.SetFlags(ActivityFlags.NewTask);
            StartActivity(homeIntent);
        }

        private void WeatherSymbolSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The position indexes WeatherSymbolTypes directly, so the spinner items must be in
            // the same order. Both the symbol name and the id are written to the store's current
            // weather.
            var weatherSymbolType = ViewModel.TypesStore.WeatherSymbolTypes[e.Position];
            ViewModel.WeatherStore.CurrentWeather.Symbol = weatherSymbolType.SymbolTypeName;
            ViewModel.WeatherStore.CurrentWeather.SymbolId = weatherSymbolType.Id;
        }

        private void WeatherSymbol_Touch(object sender, View.TouchEventArgs e)
        {
            // Marks the current weather as touched. Handled stays false so the spinner still
            // processes the touch and opens its list.
            ViewModel.WeatherStore.CurrentWeather.Touch();
            e.Handled = false;
        }

        private void Temperature_Touch(object sender, View.TouchEventArgs e)
        {
            // Same as for the spinner: the weather is marked as touched, and the touch is left
            // unhandled so the view still receives it.
            ViewModel.WeatherStore.CurrentWeather.Touch();
            e.Handled = false;
        }
    }
}
