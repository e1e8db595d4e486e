/*
 * Keeps the app's bindable list of activities, loads it from local storage and merges it with the
 * user's server copy. LoadAsync filters out activities of inactive skis, fetches the server list
 * and hands both to MergeRetrieved. When that reports changes, SaveMergedActivitiesAsync uploads
 * the local-only activities (negative ids), saves locally and replaces Activities and
 * CurrentActivity. A new activity is built by CreateOrUpdatePreparingActivity and moved into the
 * list by StartCurrentPreparingActivity. RefreshCurrentSkiInfo fills ActivitiesForSki and the
 * statistics table for one ski.
 */
using System;
using System.Linq;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Models;
using SolteVan.Common.Models.DTO;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Draberen.XC.Core.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using Draberen.XC.Core.Interfaces.Models;

namespace Draberen.XC.Core.Stores
{
	public class ActivityStore : BaseStore
	{
		/// <summary>
		/// The setter does not store the passed collection: it builds a new one ordered by
		/// StartDate, newest first, or an empty one for null. So Activities is never null after
		/// assignment, and later changes to the passed collection do not show here.
		/// </summary>
		private IObservableCollection<BindableActivityModel> _activities = new SimpleObservableCollection<BindableActivityModel>();
		public IObservableCollection<BindableActivityModel> Activities
		{
			get { return _activities; }
			private set
			{
				_activities = value;
				_activities = value != null
					? new SimpleObservableCollection<BindableActivityModel>(_activities.OrderByDescending(a => a.StartDate).ToList())
					: new SimpleObservableCollection<BindableActivityModel>();
				RaisePropertyChanged(() => Activities);
			}
		}

		/// <summary>
		/// Filled only by GetActivitiesForSki and read by UpdateStatistics.
		/// </summary>
		private IObservableCollection<BindableActivityModel> _activitiesForSki = new SimpleObservableCollection<BindableActivityModel>();
		public IObservableCollection<BindableActivityModel> ActivitiesForSki
		{
			get { return _activitiesForSki; }
			private set
			{
				_activitiesForSki = value;
				RaisePropertyChanged(() => ActivitiesForSki);
			}
		}

		/// <summary>
		/// SaveMergedActivitiesAsync repoints this to the server's copy when the activity it held
		/// is uploaded or found on the server.
		/// </summary>
		private BindableActivityModel _currentActivity;
		public BindableActivityModel CurrentActivity
		{
			get { return _currentActivity; }
			set
			{
				_currentActivity = value;
				RaisePropertyChanged(() => CurrentActivity);
			}
		}

		/// <summary>
		/// Set by CreateOrUpdatePreparingActivity and cleared by StartCurrentPreparingActivity,
		/// which needs it to be non-null.
		/// </summary>
		private BindableActivityModel _currentPreparingActivity;
		public BindableActivityModel CurrentPreparingActivity
		{
			get { return _currentPreparingActivity; }
			set
			{
				_currentPreparingActivity = value;
				RaisePropertyChanged(() => CurrentPreparingActivity);
			}
		}

		private BindableActivityModel _currentTrackingActivity;
		public BindableActivityModel CurrentTrackingActivity
		{
			get { return _currentTrackingActivity; }
			set
			{
				_currentTrackingActivity = value;
				RaisePropertyChanged(() => CurrentTrackingActivity);
			}
		}

		/// <summary>
		/// True only while SaveMergedActivitiesAsync uploads; the finally block resets it even when
		/// an upload throws.
		/// </summary>
		private bool _isAddingNewActivities;
		public bool IsAddingNewActivities
		{
			get { return _isAddingNewActivities; }
			set
			{
				_isAddingNewActivities = value;
				RaisePropertyChanged(() => IsAddingNewActivities);
			}
		}

		private bool _isUpdatingActivity;
		public bool IsUpdatingActivity
		{
			get { return _isUpdatingActivity; }
			set
			{
				_isUpdatingActivity = value;
				RaisePropertyChanged(() => IsUpdatingActivity);
			}
		}

