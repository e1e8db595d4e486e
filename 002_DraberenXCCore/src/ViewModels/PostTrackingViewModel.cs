/*
 * Shows and edits a finished ski activity after tracking. On construction it subscribes to
 * current-ski messages, points the ski store at the activity's ski pair, and loads the activity
 * from ActivityStore. Setting Activity pulls the route list, flattens the route coordinates for
 * the map, and formats distance, duration, speed, pace and dates into bound text properties. Edits
 * to name, description and rating set HasChanges. The save methods validate the store's current
 * activity, send it to the server, and clear HasChanges after success or a bad-request reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FluentValidation.Results;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Models;
using Draberen.XC.Core.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.ViewModels
{
    public class PostTrackingViewModel : BaseNavigationViewModel
    {
        /// <summary>
        /// Keeps the messenger subscription for OnCurrentSkiChanged referenced for the view model's
        /// lifetime, since MvvmCross messenger subscriptions last only while their token is held.
        /// </summary>
        private readonly MvxSubscriptionToken _currentSkiChangedSubscription;
        /// <summary>
        /// Used by DoValidateActivity, which validates ActivityStore.CurrentActivity rather than
        /// the Activity property.
        /// </summary>
        private readonly ActivityModelDTOValidator _validator = new ActivityModelDTOValidator();

        #region properties
        private string _distanceText;
        public string DistanceText
        {
            get => _distanceText;
            set
            {
                _distanceText = value;
                RaisePropertyChanged(() => DistanceText);
            }
        }

        private string _averageSpeedText;
        public string AverageSpeedText
        {
            get => _averageSpeedText;
            set
            {
                _averageSpeedText = value;
                RaisePropertyChanged(() => AverageSpeedText);
            }
        }

        private string _averagePaceText;
        public string AveragePaceText
        {
            get => _averagePaceText;
            set
            {
                _averagePaceText = value;
                RaisePropertyChanged(() => AveragePaceText);
            }
        }

        private string _dateText;
        public string DateText
        {
            get => _dateText;
            set
            {
                _dateText = value;
                RaisePropertyChanged(() => DateText);
            }
        }

        private string _endText;
        public string EndText
        {
            get => _endText;
            set
            {
                _endText = value;
                RaisePropertyChanged(() => EndText);
            }
        }

        private string _startText;
        public string StartText
        {
            get => _startText;
            set
            {
                _startText = value;
                RaisePropertyChanged(() => StartText);
            }
        }

        private string _durationText;
        public string DurationText
        {
            get => _durationText;
            set
            {
                _durationText = value;
                RaisePropertyChanged(() => DurationText);
            }
        }

        /// <summary>
        /// Reads and writes straight through to Activity.ActivityEvaluation, so both must be
        /// non-null before the view binds. HasChanges is only ever set to true here when the text
        /// differs. It is cleared only by the save methods.
        /// </summary>
        public string EvaluationDescription
        {
            get => Activity.ActivityEvaluation.ActivityDescription;
            set
            {
                if (value != EvaluationDescription)
                    HasChanges = true;

                Activity.ActivityEvaluation.ActivityDescription = value;
                RaisePropertyChanged(() => EvaluationDescription);
            }
        }

        /// <summary>
        /// Setting the value it already holds, for example 3 when the rating is 3, leaves
        /// HasChanges as it was but still raises the change notification.
        /// </summary>
        public int EvaluationOverall
        {
            get => Activity.ActivityEvaluation.Overall;
            set
            {
                if (value != EvaluationOverall)
                    HasChanges = true;

                Activity.ActivityEvaluation.Overall = value;
                RaisePropertyChanged(() => EvaluationOverall);
            }
        }

        /// <summary>
        /// Same pass-through pattern as the evaluation properties, writing to
        /// Activity.ActivityName.
        /// </summary>
        public string ActivityName
        {
            get => Activity.ActivityName;
            set
            {
                if (value != ActivityName)
                    HasChanges = true;

                Activity.ActivityName = value;
                RaisePropertyChanged(() => ActivityName);
            }
        }

        private bool _hasChanges;

        public bool HasChanges
        {
            get => _hasChanges;
            set
            {
                _hasChanges = value;
                RaisePropertyChanged(() => HasChanges);
            }
        }

        private BindableActivityModel _activity;

        /// <summary>
        /// The order in the setter matters. Routes must be assigned before BindValues, which sums
        /// over Routes. RaiseAllPropertiesChanged then refreshes the pass-through properties such
        /// as ActivityName. A null value throws when RouteInfoList is read.
        /// </summary>
        public BindableActivityModel Activity
        {
            get => _activity;
            set
            {
                _activity = value;
                Routes = _activity.RouteInfoList;
                BindValues();
                this.RaiseAllPropertiesChanged();
            }
        }

        private ICollection<RouteInfoModelDTO> _routes;

        /// <summary>
        /// Each assignment rebuilds Coordinates from scratch, appending every route's coordinates
        /// in collection order.
        /// </summary>
        private ICollection<RouteInfoModelDTO> Routes
        {
            get => _routes;
            set
            {
                _routes = value;
                _coordinates = new List<Coordinate>();
                // With null routes, Coordinates stays an empty list and no notification is raised
                // here. The Activity setter still raises all properties afterwards.
                if (_routes is null)
                    return;
                foreach (var route in _routes)
                    _coordinates.AddRange(route.ExtractCoordinates());
                RaisePropertyChanged(() => Coordinates);
            }
        }

        private List<Coordinate> _coordinates;
        public List<Coordinate> Coordinates => _coordinates;

        private SkiPairModelDTO _skiForActivity;
        public SkiPairModelDTO SkiForActivity
        {
            get => _skiForActivity;
            set
            {
                _skiForActivity = value;
                RaisePropertyChanged(() => SkiForActivity);
            }
        }

        /// <summary>
        /// The Id of the store's current activity decides the state. A positive Id gives
        /// UpdateToServer, and zero or a negative Id gives SaveToServer.
        /// </summary>
        private SaveOption SaveOptionState
        {
            get
            {
                if (ActivityStore.CurrentActivity.Id > 0)
                    return SaveOption.UpdateToServer;
                return SaveOption.SaveToServer;
            }
        }

        private enum SaveOption
        {
            None,
            SaveToServer,
            UpdateToServer
        }

        /// <summary>
        /// True only when SaveOptionState is None.
        /// </summary>
        public bool SaveOptionHidden => SaveOptionState is SaveOption.None;

        /// <summary>
        /// A positive Id gives None, which hides the option. Zero or a negative Id offers
        /// DiscardLocal.
        /// </summary>
        private DeleteOption DeleteOptionState
        {
            get
            {
                if (ActivityStore.CurrentActivity.Id > 0)
                    return DeleteOption.None;
                return DeleteOption.DiscardLocal;
            }
        }

        private enum DeleteOption
        {
            None,
            DiscardLocal,
            DeleteFromServer
        }


        public bool DeleteOptionHidden => DeleteOptionState is DeleteOption.None;

        /// <summary>
        /// True while the store still holds a tracking activity. Assigning true does nothing.
        /// Assigning false clears the store's tracking activity and notifies the view.
        /// </summary>
        public bool IsRecentlyTracked
        {
            get => !(ActivityStore.CurrentTrackingActivity is null);
            set
            {
                if (value)
                    return;
                ActivityStore.CurrentTrackingActivity = null;
                RaisePropertyChanged(() => IsRecentlyTracked);
            }
        }
        #endregion

        /// <summary>
        /// The subscription is made first. When the store's current ski differs from the activity's
        /// ski pair, SkiForActivity is not set here and is left to OnCurrentSkiChanged. When the
        /// skis already match, it is assigned directly.
        /// </summary>
        public PostTrackingViewModel()
        {
            _currentSkiChangedSubscription = SubscribeOnMainThread<CurrentSkiChangedMessage>(OnCurrentSkiChanged);

            if (SkiStore.CurrentSki.Id != ActivityStore.CurrentActivity.SkiPairId)
                SkiStore.SetCurrentSki(ActivityStore.CurrentActivity.SkiPairId);
            else
                SkiForActivity = SkiStore.CurrentSki;

            Activity = ActivityStore.CurrentActivity;
        }

        /// <summary>
        /// Totals come from the routes, but duration, speed and pace come from the activity's start
        /// and end dates, so the two sources can disagree.
        /// </summary>
        private void BindValues()
        {
            // Metres as an integer sum of route distances; it is divided by 1000 for kilometre
            // texts.
            var totalDistance = 0;
            var totalDuration = new TimeSpan();
            if (Routes != null && Routes.Count > 0)
            {
                var startDate = Routes.First().StartDateTime;
                var endDate = Routes.Last().EndDateTime;
                foreach (var route in Routes)
                {
                    totalDistance += route.Distance;
                    totalDuration += route.Duration;
                }
            }
            // A negative span, with end before start, fails the guard below, so speed and pace
            // stay 0.
            var activityDuration = Activity.EndDate - Activity.StartDate;

            float avgSpeed = 0;
            float avgPace = 0;
            // Speed and pace use the span between the activity's start and end, not the summed
            // route durations. So pauses between routes count as time. Seconds are cut to whole
            // seconds first. Example: 10000 m over 3600 s gives 10 km / 1 h = 10 km/h, and pace 60
            // min / 10 km = 6 min per km. Zero distance or under one whole second leaves both at
            // 0, which avoids dividing by zero.
            if (totalDistance > 0 && (int)activityDuration.TotalSeconds > 0)
            {
                var kms = decimal.Divide(totalDistance, 1000);
                var hours = decimal.Divide((int)activityDuration.TotalSeconds, 3600);

                avgSpeed = (float)decimal.Divide(kms, hours);
                avgPace = (float)decimal.Divide(decimal.Divide((int)activityDuration.TotalSeconds, 60), kms);
            }

            // The hh specifier shows only the hours part, so days are dropped. For example, 25 h
            // 30 min displays as 01:30:00.
            DurationText = activityDuration.ToString(@"hh\:mm\:ss");
            StartText = Activity.StartDate.ToString("MMM dd, yyyy - HH:mm");
            EndText = Activity.EndDate.ToShortTimeString();
            DateText = Activity.StartDate.ToShortDateString();
            // InvariantCulture keeps a dot as the decimal separator whatever the device culture.
            // Values are rounded to two places. For example, 12340 m becomes "12.34".
            AverageSpeedText = Math.Round(avgSpeed, 2).ToString(System.Globalization.CultureInfo.InvariantCulture);
            AveragePaceText = Math.Round(avgPace, 2).ToString(System.Globalization.CultureInfo.InvariantCulture);
            DistanceText = Math.Round((float)totalDistance / 1000, 2).ToString(System.Globalization.CultureInfo.InvariantCulture); //to kms
        }



        /// <summary>
        /// Runs on the main thread through SubscribeOnMainThread. It reads the ski from SkiStore
        /// and ignores the message contents.
        /// </summary>
        private void OnCurrentSkiChanged(CurrentSkiChangedMessage message)
        {
            SkiForActivity = SkiStore.CurrentSki;
        }

        /// <summary>
        /// Each read of the property builds a new command instance.
        /// </summary>
        public ICommand MapClickCommand
        {
            get
            {
                return new MvxCommand(DoMapClick);
            }
        }

        private void DoMapClick()
        {
            ShowViewModel<MapViewModel>();
        }

        /// <summary>
        /// Runs the update path. The ViewModelResult it returns is dropped when triggered through
        /// this command.
        /// </summary>
        public ICommand SaveUpdateActivityCommand
        {
            get
            {
                return new MvxCommand(async () => await DoSaveUpdatedActivity());
            }
        }

        /// <summary>
        /// Passes the validation result to the base Validate. Callers check IsValid immediately
        /// after awaiting this.
        /// </summary>
        private async Task DoValidateActivity(bool raiseValidationMessage)
        {
            var validationResult = _validator.Validate(ActivityStore.CurrentActivity);
            await Validate(validationResult, raiseValidationMessage);

        }

        /// <summary>
        /// Validates and shows messages first; an invalid activity returns "Validation failed"
        /// without calling the server. IsSaving is passed as the busy flag. On success, HasChanges
        /// is cleared and an UpdatedActivityMessage is published with this view model as sender. A
        /// BadRequest reply also clears HasChanges, so the rejected edits no longer count as
        /// pending.
        /// </summary>
        public async Task<ViewModelResult> DoSaveUpdatedActivity()
        {
            await DoValidateActivity(true);
            if (IsValid)
            {
                var result = await ExecuteServiceResponseTaskAsync(
                    ActivityStore.SaveUpdatedActivityToServerAsync(ActivityStore.CurrentActivity),
                    () => IsSaving);
                if (result.IsSuccessful)
                {
                    HasChanges = false;
                    FireUpdatedActivity();
                }
                if (!result.IsSuccessful && result.ServiceStatusCode == ServiceResponseStatusCode.BadRequest)
                {
                    HasChanges = false;
                }
                return result.GetViewModelResultFromServiceResponse("Activity updated");
            }
            else
                return new ViewModelResult
                {
                    IsSuccess = false,
                    Message = "Validation failed"
                };
        }

        /// <summary>
        /// Resolves the messenger from the MvvmCross container at each call.
        /// </summary>
        private void FireUpdatedActivity()
        {
            Mvx.Resolve<IMvxMessenger>().Publish(new UpdatedActivityMessage(this));
        }

        /// <summary>
        /// Same validation and HasChanges rules as the update path, but no busy-flag expression is
        /// passed. On success it navigates with MyActivitiesMenuClickCommand instead of publishing
        /// a message.
        /// </summary>
        public async Task<ViewModelResult> DoSaveNewActivityAsync()
        {
            await DoValidateActivity(true);
            if (IsValid)
            {
                var result = await ExecuteServiceResponseTaskAsync(ActivityStore.SaveNewActivityToServerAsync(ActivityStore.CurrentActivity));
                if (result.IsSuccessful)
                {
                    HasChanges = false;
                    MyActivitiesMenuClickCommand.Execute(null);
                }
                if (!result.IsSuccessful && result.ServiceStatusCode == ServiceResponseStatusCode.BadRequest)
                {
                    HasChanges = false;
                }
                return result.GetViewModelResultFromServiceResponse("Activity created");
            }
            else
                return new ViewModelResult
                {
                    IsSuccess = false,
                    Message = "Validation failed"
                };
        }

        /// <summary>
        /// Takes the activity id as the command parameter.
        /// </summary>
        public ICommand DiscardDeleteActivityCommand
        {
            get
            {
                return new MvxCommand<int>(DoDiscardDeleteActivity);
            }
        }

        /// <summary>
        /// An id of zero or below is discarded from the local store, then
        /// MyActivitiesMenuClickCommand navigates away.
        /// </summary>
        public void DoDiscardDeleteActivity(int activityId)
        {
            if (activityId > 0)
            {
                throw new NotImplementedException("deleting of activities is not implemented yet");
            }
            else
            {
                ActivityStore.DiscardActivity(activityId);
            }
            MyActivitiesMenuClickCommand.Execute(null);
        }
    }
}
