/*
 * Drives the screen where a skier gets ready before GPS tracking starts. The user picks a
 * technique (skating or classic), a wax (hard or klister), a snow temperature (warm or cold) and a
 * snow age (new or old). Each choice looks up the matching type in TypesStore and copies it onto
 * ActivityStore.CurrentPreparingActivity and into the store's current value. GPS state from the
 * location provider and the snow choices together decide IsReadyToStartTracking and StatusText.
 * Setup must run first to create the preparing activity and restore earlier choices. Starting
 * tracking attaches a weather log, starts the activity and moves to the tracking view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Models;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Draberen.XC.Core.ViewModels
{
    public class PrepareSkiViewModel : BaseNavigationViewModel
    {
        /// <summary>
        /// Resolved once in the constructor. It is the only source of GPS enabled or disabled
        /// changes for this view model.
        /// </summary>
        readonly ILocationProvider _locationProvider;

        #region fields

        /// <summary>
        /// Raw fix flag as last assigned. Readers go through HasGpsFix, which also requires GPS to
        /// be enabled.
        /// </summary>
        private bool _hasGpsFix;
        private string _gpsStatusText;
        private string _statusText;

        /// <summary>
        /// The selection flags come in pairs: skating/classic, hard wax/klister, warm/cold,
        /// new/old. The Do* methods set both flags of a pair together, so after any selection
        /// exactly one flag of that pair is true. Before the first selection both are false.
        /// </summary>
        private bool _isSkatingSelected;
        private bool _isClassicSelected;
        private bool _isHardWaxSelected;
        private bool _isKlisterSelected;

        private bool _isWarmSelected;
        private bool _isColdSelected;
        private bool _isNewSelected;
        private bool _isOldSelected;

        private bool _isReadyToStartTracking;

        #endregion

        /// <summary>
        /// When there is no current ski, Setup skips creating the activity and restoring the
        /// buttons, and only loads the weather.
        /// </summary>
        public bool NoSkiExistsMode
        {
            get { return SkiStore.CurrentSki == null; }
        }

        /// <summary>
        /// Starts true, so readiness checks treat GPS as on until the provider raises
        /// GpsEnabledStatusChanged.
        /// </summary>
        private bool _isGpsEnabled = true;

        public PrepareSkiViewModel()
        {
            _locationProvider = Mvx.Resolve<ILocationProvider>();
            Attach();
        }

        /// <summary>
        /// The event subscription holds a reference to this instance, so call Detach directly when
        /// the handler should be removed before the provider goes away.
        /// </summary>
        ~PrepareSkiViewModel()
        {
            Detach();
        }

        public void Attach()
        {
            // Removing a handler that was never added does nothing in C#. Detaching first means
            // repeated Attach calls never subscribe the handler twice.
            Detach();

            if (_locationProvider != null)
            {
                _locationProvider.GpsEnabledStatusChanged += HandleGpsEnabledChanged;
            }
        }

        public void Detach()
        {
            if (_locationProvider != null)
            {
                _locationProvider.GpsEnabledStatusChanged -= HandleGpsEnabledChanged;
            }
        }

        private void HandleGpsEnabledChanged(object sender, bool isEnabled)
        {
            // isEnabled is the new GPS-enabled state.
            IsGpsEnabled = isEnabled;
        }

        /// <summary>
        /// The preparing activity must exist before InitializeButtons runs, because the selection
        /// methods write their results onto CurrentPreparingActivity.
        /// </summary>
        public void Setup()
        {
            if (!NoSkiExistsMode)
            {
                ActivityStore.CreateOrUpdatePreparingActivity(SkiStore.CurrentSki.Id, UserStore.CurrentUser);

                InitializeButtons();
            }

            WeatherStore.Load();
        }

        /// <summary>
        /// Restores the previous choices from TypesStore by calling the same Do* methods a user tap
        /// would. Those methods also write the values back to the stores and to the new preparing
        /// activity. The calls run in order: wax, then technique, then snow, then a final readiness
        /// update.
        /// </summary>
        private void InitializeButtons()
        {
            // Any wax type other than one named "Klister", including no stored wax type at all,
            // restores as hard wax.
            if (TypesStore.CurrentWaxType != null && TypesStore.CurrentWaxType.Name == "Klister")
            {
                DoSelectKlister();
            }
            else
            {
                DoSelectHardWax();
            }

            // Both sides are lowercased, so the match ignores case. For example, a product model
            // "Race SKATE 2" contains "skate" and selects skating even when the stored activity
            // type is Classic.
            if ((SkiStore.CurrentSki.ProductModel != null && SkiStore.CurrentSki.ProductModel.ToLower().Contains("Skate".ToLower())) ||
                (TypesStore.CurrentActivityType != null && TypesStore.CurrentActivityType.ActivityType1 == "Skating"))
            {
                DoSkatingSelected();
            }
            else
            {
                DoClassicSelected();
            }

            // A known snow name sets both temperature and age. Any other name sets only the
            // temperature, so IsSnowConfigSet stays false until the user picks new or old. With no
            // stored snow type, neither pair is set.
            if (TypesStore.CurrentSnowType != null)
            {
                if (TypesStore.CurrentSnowType.ConditionType == "WarmSnowConditions")
                {
                    if (TypesStore.CurrentSnowType.Name == "New wet snow")
                    {
                        DoSelectWarm();
                        DoSelectNew();
                    }
                    else if (TypesStore.CurrentSnowType.Name == "Re-frozen wet snow")
                    {
                        DoSelectWarm();
                        DoSelectOld();
                    }
                    else
                    {
                        DoSelectWarm();
                    }
                }
                else if (TypesStore.CurrentSnowType.ConditionType == "ColdSnowConditions")
                {
                    if (TypesStore.CurrentSnowType.Name == "New fallen cold snow")
                    {
                        DoSelectCold();
                        DoSelectNew();
                    }
                    else if (TypesStore.CurrentSnowType.Name == "Re-frozen cold snow")
                    {
                        DoSelectCold();
                        DoSelectOld();
                    }
                    else
                    {
                        DoSelectCold();
                    }
                }
            }

            UpdateReadyToStartTrackingStatus();
        }

        /// <summary>
        /// Checks run in priority order, and the first match wins. A disabled GPS always blocks
        /// tracking. Readiness also needs a resolved SnowType. When ready, StatusText is left
        /// unchanged and keeps the last message. Example: GPS enabled, warm and new chosen, no fix
        /// yet. The second and third checks fail because there is no fix, and the fourth fails
        /// because snow is set, so the result is "Waiting for GPS fix".
        /// </summary>
        private void UpdateReadyToStartTrackingStatus()
        {
            if (!IsGpsEnabled)
            {
                StatusText = "Enable your GPS to start tracking";
                IsReadyToStartTracking = false;
                return;
            }

            if (SnowType != null && IsSnowConfigSet && HasGpsFix)
            {
                IsReadyToStartTracking = true;
                return;
            }

            if (!IsSnowConfigSet && !HasGpsFix)
            {
                StatusText = "Missing snow selection and waiting for GPS fix";
                IsReadyToStartTracking = false;
                return;
            }

            if (!IsSnowConfigSet)
            {
                StatusText = "Missing snow selection. GPS is fixed";
                IsReadyToStartTracking = false;
                return;
            }

            StatusText = "Waiting for GPS fix";
            IsReadyToStartTracking = false;
        }

        /// <summary>
        /// Takes the first ActivityTypes entry whose ActivityType1 matches the selected technique.
        /// </summary>
        private void DetermineAndSaveSelectedActivityType()
        {
            ActivityType selectedActivityType = null;

            if (IsClassicSelected)
            {
                selectedActivityType = TypesStore.ActivityTypes.FirstOrDefault(t => t.ActivityType1 == "Classic");
            }
            else if (IsSkatingSelected)
            {
                selectedActivityType = TypesStore.ActivityTypes.FirstOrDefault(t => t.ActivityType1 == "Skating");
            }

            // If neither technique is selected or nothing matches, an error is logged and both the
            // activity and TypesStore keep their earlier values.
            if (selectedActivityType == null)
            {
                Mvx.Trace(MvxTraceLevel.Error, "DetermineAndSaveSelectedActivityType: Failed to a returntype");
                return;
            }

            if (ActivityStore.CurrentPreparingActivity != null)
            {
                ActivityStore.CurrentPreparingActivity.ActivityType = selectedActivityType.ActivityType1;
                ActivityStore.CurrentPreparingActivity.ActivityTypeDescription = selectedActivityType.Description;
                ActivityStore.CurrentPreparingActivity.ActivityTypeId = selectedActivityType.Id;
                ActivityStore.CurrentPreparingActivity.ActivityTypeName = selectedActivityType.Name;
            }

            TypesStore.CurrentActivityType = selectedActivityType;
        }

        /// <summary>
        /// Maps the warm/cold and new/old pairs to one of six snow type names. When only a
        /// temperature is chosen, it looks for the "[Disconnected selected]" entry of that
        /// condition type.
        /// </summary>
        private void DetermineAndSaveSelectedSnowType()
        {
            SnowTypeDTO selectedSnowType = null;

            if (IsWarmSelected)
            {
                if (IsNewSelected)
                {
                    selectedSnowType = TypesStore.SnowTypes.FirstOrDefault(t => t.ConditionType == "WarmSnowConditions" && t.Name == "New wet snow");
                }
                else if (IsOldSelected)
                {
                    selectedSnowType = TypesStore.SnowTypes.FirstOrDefault(t => t.ConditionType == "WarmSnowConditions" && t.Name == "Re-frozen wet snow");
                }
                else
                {
                    selectedSnowType = TypesStore.SnowTypes.FirstOrDefault(t => t.ConditionType == "WarmSnowConditions" && t.Name == "[Disconnected selected]");
                }
            }
            else if (IsColdSelected)
            {
                if (IsNewSelected)
                {
                    selectedSnowType = TypesStore.SnowTypes.FirstOrDefault(t => t.ConditionType == "ColdSnowConditions" && t.Name == "New fallen cold snow");
                }
                else if (IsOldSelected)
                {
                    selectedSnowType = TypesStore.SnowTypes.FirstOrDefault(t => t.ConditionType == "ColdSnowConditions" && t.Name == "Re-frozen cold snow");
                }
                else
                {
                    selectedSnowType = TypesStore.SnowTypes.FirstOrDefault(t => t.ConditionType == "ColdSnowConditions" && t.Name == "[Disconnected selected]");
                }
            }

            // When nothing matches, SnowType and the stores keep their previous values. A match
            // requires CurrentPreparingActivity to exist, since it is written here without a null
            // check.
            if (selectedSnowType != null)
            {
                SnowType = selectedSnowType;
                ActivityStore.CurrentPreparingActivity.SnowTypeId = SnowType.Id;
                ActivityStore.CurrentPreparingActivity.SnowTypeDescription = SnowType.Description;
                ActivityStore.CurrentPreparingActivity.SnowTypeName = SnowType.Name;
                ActivityStore.CurrentPreparingActivity.SnowTypeConditionType = SnowType.ConditionType;

                TypesStore.CurrentSnowType = selectedSnowType;
            }
        }

        /// <summary>
        /// Copies the current WaxType onto the preparing activity and into TypesStore. A null
        /// WaxType, meaning no wax type with the wanted name was found, is only logged.
        /// </summary>
        private void SaveSelectedWaxType()
        {
            if (WaxType != null)
            {
                ActivityStore.CurrentPreparingActivity.WaxTypeId = WaxType.Id;
                ActivityStore.CurrentPreparingActivity.WaxTypeName = WaxType.Name;
                ActivityStore.CurrentPreparingActivity.WaxTypeDescription = WaxType.Description;

                TypesStore.CurrentWaxType = WaxType;
            }
            else
            {
                Mvx.Trace(MvxTraceLevel.Error, "No WaxType selected - cannot assign to preparing activity");
            }
        }

        /// <summary>
        /// Adds the ski and navigate command.
        /// </summary>
        public ICommand AddSkiAndNavigateCommand
        {
            // Each command getter builds a new MvxCommand every time it is read. The command
            // carries no state, so every instance behaves the same.
            get { return new MvxCommand<string>(DoAddSkiAndNavigate); }
        }

        /// <summary>
        /// Executes the add ski and navigate command.
        /// </summary>
        /// <param name="serial">The serial.</param>
        private void DoAddSkiAndNavigate(string serial)
        {
            // The serial is passed on as the serialOfSkiToAdd navigation parameter.
            ShowViewModel<MyDraberenViewModel>(new { serialOfSkiToAdd = serial });
        }

        public ICommand UserUpdatedCurrentWeatherCommand
        {
            get { return new MvxCommand(DoUserUpdatedCurrentWeather); }
        }

        private void DoUserUpdatedCurrentWeather()
        {
            WeatherStore.CurrentWeather.Touch();
        }

        public ICommand SkatingSelectedCommand
        {
            get { return new MvxCommand(DoSkatingSelected); }
        }

        private void DoSkatingSelected()
        {
            IsSkatingSelected = true;
            IsClassicSelected = false;
            DetermineAndSaveSelectedActivityType();
        }

        public ICommand ClassicSelectedCommand
        {
            get { return new MvxCommand(DoClassicSelected); }
        }

        private void DoClassicSelected()
        {
            IsSkatingSelected = false;
            IsClassicSelected = true;
            DetermineAndSaveSelectedActivityType();
        }

        public ICommand UpdateCurrentWeatherCommand
        {
            // The async lambda starts the weather update. The command returns before the update
            // finishes.
            get { return new MvxCommand<Coordinate>(async coord => await DoUpdateCurrentWeatherAsync(coord)); }
        }

        private async Task DoUpdateCurrentWeatherAsync(Coordinate coordinate)
        {
            // Latitude, longitude and altitude are passed separately from the coordinate the
            // command receives.
            await WeatherStore.SetLocationAndUpdateAsync(coordinate.Latitude, coordinate.Longitude, coordinate.Altitude);
        }

        public ICommand SelectWarmCommand
        {
            get { return new MvxCommand(DoSelectWarm); }
        }

        /// <summary>
        /// Temperature and age are independent pairs. Choosing warm keeps any new or old choice,
        /// then re-resolves the snow type and readiness.
        /// </summary>
        private void DoSelectWarm()
        {
            IsWarmSelected = true;
            IsColdSelected = false;
            DetermineAndSaveSelectedSnowType();
            UpdateReadyToStartTrackingStatus();
        }

        public ICommand SelectColdCommand
        {
            get { return new MvxCommand(DoSelectCold); }
        }

        private void DoSelectCold()
        {
            IsWarmSelected = false;
            IsColdSelected = true;
            DetermineAndSaveSelectedSnowType();
            UpdateReadyToStartTrackingStatus();
        }

        public ICommand SelectNewCommand
        {
            get { return new MvxCommand(DoSelectNew); }
        }

        /// <summary>
        /// Age choices likewise keep the current temperature choice and re-resolve the snow type
        /// and readiness.
        /// </summary>
        private void DoSelectNew()
        {
            IsNewSelected = true;
            IsOldSelected = false;
            DetermineAndSaveSelectedSnowType();
            UpdateReadyToStartTrackingStatus();
        }

        public ICommand SelectOldCommand
        {
            get { return new MvxCommand(DoSelectOld); }
        }

        private void DoSelectOld()
        {
            IsOldSelected = true;
            IsNewSelected = false;
            DetermineAndSaveSelectedSnowType();
            UpdateReadyToStartTrackingStatus();
        }

        public ICommand SelectKlisterCommand
        {
            get { return new MvxCommand(DoSelectKlister); }
        }

        /// <summary>
        /// WaxType becomes the first wax type named "Klister", or null if there is none, before it
        /// is saved.
        /// </summary>
        private void DoSelectKlister()
        {
            IsKlisterSelected = true;
            IsHardWaxSelected = false;
            WaxType = TypesStore.WaxTypes.Where(arg => arg.Name == "Klister").FirstOrDefault();
            SaveSelectedWaxType();
        }

        public ICommand SelectHardWaxCommand
        {
            get { return new MvxCommand(DoSelectHardWax); }
        }

        private void DoSelectHardWax()
        {
            IsKlisterSelected = false;
            IsHardWaxSelected = true;
            // With the null-conditional operator, a null WaxTypes list leaves WaxType null instead
            // of throwing, and the save step then logs the error.
            WaxType = TypesStore.WaxTypes?.Where(arg => arg.Name == "Hard").FirstOrDefault();
            SaveSelectedWaxType();
        }

        public ICommand StartTrackingCommand
        {
            get { return new MvxCommand(DoStartTracking); }
        }

        /// <summary>
        /// Builds one weather log from the current weather. Snow temperature takes the same air
        /// temperature value. ObservationDateTime is local time.
        /// </summary>
        private void DoStartTracking()
        {
            var newWeatherLog = new WeatherLogDTO()
            {
                AirTemperature = WeatherStore.CurrentWeather.Temperature,
                SnowTemperature = WeatherStore.CurrentWeather.Temperature,
                ObservationDateTime = DateTime.Now,
                WeatherSymbolTypeId = WeatherStore.CurrentWeather.SymbolId,
                WeatherSymbolTypeName = WeatherStore.CurrentWeather.Symbol
            };

            var weatherLogList = new List<WeatherLogDTO>();
            weatherLogList.Add(newWeatherLog);

            // This replaces any weather logs already on the activity with a list holding only the
            // new entry. The summary fields copy the same values.
            ActivityStore.CurrentPreparingActivity.WeatherLogs = weatherLogList;
            ActivityStore.CurrentPreparingActivity.WeatherDate = newWeatherLog.ObservationDateTime;
            ActivityStore.CurrentPreparingActivity.WeatherTemperature = newWeatherLog.AirTemperature;
            ActivityStore.CurrentPreparingActivity.WeatherType = newWeatherLog.WeatherSymbolTypeName;

            // The weather fields are written first so the activity carries them when it starts.
            ActivityStore.StartCurrentPreparingActivity(UserStore.CurrentUser);

            // The orchestrator flag is set before navigation so it is already true when the
            // tracking view model comes up.
            Mvx.Resolve<LocationOrchestratorBase>().IsStarting = true;
            ShowViewModel<TrackingViewModel>();
        }

        public ICommand SelectedAdjustWaxPocket
        {
            get { return new MvxCommand(DoSelectAdjustWaxPocket); }
        }

        private void DoSelectAdjustWaxPocket()
        {
            ShowViewModel<WaxHelperViewModel>();
        }

        /// <summary>
        /// HasGpsFix is raised too, because its getter depends on _isGpsEnabled. There is no
        /// equality check, so every assignment notifies and recomputes readiness.
        /// </summary>
        public bool IsGpsEnabled
        {
            get => _isGpsEnabled;
            set
            {
                _isGpsEnabled = value;
                RaisePropertyChanged(() => IsGpsEnabled);
                RaisePropertyChanged(() => HasGpsFix);
                UpdateReadyToStartTrackingStatus();
            }
        }

        public bool HasGpsFix
        {
            // A fix reported while GPS is disabled reads as false. For example, _hasGpsFix true
            // and _isGpsEnabled false gives false.
            get => _hasGpsFix && _isGpsEnabled;
            set
            {
                _hasGpsFix = value;
                RaisePropertyChanged(() => HasGpsFix);
                UpdateReadyToStartTrackingStatus();
            }
        }

        public string GpsStatusText
        {
            get => _gpsStatusText;
            set
            {
                _gpsStatusText = value;
                RaisePropertyChanged(() => GpsStatusText);
            }
        }

        public string StatusText
        {
            get => _statusText;
            set
            {
                _statusText = value;
                RaisePropertyChanged(() => StatusText);
            }
        }

        public bool IsSkatingSelected
        {
            get => _isSkatingSelected;
            set
            {
                _isSkatingSelected = value;
                RaisePropertyChanged(() => IsSkatingSelected);
            }
        }

        public bool IsClassicSelected
        {
            get => _isClassicSelected;
            set
            {
                _isClassicSelected = value;
                RaisePropertyChanged(() => IsClassicSelected);
            }
        }

        public bool IsHardWaxSelected
        {
            get => _isHardWaxSelected;
            set
            {
                _isHardWaxSelected = value;
                RaisePropertyChanged(() => IsHardWaxSelected);
            }
        }

        public bool IsKlisterSelected
        {
            get => _isKlisterSelected;
            set
            {
                _isKlisterSelected = value;
                RaisePropertyChanged(() => IsKlisterSelected);
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification. It is set by the wax selection
        /// methods and read when saving.
        /// </summary>
        public WaxType WaxType { get; set; }

        /// <summary>
        /// The snow flag setters also raise IsSnowConfigSet, because that value is derived from all
        /// four flags.
        /// </summary>
        public bool IsWarmSelected
        {
            get => _isWarmSelected;
            set
            {
                _isWarmSelected = value;
                RaisePropertyChanged(() => IsWarmSelected);
                RaisePropertyChanged(() => IsSnowConfigSet);
            }
        }

        public bool IsColdSelected
        {
            get => _isColdSelected;
            set
            {
                _isColdSelected = value;
                RaisePropertyChanged(() => IsColdSelected);
                RaisePropertyChanged(() => IsSnowConfigSet);
            }
        }

        public bool IsNewSelected
        {
            get => _isNewSelected;
            set
            {
                _isNewSelected = value;
                RaisePropertyChanged(() => IsNewSelected);
                RaisePropertyChanged(() => IsSnowConfigSet);
            }
        }

        public bool IsOldSelected
        {
            get => _isOldSelected;
            set
            {
                _isOldSelected = value;
                RaisePropertyChanged(() => IsOldSelected);
                RaisePropertyChanged(() => IsSnowConfigSet);
            }
        }

        /// <summary>
        /// The last snow type that resolved successfully. It is only replaced on a match, and is
        /// null until the first match.
        /// </summary>
        private SnowTypeDTO SnowType { get; set; }

        /// <summary>
        /// Needs one flag from each pair. For example, warm alone gives false, and warm with old
        /// gives true.
        /// </summary>
        public bool IsSnowConfigSet => (IsWarmSelected || IsColdSelected) && (IsNewSelected || IsOldSelected);


        /// <summary>
        /// Assigned only by UpdateReadyToStartTrackingStatus. Bindings read it to enable starting.
        /// </summary>
        public bool IsReadyToStartTracking
        {
            get => _isReadyToStartTracking;
            set
            {
                _isReadyToStartTracking = value;
                RaisePropertyChanged(() => IsReadyToStartTracking);
            }
        }
    }
}