		/// <summary>
		/// Local data is loaded first, so a caller without a user still gets the filtered local
		/// list. Example: with active ski ids {3, 7}, an activity with SkiPairId 5 is dropped.
		/// </summary>
		public async Task<ServiceResponseResult<IEnumerable<BindableActivityModel>>> LoadAsync(IEnumerable<SkiPairModelDTO> activeSkis)
		{
			var activeSkiIds = activeSkis.Select(s => s.Id).ToArray();
			Activities = FilterInactiveSkis(LoadFromLocalStore<BindableActivityModel>(), activeSkiIds);
			if (CurrentUser == null)
			{
				return new ServiceResponseResult<IEnumerable<BindableActivityModel>>
				{
					Result = Activities
				};
			}

			try
			{
				var serviceResponse = await ActivityService.GetActivitiesForUserAsync(this, CurrentUser);
				if (serviceResponse.IsSuccessful)
				{
					// Null when the server sends no result; MergeRetrieved then receives null.
					var retrievedActivities = serviceResponse.Result != null
						? FilterInactiveSkis(serviceResponse.Result, activeSkiIds).OrderByDescending(p => p.StartDate)
						: null;

					bool hadChanges;
					var mergedActivities = MergeRetrieved(Activities, retrievedActivities?.ToList(), out hadChanges);
					if (hadChanges)
					{
						await SaveMergedActivitiesAsync(mergedActivities);
					}
					// The caller gets the store's own list, not the raw server list. A failed
					// response is returned unchanged.
					serviceResponse.Result = Activities;
				}
				return serviceResponse;
			}
			catch (Exception ex)
			{
				return new ServiceResponseResult<IEnumerable<BindableActivityModel>>
				{
					Error = ex
				};
			}
		}

		/// <summary>
		/// Keeps activities whose SkiPairId is among the given ids; an empty id list yields an
		/// empty collection.
		/// </summary>
		private SimpleObservableCollection<BindableActivityModel> FilterInactiveSkis(
			IEnumerable<BindableActivityModel> allActivities, IEnumerable<int> activeSkiIds)
		{
			return new SimpleObservableCollection<BindableActivityModel>(allActivities.Where(activity => activeSkiIds.Contains(activity.SkiPairId)));
		}

		/// <summary>
		/// A positive id means the activity is on the server and a negative id means it is local
		/// only. Local activities of one second or less, and any with id zero, are neither uploaded
		/// nor kept. Example: ids 12, -1 (5 min) and -2 (0.5 s) give saved {12}, upload {-1}, and
		/// -2 disappears.
		/// </summary>
		private async Task SaveMergedActivitiesAsync(IObservableCollection<BindableActivityModel> mergedActivities)
		{
			var savedActivities =
				new SimpleObservableCollection<BindableActivityModel>(mergedActivities.Where(a => a.Id > 0).ToList());
			var newLocalActivities =
				new SimpleObservableCollection<BindableActivityModel>(
					mergedActivities.Where(a => (a.Id < 0 && a.Duration > TimeSpan.FromSeconds(1))).ToList());

			var newCurrentActivity = CurrentActivity;
			// Activities not yet on the server; each is taken off once it is found there or sent.
			var unsentActivities = newLocalActivities.ToList();

			IsAddingNewActivities = true;
			try
			{
				foreach (var newActivity in newLocalActivities)
				{
					// Reference comparison: this is the object CurrentActivity points to.
					bool isCurrentActivity = (newActivity == CurrentActivity);
					// A local activity that matches a saved one on CompareActivity is treated as
					// uploaded already, so the server copy replaces it and nothing is sent.
					var existingActivity =
						savedActivities.FirstOrDefault(oldActivity => CompareActivity(oldActivity, newActivity));
					if (existingActivity != null)
					{
						unsentActivities.Remove(newActivity);
						if (isCurrentActivity)
						{
							newCurrentActivity = existingActivity;
						}

						continue;
					}

					var serviceResponse = await ActivityService.CreateActivityAsync(this, newActivity, CurrentUser);
					if (serviceResponse.IsSuccessful && serviceResponse.Result != null)
					{
						unsentActivities.Remove(newActivity);
						// The server may answer with an id already in the saved list. The local
						// copy is then not added, so only the existing one remains.
						var alreadySavedActivity =
							savedActivities.FirstOrDefault(savedActivity => serviceResponse.Result.Id == savedActivity.Id);

						if (alreadySavedActivity != null)
						{
							if (isCurrentActivity)
							{
								newCurrentActivity = alreadySavedActivity;
							}

							continue;
						}

						// Adds the server's object and gives the local model the same id, so both
						// carry the server id.
						savedActivities.Add(serviceResponse.Result);
						newActivity.Id = serviceResponse.Result.Id;
						if (isCurrentActivity)
						{
							newCurrentActivity = serviceResponse.Result;
						}
					}

					// No network or unauthorized would fail the same way for every remaining
					// upload, so the loop stops. Unsent activities are then kept with their local
					// ids, so a later load sends them again.
					if (serviceResponse.IsSuccessful == false &&
					    (serviceResponse.ServiceStatusCode == ServiceResponseStatusCode.NoNetwork ||
					     serviceResponse.ServiceStatusCode == ServiceResponseStatusCode.Unauthorized))
					{
						break;
					}
				}
				// Unsent activities keep their negative ids; the Activities setter below re-sorts
				// them in with the rest.
				foreach (var unsentActivity in unsentActivities)
				{
					savedActivities.Add(unsentActivity);
				}
				SaveToLocalStore(savedActivities);
				Activities = savedActivities;
				// If the current activity was dropped for being too short, CurrentActivity still
				// points at it.
				CurrentActivity = newCurrentActivity;
			}
			catch (Exception ex)
			{
				MvxTrace.Error("SaveMergedActivitiesAsync failed: {0}", ex.Message);
				// Rethrown after logging; LoadAsync's catch turns it into an error response.
				throw;
			}
			finally
			{
				IsAddingNewActivities = false;
			}
		}

