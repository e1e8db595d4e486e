/*
 * Backs the wax helper screen for the current ski pair. LoadAsync reads the user's weight, makes
 * sure the ski's measurement readings are cached (downloading them if absent), and picks skating
 * or classic display and a wax type. It then calls LoadZones, which derives full and half camber
 * heights and three wax zones from readings matched to the combined user and extra weight. Each
 * change to UserWeight, WeightProgress or ExtraWeight reruns LoadZones. Choosing a wax type writes
 * it into the current preparing activity and into TypesStore, so the choice is restored on the
 * next load.
 */
using System;
using System.Collections.Generic;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Models;
using Draberen.XC.Core.Services;
using Draberen.XC.Core.Stores;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.ViewModels
{
    public class WaxHelperViewModel : BaseNavigationViewModel
    {
        /// <summary>
        /// Live instance count: raised in the constructor and lowered in the finalizer, with
        /// Interlocked because the finalizer runs on its own thread.
        /// </summary>
        public static int Counter;
        /// <summary>
        /// Kept in a field so the messenger subscription stays alive for as long as this view model
        /// does.
        /// </summary>
        private readonly MvxSubscriptionToken _currentSkiToken;


        public WaxHelperViewModel()
        {
            System.Threading.Interlocked.Increment(ref Counter);

            _currentSkiToken = this.SubscribeOnMainThread<CurrentSkiChangedMessage>(OnCurrentSkiChanged);
        }

        ~WaxHelperViewModel()
        {
            System.Threading.Interlocked.Decrement(ref Counter);
        }

        /// <summary>
        /// Requires UserStore.CurrentUser to be set, since its weight is read at once. Without a
        /// current ski it returns the failure result below and changes nothing else.
        /// </summary>
        public async Task<ViewModelResult> LoadAsync()
        {
            // These setters already run LoadZones, possibly before any measures exist; the
            // LoadZones call at the end recomputes with the downloaded data.
            UserWeight = UserStore.CurrentUser.Weight;
            ExtraWeight = 0;

            // Default result
            ViewModelResult response = new ViewModelResult
            {
                IsSuccess = false,
                Message = "You must add at least one skipair to use Wax Helper."
            };


            if (!NoSkiExistsMode)
            {
                // Register "preparing" activity
                ActivityStore.CreateOrUpdatePreparingActivity(SkiStore.CurrentSki.Id, UserStore.CurrentUser);
                // Download SkiMeasure data
                if (SkiStore.CurrentSki.SkiMeasures == null || SkiStore.CurrentSki.SkiMeasures.Count == 0)
                {
                    // The service result replaces the default response. Zone calculation still
                    // runs afterwards; with no measures, GetZones returns empty lists and the wax
                    // zones keep their previous values.
                    response = (await SkiStore.SetSkiMeasuresForCurrentSkiAsync(UserStore.CurrentUser)
                                    .ExecuteServiceResponseTaskAsync(this))
                              .GetViewModelResultFromServiceResponse(successMessage: "Measure data retrieved");
                }
                else
                {
                    response.IsSuccess = true;
                    response.Message = "Ski measure data retrieved from cache.";
                }


                // Case-insensitive substring match, so a model such as "Race Skate Pro" counts as
                // skating. Skating skis hide both hard wax and klister zones.
                if (SkiStore.CurrentSki.ProductModel != null && (SkiStore.CurrentSki.ProductModel.ToLower().Contains("Skate".ToLower())))
                {
                    IsSkatingSki = true;
                    HideHardWaxZones = true;
                    HideKlisterZones = true;
                }
                else
                {
                    IsSkatingSki = false;
                    HideKlisterZones = false;
                    // A wax type left in TypesStore by an earlier visit is restored. Any name
                    // other than "Klister", or no stored type, falls back to hard wax, whose
                    // command also sets HideHardWaxZones through the SelectedWaxType setter.
                    if (TypesStore.CurrentWaxType != null)
                    {
                        if (TypesStore.CurrentWaxType.Name == "Klister")
                        {
                            KlisterSelectedCommand.Execute(null);
                        }
                        else
                        {
                            HardWaxSelectedCommand.Execute(null);
                        }
                    }
                    else
                    {
                         HardWaxSelectedCommand.Execute(null);
                    }
                }


                // Calculate zones etc.
                LoadZones();
            }
            
            // Return
            return response;


        }

        /// <summary>
        /// Resets the weights only when the new ski already has cached measures. Otherwise zones
        /// are left as they are until LoadAsync downloads the data.
        /// </summary>
        private void OnCurrentSkiChanged(CurrentSkiChangedMessage message)
        {
            if (SkiStore.CurrentSki?.SkiMeasures != null && SkiStore.CurrentSki.SkiMeasures.Count > 0)
            {
                UserWeight = UserStore.CurrentUser.Weight;
                ExtraWeight = 0;
            }
        }

        public bool NoSkiExistsMode
        {
            get { return (SkiStore.CurrentSki == null); }
        }

        private double _weightProgress;
        /// <summary>
        /// The slider value is truncated for UserWeight, e.g. 72.9 gives 72. LoadZones runs twice
        /// per change: once through the UserWeight setter and again here.
        /// </summary>
        public double WeightProgress
        {
            get { return _weightProgress; }
            set
            {
                _weightProgress = value;
                UserWeight = (int)value;
                RaisePropertyChanged(() => WeightProgress);
                LoadZones();
            }
            
        }

        private double _extraWeight;
        public double ExtraWeight
        {
            get { return _extraWeight; }
            set
            {
                // Negative values are ignored with no change notification, so the field keeps its
                // previous value.
                if (value >= 0)
                {
                    _extraWeight = value;
                    int extraWeight = (int)Math.Round(_extraWeight);
                    // Pads the rounded weight to two digits, e.g. 5 gives "05" and 12 gives "12".
                    // Math.Round on a double rounds halves to even, so 2.5 shows "02".
                    if (extraWeight < 10)
                        ExtraWeightText = "0" + extraWeight;
                    else
                    {
                        ExtraWeightText = extraWeight.ToString();
                    }
                    RaisePropertyChanged(() => ExtraWeight);
                    LoadZones();
                }
            }
        }

        private string _extraWeightText;
        public string ExtraWeightText
        {
            get { return _extraWeightText; }
            set
            {
                _extraWeightText = value;
                RaisePropertyChanged(() => ExtraWeightText);
            }
        }


        public int WeightMax
        {
            // The bounds are 120% and 80% of the stored user weight, truncated, e.g. 75 kg gives
            // 90 and 60. The validator limits apply only when there is no current user.
            get { return UserStore.CurrentUser != null ? (int)(UserStore.CurrentUser.Weight * 1.2) : UserModelValidator.MaxWeight; }
        }

        public int WeightMin
        {
            get { return UserStore.CurrentUser != null ? (int)(UserStore.CurrentUser.Weight * 0.8) : UserModelValidator.MinWeight; }
        }
        

        private double _userWeight;
        public double UserWeight
        {
            get { return _userWeight; }
            set {
                _userWeight = value;
                UserWeightText = string.Format("{0} kg", value);
                RaisePropertyChanged(() => UserWeight);
                LoadZones();
            }
        }


        private string _userWeightText;
        public string UserWeightText
        {
            get { return _userWeightText; }
            set
            {
                _userWeightText = value;
                RaisePropertyChanged(() => UserWeightText);
            }
        }


        private bool _hideHardWaxZones;
        public bool HideHardWaxZones
        {
            get { return _hideHardWaxZones; }
            set
            {
                _hideHardWaxZones = value;
                RaisePropertyChanged(() => HideHardWaxZones);
            }
        }

        private bool _hideKlisterZones;
        public bool HideKlisterZones
        {
            get { return _hideKlisterZones; }
            set
            {
                _hideKlisterZones = value;
                RaisePropertyChanged(() => HideKlisterZones);
            }
        }

        private bool _isSkatingSki;
        public bool IsSkatingSki
        {
            get { return _isSkatingSki; }
            set
            {
                _isSkatingSki = value;
                RaisePropertyChanged(() => IsSkatingSki);
            }
        }



        /// <summary>
        /// Protected so subclasses can trigger a recompute. Exceptions are caught and reported
        /// because this runs inside property setters, where a throw would reach the binding layer.
        /// </summary>
        protected void LoadZones()
        {
            try
            {
                // Full camber uses the reading for the rounded total weight, halves away from
                // zero, e.g. 72.5 kg looks up 73.
                CamberFull = GetCamberHeight((int)Math.Round(UserWeight + ExtraWeight, MidpointRounding.AwayFromZero));

                if (!IsSkatingSki)
                {
                    CamberFull = CorrectCamberForClassicConventions(CamberFull);
                }

                // The total weight is split into two whole weights that bracket half of it, e.g.
                // 75 gives 38 and 37, and 74 gives 37 for both. The two readings are then
                // averaged.
                int weightHigh = (int)Math.Ceiling((UserWeight + ExtraWeight) / 2);
                int weightLow = (int)Math.Floor((UserWeight + ExtraWeight) / 2);

                decimal camberHigh = GetCamberHeight(weightHigh);
                decimal camberLow = GetCamberHeight(weightLow);

                CamberHalf = (camberHigh + camberLow) / 2;

                var zonesLow = GetZones(weightLow);
                var zonesHigh = GetZones(weightHigh);



                // Zones are computed only when both weights have exactly 11 readings. Otherwise
                // WaxZoneOne to WaxZoneThree keep their previous values.
                if (zonesHigh != null && zonesHigh.Count == 11 && zonesLow != null && zonesLow.Count == 11)
                {
                    // Each zone averages two readings taken by list index: zone one uses 3 and 6,
                    // zone two 5 and 8, zone three 7 and 10. Width is the sum of both magnitudes,
                    // converted to an int with Convert.ToInt32, which rounds halves to even.
                    WaxZoneOne = new WaxZoneModel
                    {
                        Position = 1,
                        Left = Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 3)),
                        Right = Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 6)),
                        Width = System.Convert.ToInt32(Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 3)) + Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 6)))
                    };

                    WaxZoneTwo = new WaxZoneModel
                    {
                        Position = 2,
                        Left = Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 5)),
                        Right = Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 8)),
                        Width = System.Convert.ToInt32(Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 5)) + Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 8)))
                    };

                    WaxZoneThree = new WaxZoneModel
                    {
                        Position = 3,
                        Left = Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 7)),
                        Right = Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 10)),
                        Width = System.Convert.ToInt32(Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 7)) + Math.Abs(InterPolateMeasure(zonesLow, zonesHigh, 10)))
                    };
                }
            }
            catch (Exception e)
            {
                ReportError(e.Message);
            }
        }


        /// <summary>
        /// Scales the camber by one minus its excess over 0.25. For example, 0.45 becomes 0.45 ×
        /// 0.8 = 0.36. A value of exactly 0.25 is unchanged, and 1.25 becomes 0.
        /// </summary>
        private decimal CorrectCamberForClassicConventions(decimal measuredCamber)
        {
            return measuredCamber * (1 - (measuredCamber - 0.25M));
        }

        /// <summary>
        /// The index is a position in each list as returned by GetZones, not the measure's Position
        /// field. For example, readings 12 and 14 average to 13.
        /// </summary>
        private decimal InterPolateMeasure(List<SkiPairMeasureDTO> measuresLow, List<SkiPairMeasureDTO> measuresHigh, int pointToInterpolate)
        {
            return (measuresLow[pointToInterpolate].Reading + measuresHigh[pointToInterpolate].Reading) / 2;
        }


        /// <summary>
        /// Returns every reading recorded at exactly this weight, in the stored order. The list is
        /// empty when there is no ski or no measures.
        /// </summary>
        public List<SkiPairMeasureDTO> GetZones(int weight)
        {
            if (SkiStore.CurrentSki?.SkiMeasures != null && SkiStore.CurrentSki.SkiMeasures.Count > 0)
            {
                return SkiStore.CurrentSki.SkiMeasures.Where(m => m.Weight == weight).ToList();
            }
            return new List<SkiPairMeasureDTO>();
        }


        /// <summary>
        /// The reading at Position 0 is used as the camber height. The method returns 0 when no
        /// reading exists at that weight, so the screen then shows "0 mm".
        /// </summary>
        public decimal GetCamberHeight(int weight)
        {
            if (SkiStore.CurrentSki?.SkiMeasures != null && SkiStore.CurrentSki.SkiMeasures.Count > 0)
            {
                SkiPairMeasureDTO camberMeasure = SkiStore.CurrentSki.SkiMeasures.FirstOrDefault(x => x.Weight == weight && x.Position == 0);
                if (camberMeasure != null)
                {
                    return camberMeasure.Reading;
                }
            }
            return 0;
        }



        public string CamberHalfText { 
            get
            {
                return _camberHalfText;
            }
            set
            {
                _camberHalfText = value; RaisePropertyChanged(() => CamberHalfText);
            }
        }
        public string CamberFullText
        {
            get
            {
                return _camberFullText;
            }
            set
            {
                _camberFullText = value; RaisePropertyChanged(() => CamberFullText);
            }
        }

        private string _camberHalfText;
        private string _camberFullText;
        private decimal _camberHalf;
        private decimal _camberFull;

        public decimal CamberHalf
        {
            get { return _camberHalf; }
            set { _camberHalf = value;
                // Rounded to two places and formatted with the invariant culture so the separator
                // is always a dot, e.g. 0.3751 shows "0.38 mm".
                CamberHalfText = $"{Math.Round(value, 2).ToString(System.Globalization.CultureInfo.InvariantCulture)} mm";
                RaisePropertyChanged(() => CamberHalf);
            }
        }

        public decimal CamberFull
        {
            get { return _camberFull; }
            set { _camberFull = value;
                CamberFullText = $"{Math.Round(value, 2).ToString(System.Globalization.CultureInfo.InvariantCulture)} mm";
                RaisePropertyChanged(() => CamberFull);
            }
        }



        private WaxZoneModel _waxZoneOne;
        public WaxZoneModel WaxZoneOne
        {
            get { return _waxZoneOne; }
            set
            {
                _waxZoneOne = value;
                RaisePropertyChanged(() => WaxZoneOne);
            }
        }

        private WaxZoneModel _waxZoneTwo;
        public WaxZoneModel WaxZoneTwo
        {
            get { return _waxZoneTwo; }
            set
            {
                _waxZoneTwo = value;
                RaisePropertyChanged(() => WaxZoneTwo);
            }
        }

        private WaxZoneModel _waxZoneThree;
        public WaxZoneModel WaxZoneThree
        {
            get { return _waxZoneThree; }
            set
            {
                _waxZoneThree = value;
                RaisePropertyChanged(() => WaxZoneThree);
            }
        }

        private WaxType _selectedWaxType;

        /// <summary>
        /// Precondition: ActivityStore.CurrentPreparingActivity must exist whenever a non-null type
        /// is set. LoadAsync creates it before running either command.
        /// </summary>
        public WaxType SelectedWaxType
        {
            get
            {
                return _selectedWaxType;
            }
            set
            {
                _selectedWaxType = value;
                if (_selectedWaxType != null)
                {
                    ActivityStore.CurrentPreparingActivity.WaxTypeId = _selectedWaxType.Id;
                    ActivityStore.CurrentPreparingActivity.WaxTypeName = _selectedWaxType.Name;
                    ActivityStore.CurrentPreparingActivity.WaxTypeDescription = _selectedWaxType.Description;
                }

                // When no type with the requested name exists, null is stored here too. The
                // activity is left untouched and hard wax zones are shown.
                TypesStore.CurrentWaxType = _selectedWaxType;
                RaisePropertyChanged(() => SelectedWaxType);
                RaisePropertyChanged(() => IsKlisterSelected);
                RaisePropertyChanged(() => IsHardWaxSelected);
                // Hard wax zones are hidden only while klister is chosen. The skating branch of
                // LoadAsync sets this directly instead of going through the commands.
                HideHardWaxZones = IsKlisterSelected;
            }
        }

        public bool IsKlisterSelected
        {
            get { return (SelectedWaxType != null && SelectedWaxType.Name == "Klister"); }
        }

        public bool IsHardWaxSelected
        {
            get { return (SelectedWaxType != null && SelectedWaxType.Name == "Hard"); }
        }




        /// <summary>
        /// Each read returns a new command. The wax type is found by exact, case-sensitive name.
        /// </summary>
        public ICommand KlisterSelectedCommand
        {
            get
            {
                return new MvxCommand(delegate
                {
                    SelectedWaxType = TypesStore.WaxTypes.FirstOrDefault(w => w.Name == "Klister");
                    RaisePropertyChanged(() => IsKlisterSelected);
                    RaisePropertyChanged(() => IsHardWaxSelected);
                });
            }
        }

        public ICommand HardWaxSelectedCommand
        {
            get
            {
                return new MvxCommand(delegate
                {
                    SelectedWaxType = TypesStore.WaxTypes.FirstOrDefault(w => w.Name == "Hard");
                    RaisePropertyChanged(() => IsKlisterSelected);
                    RaisePropertyChanged(() => IsHardWaxSelected);
                });
            }
        }

        public ICommand AddSkiAndNavigateCommand
        {
            get
            {
                return new MvxCommand<string>(DoAddSkiAndNavigate);
            }
        }

        private void DoAddSkiAndNavigate(string serial)
        {
            // The serial is passed as the navigation parameter serialOfSkiToAdd.
            ShowViewModel<MyDraberenViewModel>(new { serialOfSkiToAdd = serial });
        }

        public ICommand SkiSelectedCommand
        {
            get { return new MvxCommand<SkiPairModelDTO>(DoSelectSki); }
        }

        private void DoSelectSki(SkiPairModelDTO ski)
        {
            // Resolves the store from the IoC container and selects the ski by id. A null ski
            // throws here.
            Mvx.Resolve<SkiStore>().SetCurrentSki(ski.Id);
        }
    }

}
