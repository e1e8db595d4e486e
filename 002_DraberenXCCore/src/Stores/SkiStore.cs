/*
 * Holds the user's active ski pairs, the selected pair with its grinds, and the last factory ski
 * found by RFID or serial number, keeping them in step with the server and a local persisted
 * store. Loading asks the server first and falls back to the local store. A successful add, update
 * or delete saves the whole ski list back locally, and a measure fetch saves the measure list.
 * Changing the selected ski rebuilds CurrentGrinds and broadcasts CurrentSkiChangedMessage.
 * Deleting is driven by DeleteSkiMessage, subscribed on the main thread when the store is built,
 * and asks the user to confirm before calling the server.
 */
using SolteVan.Common.Models.DTO;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Interfaces.Models;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Models;
using Draberen.XC.Core.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Draberen.XC.Core.Stores
{
    public class SkiStore : BaseStore
	{
		/// <summary>
		/// Holding the token keeps the DeleteSkiMessage subscription alive, because MvvmCross drops
		/// a subscription once its token is collected.
		/// </summary>
		private readonly MvxSubscriptionToken _deleteSkiMessageToken;

		private SimpleObservableCollection<SkiPairModelDTO> _skis = new SimpleObservableCollection<SkiPairModelDTO>();

		private SkiPairModelDTO _currentSki;

		private IObservableCollection<GrindDTO> _currentGrinds;

		private FactorySkiModelDTO _currentFactorySki;

		public SkiStore()
		{
			_deleteSkiMessageToken = Mvx.Resolve<IMvxMessenger>().SubscribeOnMainThread<DeleteSkiMessage>(OnDeleteSkiMessage);
		}

		public SimpleObservableCollection<SkiPairModelDTO> Skis
		{
			get { return _skis; }
			private set { SetProperty(ref _skis, value); }
		}

		public SkiPairModelDTO CurrentSki
		{
			get
			{
				// Reading CurrentSki with nothing selected selects the first loaded ski through the
				// setter, so the getter returns null only when Skis is empty.
				if (_currentSki == null && _skis != null)
				{
					CurrentSki = _skis.FirstOrDefault();
				}
				return _currentSki;
			}
			set
			{
				// Assigning the same instance does nothing. No grinds are rebuilt and no message
				// is sent.
				if (_currentSki != value)
				{
					_currentSki = value;
					// Each new selection copies its grinds into a fresh collection, and a null
					// selection clears CurrentGrinds.
					CurrentGrinds = _currentSki != null
						? SimpleObservableCollection<GrindDTO>.Create(_currentSki.Grinds)
						: null;
					FireMessage(new CurrentSkiChangedMessage(this));
					RaisePropertyChanged(() => CurrentSki);
				}
			}
		}

		/// <summary>
		/// Sets current ski
		/// </summary>
		/// <param name="id">SkiPair id</param>
		public void SetCurrentSki(int id)
		{
			// An unknown id gives null, which clears the selection, so the next read of CurrentSki
			// picks the first ski again.
			CurrentSki = Skis.FirstOrDefault(s => s.Id == id);
		}

		public int LastAddedSki { get; set; }

		public IObservableCollection<GrindDTO> CurrentGrinds
		{
			get { return _currentGrinds; }
			protected set
			{
				_currentGrinds = value;
				// Raises the change on every assignment, even when the value is the same.
				RaisePropertyChanged(() => CurrentGrinds);
			}
		}

		public FactorySkiModelDTO CurrentFactorySki
		{
			get { return _currentFactorySki; }
			private set
			{
				_currentFactorySki = value;
				// Fires on every lookup, including one whose result is null.
				FireMessage(new CurrentFactorySkiChangedMessage(this));
				RaisePropertyChanged(() => CurrentFactorySki);
			}
		}

        /// <summary>
        /// Opens the persisted store in this store's folder, loads every saved measure and keeps
        /// those for the given pair. The store is disposed when the using block ends.
        /// </summary>
        private IObservableCollection<SkiPairMeasureDTO> LoadSkiMeasuresFromLocalStore(int skiPairId)
        {
            using (var store = Mvx.Resolve<IPersist>())
            {
                store.Open(GetFolderPath());

                return new SimpleObservableCollection<SkiPairMeasureDTO>(store.Load<SkiPairMeasureDTO>(false).Where(measure => measure.SkiPairId == skiPairId).ToList());
            }
        }

        #region Async methods regarding getting CC information from server

        public async Task<ServiceResponseResult<IEnumerable<SkiPairModelDTO>>> LoadAsync()
		{
			Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "DRABERENXC", "SkiStore - Entering LoadAsync");

			// With no current user nothing is fetched, and the existing Skis list is returned with
			// only Result set.
			if (CurrentUser != null)
			{
				FireOperationStartedMessage(OperationType.SkisLoading);
				try
				{
					IsLoading = true;
					var result = await SkiService.GetSkisForUserAsync(this, CurrentUser);
					// Only active skis are kept, from the server and from the local fallback
					// alike. Server data is saved locally, and fallback data is not written back.
					if (result.Result != null && result.IsSuccessful)
					{
						Skis = new SimpleObservableCollection<SkiPairModelDTO>(result.Result.Where(ski => ski.IsActive));
						SaveToLocalStore(Skis);
					}
					else
					{
						var localSkis = LoadFromLocalStore<SkiPairModelDTO>();
						localSkis = new SimpleObservableCollection<SkiPairModelDTO>(localSkis.Where(ski => ski.IsActive));
						Skis = localSkis;
					}
					// The server result is returned even after falling back, so callers still see
					// its status.
					return result;
				}
				catch (Exception exc)
				{
					// After the error is reported, execution continues to the return below, which
					// hands back the current Skis.
					FireErrorMessage(exc);
				}
				finally
				{
					FireOperationFinishedMessage(OperationType.SkisLoading);
					IsLoading = false;
				}
			}

			return new ServiceResponseResult<IEnumerable<SkiPairModelDTO>>
			{
				Result = Skis
			};
		}

		public async Task<ServiceResponseResult<FactorySkiModelDTO>> FindSkiByRfidAsync(string rfid, UserModelDTO user)
		{
			// The chip's RFID is converted to production form before the lookup.
			rfid = StringUtilities.ToProductionRfidFromChipRfid(rfid);
			var result = await SkiService.FindSkiByRfidAsync(this, rfid, user);

			CurrentFactorySki = result.Result;

			return result;
		}

		public async Task<ServiceResponseResult<FactorySkiModelDTO>> FindSkiBySerialNumberAsync(string serialNumber, UserModelDTO user)
		{
			var result = await SkiService.FindSkiBySerialNumberAsync(this, serialNumber, user);

			CurrentFactorySki = result.Result;

			return result;
		}

		public async Task<ServiceResponseResult<SkiPairModelDTO>> AddSkiAsync(string rfid, UserModelDTO user, string skiName)
		{
			// skiName is not sent with the add. It is applied afterwards through
			// UpdateSkiPairAsync, and that result replaces the add result.
			var result = await SkiService.AddSkiAsync(this, rfid, user);
			if (result.IsSuccessful)
			{
				var newSki = result.Result;
				Skis.Add(newSki);
				LastAddedSki = newSki.Id;

				CurrentSki = newSki;
				SaveToLocalStore(Skis);

				// The activity store is reloaded with the full list, which now includes the new
				// pair.
				await Mvx.Resolve<ActivityStore>().LoadAsync(Skis);

				// Update the ski pair with the new ski name
				if (!string.IsNullOrEmpty(skiName))
				{
					// CurrentSki is newSki itself here, so UpdateSkiPairAsync finds and sends the
					// renamed object.
					CurrentSki.SkiName = skiName;
					result = await UpdateSkiPairAsync(user, newSki.Id);
				}
			}

			return result;
		}

		public async Task<ServiceResponseResult<SkiPairModelDTO>> UpdateSkiPairAsync(UserModelDTO user, int skiPairId)
		{
			var skiPairToBeUpdated = Skis.FirstOrDefault(s => s.Id == skiPairId);
			var result = await SkiService.UpdateSkiPairAsync(this, skiPairToBeUpdated, user);
			if (result.IsSuccessful)
			{
				// Grinds are sorted newest first, then the server copy replaces the old entry at
				// the same index.
				result.Result.Grinds = result.Result.Grinds.OrderByDescending(g => g.AppliedDate).ToList();
				Skis[Skis.IndexOf(skiPairToBeUpdated)] = result.Result;
				SaveToLocalStore(Skis);
				// The server copy is a different instance, so the CurrentSki setter rebuilds the
				// grinds and sends the change message.
				CurrentSki = result.Result;
			}

			return result;
		}

		public async Task<ServiceResponseResult<IEnumerable<SkiPairMeasureDTO>>> SetSkiMeasuresForCurrentSkiAsync(UserModelDTO user)
		{
			if (CurrentSki != null)
			{
                // ask for local store first (fast response)
                IObservableCollection<SkiPairMeasureDTO> skiPairMeasures = LoadSkiMeasuresFromLocalStore(CurrentSki.Id);
			    // The cached measures are attached at once so they show before the server answers,
			    // and they stay if the server call fails.
			    CurrentSki.SkiMeasures = skiPairMeasures;
                  
                // Get newest data from the server
                var serviceResults = await SkiService.GetSkiMeasuresAsync(this, CurrentSki.Id, user);
				if ( serviceResults.IsNotNullAndSuccesful() )
				{
					skiPairMeasures = new SimpleObservableCollection<SkiPairMeasureDTO>(serviceResults.Result);
					// The store holds every pair's measures, so the other pairs' are saved again with these.
					SaveToLocalStore(new SimpleObservableCollection<SkiPairMeasureDTO>(LoadFromLocalStore<SkiPairMeasureDTO>().Where(measure => measure.SkiPairId != CurrentSki.Id).Concat(skiPairMeasures)));
					SkiPairModelDTO updatedSki = CurrentSki;
					updatedSki.SkiMeasures = skiPairMeasures;
					// updatedSki is the same instance as CurrentSki, so this assignment raises no
					// change.
					CurrentSki = updatedSki;
				} 
				return serviceResults;
			}

            // Without a selected ski the server is not called, and a LocalDataNotSet status is
            // returned.
            return new ServiceResponseResult<IEnumerable<SkiPairMeasureDTO>>
            {
                ServiceStatusCode = ServiceResponseStatusCode.LocalDataNotSet,
                Error = new Exception("CurrentSki is not selected")
            };
		}

		private async void OnDeleteSkiMessage(DeleteSkiMessage deleteSkiMessage)
		{
			var ski = deleteSkiMessage.SkiModel;

			var confirmed = await GuiUtils.Confirm(
				$"Are you sure you want to remove ski '{ski.ProductModel}'?");

			if (confirmed)
			{
				try
				{
					FireOperationStartedMessage(OperationType.DeleteSkis);

					var result = await SkiService.DeleteSkiPairAsync(this, ski, CurrentUser);
					if (result.IsSuccessful)
					{
                        // The list, the local copy and the activity store are all updated before
                        // the selection is cleared.
                        Skis.Remove(ski);
                        SaveToLocalStore(Skis);
                        Mvx.Resolve<ActivityStore>().DeleteSki(ski.Id);
                        LastAddedSki = 0;
                        // Clearing the selection lets the next read of CurrentSki pick the first
                        // remaining ski.
                        CurrentSki = null; 

					    FireOperationFinishedMessage(OperationType.DeleteSkis);
                    }
					else
					{
						// A failed response becomes an exception so it takes the catch path, which
						// ends the operation and alerts the user with the server's message.
						throw new Exception(result.Error.Message);
					}
				}
				catch (Exception ex)
				{
					FireOperationFinishedMessage(OperationType.DeleteSkis);

					await
						GuiUtils.Alert($"Failed to remove ski '{ski.SkiName}': {ex.Message}");
				}
            }
		}

		#endregion
	}
}