		/// <summary>
		/// Two activities match only if all four values are exactly equal; ids and every other
		/// field are ignored.
		/// </summary>
		private static bool CompareActivity(BindableActivityModel oldActivity, BindableActivityModel newActivity)
		{
			return (oldActivity.StartDate == newActivity.StartDate &&
			        oldActivity.EndDate == newActivity.EndDate &&
			        oldActivity.Duration == newActivity.Duration &&
			        oldActivity.Distance == newActivity.Distance);
		}

		/// <summary>
		/// The local store is rewritten from Activities whatever the server answered.
		/// </summary>
		public async Task<ServiceResponseResult<BindableActivityModel>> SaveUpdatedActivityToServerAsync(
			BindableActivityModel activity)
		{
			var result = await ActivityService.UpdateActivityAsync(this, activity, CurrentUser);
			SaveToLocalStore(Activities);
			return result;
		}

		/// <summary>
		/// The activity takes the server id on success, or on BadRequest when a result comes back.
		/// Otherwise it keeps its local id, so a later merge can upload it again.
		/// </summary>
		public async Task<ServiceResponseResult<BindableActivityModel>> SaveNewActivityToServerAsync(
			BindableActivityModel activity)
		{
			var result = await ActivityService.CreateActivityAsync(this, activity, CurrentUser);
			if (result.IsNotNullAndSuccesful())
			{
				activity.Id = result.Result.Id;
			}

			if (result.ServiceStatusCode == ServiceResponseStatusCode.BadRequest && result.Result != null)
			{
				activity.Id = result.Result.Id;
			}

			SaveToLocalStore(Activities);
			return result;
		}

		/// <summary>
		/// First throws InvalidOperationException when no activity has this id.
		/// </summary>
		public BindableActivityModel GetActivity(int id)
		{
			return Activities.First(a => a.Id == id);
		}

		#region Activities

		/// <summary>
		/// A new activity gets the next free negative id, which marks it as local only. An existing
		/// preparing activity is reused, and only its ski and start time change.
		/// </summary>
		public void CreateOrUpdatePreparingActivity(int skiPairId, UserModelDTO user)
		{
			if (CurrentPreparingActivity == null)
			{
				var emptyRouteInfoList = new List<RouteInfoModelDTO>();
				var newActivity = new BindableActivityModel
				{
					Id = GetNextFreeNegativeId(Activities, "Id"),
					ActivityEvaluation = new ActivityEvaluationModelDTO(),
					UserId = user.Id,
					SkiPairId = skiPairId,
					RouteInfoList = emptyRouteInfoList,
					WaxTypeId = 1,
					WaxZoneId = 86,
					SnowTypeId = 2,
					ActivityTypeId = 2,
					ActivityType = "Skating",
					ActivityName = "",
					StartDate = DateTime.Now,
					Duration = new TimeSpan(0, 0, 0),
					Distance = 0.0
				};
				CurrentPreparingActivity = newActivity;
			}
			else
			{
				CurrentPreparingActivity.SkiPairId = skiPairId;
				CurrentPreparingActivity.StartDate = DateTime.Now;
			}
		}

