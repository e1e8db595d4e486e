/*
 * Drives a screen for attaching a ski pair to the logged-in user. A serial number is validated as
 * it is typed, a ski can be looked up by serial number or by RFID, and a found factory ski can
 * then be added under a chosen name. All lookups and adds go through SkiStore and UserStore. A
 * messenger subscription refreshes the shown text when SkiStore's current factory ski changes.
 * AddSki reads that same factory ski, so it must be set before AddSki runs.
 */
using System;
using SolteVan.Common.Models.DTO;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using System.Threading.Tasks;
using System.Windows.Input;
using Draberen.XC.Core.Converters;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Services;

namespace Draberen.XC.Core.ViewModels
{
    public class MyDraberenViewModel : BaseNavigationViewModel
    {
        /// <summary>
        /// Keeps the subscription token for the view model's lifetime; with the MvvmCross
        /// messenger, a dropped token ends the subscription.
        /// </summary>
        private readonly MvxSubscriptionToken _currentFactorySkiToken;

        private string _factorySkiText;
        public string FactorySkiText
        {
            get { return _factorySkiText; }
            set { SetProperty(ref _factorySkiText, value); }
        }

        private string _serialNumber;
        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                SetProperty(ref _serialNumber, value);
                // Recomputes ValidSerialNumber on every assignment, so the two properties never
                // disagree.
                ValidSerialNumber = ValidateSerialNumber(value);
            }
        }

        private bool _validSerialNumber;
        public bool ValidSerialNumber
        {
            get { return _validSerialNumber; }
            set { SetProperty(ref _validSerialNumber, value); }
        }

        public string RfidNumber { get; set; }

        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { SetProperty(ref _errorMessage, value); }
        }

        private bool _isNfcAvailable;
        public bool IsNfcAvailable
        {
            get { return _isNfcAvailable; }
            set { SetProperty(ref _isNfcAvailable, value); }
        }

        private ViewModelResult _viewModelResult;
        public ViewModelResult Result
        {
            get { return _viewModelResult; }
            set { SetProperty(ref _viewModelResult, value); }
        }

        public MyDraberenViewModel()
        {
            _currentFactorySkiToken = SubscribeOnMainThread<CurrentFactorySkiChangedMessage>(OnCurrentFactorySkiChanged);

            IsNfcAvailable = false;
        }

        /// <summary>
        /// Receives the navigation parameter. A given serial pre-fills the field and is validated
        /// through the SerialNumber setter; with no serial, data is reloaded only when a user is
        /// logged in.
        /// </summary>
        public async void Init(string serialOfSkiToAdd)
        {
            if (!string.IsNullOrEmpty(serialOfSkiToAdd))
            {
                SerialNumber = serialOfSkiToAdd;
            }
            // Reload data only if there are no skis in the store
            else if (UserStore.IsLoggedIn && SkiStore.Skis.Count == 0)
            {
                await LoadUsersData();
            }
        }

        private void OnCurrentFactorySkiChanged(CurrentFactorySkiChangedMessage message)
        {
            // Reads the ski from the store rather than from the message, and leaves the text
            // unchanged when no factory ski is set.
            if (SkiStore.CurrentFactorySki != null)
            {
                FactorySkiText = $"Found ski with RFID {SkiStore.CurrentFactorySki.RFID}";
            }
        }

        /// <summary>
        /// Adds the current factory ski by its RFID under skiName. On failure it shows an error
        /// text, and it reloads the store when the service reports that the pair already exists. It
        /// navigates to the details screen only on success and returns the result in both cases.
        /// </summary>
        public async Task<ViewModelResult> AddSki(string skiName)
        {
            var addSkiResult = await SkiStore.AddSkiAsync(SkiStore.CurrentFactorySki.RFID, UserStore.CurrentUser, skiName);
            if (addSkiResult.IsNotNullAndSuccesful())
            {
                FactorySkiText = $"Added skipair with name {SkiSubTitleConverter.Convert(SkiStore.CurrentSki)}";
            }
            else
            {
                FactorySkiText = "Failed to add skipair";
                var errorMessage = string.Empty;
                if (addSkiResult.Error != null)
                {
                    errorMessage = addSkiResult.Error.Message;
                }
                // Checked after Error, so a response failure message takes precedence when both
                // are present.
                if (addSkiResult.ResponseMessageFailure != null)
                {
                    errorMessage = addSkiResult.ResponseMessageFailure.Message;
                }
				// Only the first error code is inspected; the reload lets the store pick up the
				// pair that already exists.
				if(addSkiResult.ErrorCodes.Count > 0 && addSkiResult.ErrorCodes[0] == SolteVan.Common.ErrorCodeEnum.SkipairExists)
				{
					await SkiStore.LoadAsync();
				}
                ErrorMessage = errorMessage;
            }
            // Set whether the add succeeded or failed, so bindings to Result see both outcomes.
            Result = addSkiResult.GetViewModelResultFromServiceResponse(FactorySkiText);
            if (addSkiResult.IsSuccessful)
            {
                ShowViewModel<SkiDetailsViewModel>();
            }
            return Result;
        }

        public async Task FindSkiBySerialNumber()
        {
            var findSkiResult = await SkiStore.FindSkiBySerialNumberAsync(SerialNumber, UserStore.CurrentUser);
            if (!findSkiResult.IsSuccessful)
            {
                ErrorMessage = $"Serial-number '{SerialNumber}' is unknown in the ski database";
            }
        }

        /// <summary>
        /// The result is built before the failure check and returned either way; on failure
        /// ErrorMessage takes the response failure message over the error message.
        /// </summary>
        public async Task<ViewModelResult> FindSkiByRfid(string rfid)
        {
            var result = await SkiStore.FindSkiByRfidAsync(rfid, UserStore.CurrentUser);
            var viewModelResult = result.GetViewModelResultFromServiceResponse("Skipair found by RFID");
            if (!result.IsSuccessful)
            {
                var errorMessage = string.Empty;
                if (result.Error != null)
                {
                    errorMessage = result.Error.Message;
                }
                if (result.ResponseMessageFailure != null)
                {
                    errorMessage = result.ResponseMessageFailure.Message;
                }
                ErrorMessage = errorMessage;
            }
            return viewModelResult;
        }

        public ICommand SkiNavigateSelectedCommand
        {
            get { return new MvxCommand<SkiPairModelDTO>(DoSkiNavigateSelectedCommand); }
        }

        /// <summary>
        /// The store must hold the selected ski before the activity info is refreshed and
        /// SkiDetailsViewModel opens, since both read it from there.
        /// </summary>
        private void DoSkiNavigateSelectedCommand(SkiPairModelDTO ski)
        {
            SkiStore.CurrentSki = ski;
            ActivityStore.RefreshCurrentSkiInfo(SkiStore.CurrentSki);
            ShowViewModel<SkiDetailsViewModel>();
        }

        /// <summary>
        /// Accepts five digits, an underscore, then one or two digits. "12345_6" splits into
        /// "12345" and "6" and passes; "12345_123" fails on the three-character second part. Text
        /// must not be null.
        /// </summary>
        public static bool ValidateSerialNumber(string text)
        {
            if (text.Length >= 7 && text.Contains("_"))
            {
                // RemoveEmptyEntries lets repeated underscores pass: "12345__6" still yields two
                // parts. Any parts after the second are not checked.
                var parts = text.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                int val;
                if (parts.Length >= 2 && parts[0].Length == 5 && parts[1].Length >= 1 && parts[1].Length <= 2 && int.TryParse(parts[0], out val) && int.TryParse(parts[1], out val))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