		public void StartCurrentPreparingActivity(UserModelDTO user)
		{
			// The default name is built from the preparing start date plus the lowercased type,
			// e.g. the time-of-day text followed by " skating".
			if (string.IsNullOrEmpty(CurrentPreparingActivity.ActivityName))
			{
				CurrentPreparingActivity.ActivityName =
					$"{StringUtilities.TimeOfDayText(CurrentPreparingActivity.StartDate)} {CurrentPreparingActivity.ActivityType.ToLower()}";
			}

			// Inserting at index 0 keeps the newest-first order, because the start date is set to
			// now just after.
			Activities.Insert(0, CurrentPreparingActivity);

			CurrentTrackingActivity = CurrentPreparingActivity;
			CurrentActivity = CurrentPreparingActivity;

			CurrentPreparingActivity = null;

			// All three references point to the same object, so the start date seen through
			// CurrentActivity is reset as well.
			CurrentTrackingActivity.StartDate = DateTime.Now;
		}

		public void GetActivitiesForSki(int skiPairId)
		{
			// An empty or null Activities gives an empty per-ski list instead of a query.
			if (Activities != null && Activities.Count > 0)
			{
				ActivitiesForSki =
					new SimpleObservableCollection<BindableActivityModel>(
						Activities.Where(a => a.SkiPairId == skiPairId).OrderByDescending(a => a.StartDate).ToList());
			}
			else
			{
				ActivitiesForSki = new SimpleObservableCollection<BindableActivityModel>();
			}
		}

		public void DiscardActivity(int activityId)
		{
			// Only activities with an id of zero or below can be removed; uploaded ones are only
			// logged.
			if (activityId > 0)
			{
				Mvx.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Error,
					"Cannot delete activity that has been uploaded to server, id:" + activityId);
				return;
			}

			var activity = Activities.FirstOrDefault(a => a.Id == activityId);
			if (activity != null)
			{
				Activities.Remove(activity);
				SaveToLocalStore(Activities);
			}
		}
		#endregion

		private DynamicStatisticsModel _statistics;
		public DynamicStatisticsModel Statistics
		{
			get { return _statistics; }
			set
			{
				_statistics = value;
				RaisePropertyChanged(() => Statistics);
			}
		}

		public void RefreshCurrentSkiInfo(SkiPairModelDTO ski)
		{
			// Must run first: UpdateStatistics reads ActivitiesForSki.
			GetActivitiesForSki(ski.Id);
			UpdateStatistics(ski);
		}

		private void UpdateStatistics(SkiPairModelDTO ski)
		{
			Statistics = CalculateStatistics.Calculate(ActivitiesForSki.ToList(), ski);

			// Display rows in a fixed order, each pairing a label with text from Statistics.
			var statisticsTable = new List<KeyValuePair<string, string>>();
			statisticsTable.Add(new KeyValuePair<string, string>("Total distance", Statistics.TotalDistanceText));
			statisticsTable.Add(new KeyValuePair<string, string>("Total duration", Statistics.TotalDurationText));
			statisticsTable.Add(new KeyValuePair<string, string>("Number of Grinds", Statistics.NumberOfGrinds.ToString()));
			statisticsTable.Add(new KeyValuePair<string, string>("Number of activities",
				Statistics.NumberOfActivities.ToString()));
			statisticsTable.Add(new KeyValuePair<string, string>("Average pace", Statistics.AveragePaceText));
			statisticsTable.Add(new KeyValuePair<string, string>("Average speed", Statistics.AverageSpeedText));
			statisticsTable.Add(new KeyValuePair<string, string>("Average temperature", Statistics.AverageTemperatureText));

			StatisticsTextTable = statisticsTable;
		}

		private List<KeyValuePair<string, string>> _statisticsTextTable;
		public List<KeyValuePair<string, string>> StatisticsTextTable
		{
			get
			{
				// Until UpdateStatistics runs, each read returns a new one-row placeholder, which
				// is not stored.
				if (_statisticsTextTable != null)
				{
					return _statisticsTextTable;
				}
				else
				{
					var statisticsTable = new List<KeyValuePair<string, string>>();
					statisticsTable.Add(new KeyValuePair<string, string>("Loading statistics", "..."));
					return statisticsTable;
				}
			}
			private set
			{
				_statisticsTextTable = value;
				RaisePropertyChanged(() => StatisticsTextTable);
			}
		}

		public void DeleteSki(int skiId)
		{
			// Removes the ski's activities from memory and the local store only; the server is not
			// called.
			Activities = new SimpleObservableCollection<BindableActivityModel>(Activities.Where(activity => activity.SkiPairId != skiId));
			SaveToLocalStore(Activities);
		}
	}
}
