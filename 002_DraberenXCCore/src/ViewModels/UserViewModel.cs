/*
 * Drives the login, two-step signup, profile update and password reset screens around one editable
 * UserModelDTO form object, CurrentUser, which is separate from the signed-in user held in
 * UserStore.CurrentUser. Init or one of the Do...Requested methods must create CurrentUser before
 * any LoginDetails or BirthDateText accessor runs, since those dereference it. The Requested flags
 * tell the views which form to show, and OnCurrentUserChangedMessage reads two of them to decide
 * whether to navigate. Validation uses named FluentValidation rule sets through the shared base
 * Validate, and callers read IsValid once it has finished.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using FluentValidation.Results;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Services;
using SolteVan.Common;
using SolteVan.Common.Models.DTO;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;

namespace Draberen.XC.Core.ViewModels
{
	public class UserViewModel
		: BaseNavigationViewModel
	{
		/// <summary>
		/// Kept in a field because MvvmCross messenger subscriptions hold weak references and stop
		/// firing once the token is collected.
		/// </summary>
		private readonly MvxSubscriptionToken _subscription;
		private bool _loginRequested;
		private bool _signupFirstRequested;
		private bool _signupSecondRequsted;
		private bool _userPromptRequested;
		private bool _forgotPasswordRequested;
		private bool _isLoggedIn;
		private UserModelDTO _currentUser;
		private string _passwordRetyped;
		private ViewModelResult _result;
		private readonly UserModelValidator _validator = new UserModelValidator();

		public UserViewModel()
		{
			// Delivered on the main thread so the property-change notifications raised by the
			// handler reach bound views safely.
			_subscription = this.SubscribeOnMainThread<CurrentUserChangedMessage>(OnCurrentUserChangedMessage);
			IsLoggedIn = UserStore.CurrentUser != null;
		}

		public bool LoginRequested
		{
			get
			{
				return _loginRequested;
			}
			private set
			{
				_loginRequested = value;
				RaisePropertyChanged(() => LoginRequested);
			}
		}

		public bool SignupFirstRequested
		{
			get
			{
				return _signupFirstRequested;
			}
			private set
			{
				_signupFirstRequested = value;
				RaisePropertyChanged(() => SignupFirstRequested);
			}
		}

		public bool SignupSecondRequested
		{
			get
			{
				return _signupSecondRequsted;
			}
			set
			{
				_signupSecondRequsted = value;
				RaisePropertyChanged(() => SignupSecondRequested);
			}
		}

		public bool UserPromptRequested
		{
			get
			{
				return _userPromptRequested;
			}
			set
			{
				_userPromptRequested = value;
				RaisePropertyChanged(() => UserPromptRequested);
			}
		}

		public bool ForgotPasswordRequested
		{
			get
			{
				return _forgotPasswordRequested;
			}
			set
			{
				_forgotPasswordRequested = value;
				RaisePropertyChanged(() => ForgotPasswordRequested);
			}
		}

		public bool IsLoggedIn
		{
			get
			{
				return _isLoggedIn;
			}
			set
			{
				_isLoggedIn = value;
				RaisePropertyChanged(() => IsLoggedIn);
			}
		}

		public UserModelDTO CurrentUser
		{
			get
			{
				return _currentUser;
			}
			set
			{
				_currentUser = value;
				RaisePropertyChanged(() => CurrentUser);
			}
		}

		public string PasswordRetyped
		{
			get
			{
				return _passwordRetyped;
			}
			set
			{
				_passwordRetyped = value;
				RaisePropertyChanged(() => PasswordRetyped);
			}
		}

		public string LoginDetailsEmail
		{
			get
			{
				return CurrentUser.Email;
			}
			set
			{
				// The null-conditional lets a null input clear the email instead of throwing; any
				// other input is stored in lower case.
				CurrentUser.Email = value?.ToLower();
				RaisePropertyChanged(() => LoginDetailsEmail);
			}
		}

		public string LoginDetailsPassword
		{
			get
			{
				return CurrentUser.Password;
			}
			set
			{
				CurrentUser.Password = value;
				RaisePropertyChanged(() => LoginDetailsPassword);
			}
		}

		public string BirthDateText
		{
			get
			{
				// Formatted and parsed with the current culture.
				return CurrentUser.BirthDate.ToShortDateString();
			}

			set
			{
				// DateTime.Parse throws a FormatException for text it cannot read, and the
				// property keeps its old value.
				CurrentUser.BirthDate = DateTime.Parse(value);
				RaisePropertyChanged(() => BirthDateText);
			}
		}

		public void Init(bool isNewUser)
		{
			if (isNewUser)
			{
				DoRegisterPrimaryRequested();
			}
			else
			{
				DoLogonRequested();
			}
		}

		/// <summary>
		/// Navigation to MyDraberenViewModel happens only when the user change follows a login or a
		/// second signup step, not for other user changes such as a profile update.
		/// </summary>
		private void OnCurrentUserChangedMessage(CurrentUserChangedMessage message)
		{
			RaisePropertyChanged(() => CurrentUser);

			// Reads UserStore.CurrentUser, not this view model's form object, as the constructor does.
			IsLoggedIn = UserStore.CurrentUser != null;
			if (IsLoggedIn)
			{
				if (SignupSecondRequested || LoginRequested)
				{
					ShowViewModel<MyDraberenViewModel>();
				}
			}
		}

		public async Task DoValidateRegistrationPrimary(bool raiseValidationMessage)
		{
			// A null email becomes empty and any other value is trimmed, so the rule set never
			// sees a null or padded address.
			CurrentUser.Email = string.IsNullOrEmpty(CurrentUser.Email) ? string.Empty : CurrentUser.Email.Trim();
			ValidationResult validationResult = _validator.Validate(CurrentUser, "UserRegistrationFirst");
			await Validate(validationResult, raiseValidationMessage);
		}

		public async void DoValidateRegistrationSecondary(bool raiseValidationMessage)
		{
			ValidationResult validationResult = _validator.Validate(CurrentUser, "UserRegistrationSecond");
			await Validate(validationResult, raiseValidationMessage);
		}

		public async Task<bool> DoValidateNewProfile()
		{
			CurrentUser.Email = string.IsNullOrEmpty(CurrentUser.Email) ? string.Empty : CurrentUser.Email.Trim();
			ValidationResult validationResult = _validator.Validate(CurrentUser, "CreateUser");
			await Validate(validationResult, true);
			return IsValid;
		}

		public bool DoValidateUpdateProfile()
		{
			CurrentUser.Email = string.IsNullOrEmpty(CurrentUser.Email) ? string.Empty : CurrentUser.Email.Trim();
			ValidationResult validationResult = _validator.Validate(CurrentUser, "UpdateUser");
			// The result is returned at once from the synchronous validation, while Validate runs
			// in the background without being awaited, so any validation message may appear after
			// this returns.
			Task.Run(() => Validate(validationResult, true));
			return validationResult.IsValid;
		}

		public void DoStartUpdateCurrentUser()
		{
			if (CurrentUser != null && UserStore.CurrentUser != null)
			{
				// Only profile fields are copied from the signed-in user; the password is not, so
				// the form keeps whatever password it already had.
				CurrentUser.BirthDate = UserStore.CurrentUser.BirthDate;
				CurrentUser.FirstName = UserStore.CurrentUser.FirstName;
				CurrentUser.LastName = UserStore.CurrentUser.LastName;
				CurrentUser.Height = UserStore.CurrentUser.Height;
				CurrentUser.Weight = UserStore.CurrentUser.Weight;
				CurrentUser.Email = UserStore.CurrentUser.Email?.ToLower();
			}

			// Raised even when the copy was skipped, so bound views re-read the form either way.
			RaisePropertyChanged(() => CurrentUser);
		}

		public void DoUserPromptRequested()
		{
			UserPromptRequested = true;
		}

		public void DoRegisterPrimaryRequested()
		{
			// The form is prefilled with a 1970-01-01 birth date, height 175 and weight 70, so the
			// date and number fields start populated.
			CurrentUser = new UserModelDTO
			{
				BirthDate = new DateTime(1970, 1, 1),
				Height = 175,
				Weight = 70
			};
			SignupFirstRequested = true;
		}

		public async void DoRegisterSecondaryRequested()
		{
			// Advances to the second signup step only when the first step's rule set passes.
			await DoValidateRegistrationPrimary(true);
			if (IsValid)
			{
				SignupSecondRequested = true;
			}
		}

		public ViewModelResult Result
		{
			get
			{
				return _result;
			}
			set
			{
				// Notifies only when the new result differs from the current one.
				this.RaiseAndSetIfChanged(ref _result, value, () => Result);
			}
		}

		public void DoLogonRequested()
		{
			CurrentUser = new UserModelDTO
			{
				BirthDate = new DateTime(1970, 1, 1),
				Height = 175,
				Weight = 70
			};
			LoginRequested = true;
		}

		public ICommand LoginCommand
		{
			get
			{
				// Each read of the property builds a new command instance.
				return new MvxCommand(async () =>
				{
					await Login();
				});
			}
		}

		public async Task Login()
		{
			try
			{
				if (ValidateLoginData())
				{
					// The email is lower-cased to match how it is stored at signup; LoadUsersData
					// runs only when the store reports success.
					if (await UserStore.Login(CurrentUser.Email.ToLower(), CurrentUser.Password))
					{
						await LoadUsersData();
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception from validation, login or loading is turned into an alert with the
				// exception message.
				AlertMessage.Publish(this, ex.Message, "Login failed.");
			}
		}

		private bool AlertResult(ValidationResult results)
		{
			if (!results.IsValid)
			{
				// FluentValidation reports invalid only when Errors is non-empty, so index 0
				// exists; only the first error is shown.
				AlertMessage.Publish(this, results.Errors[0].ErrorMessage, string.Empty);
				return false;
			}
			return true;
		}

		private bool ValidateLoginData()
		{
			ValidationResult results = _validator.Validate(CurrentUser, "Login");
			return AlertResult(results);
		}

		public bool ValidateEmailAddress()
		{
			ValidationResult results = _validator.Validate(CurrentUser, "Email");

			return AlertResult(results);
		}

		public bool CheckPasswordConformity(bool isMandatory)
		{
			// Two null passwords compare equal and pass this check. A mismatch alerts on a
			// background task and returns false without waiting.
			if (CurrentUser.Password != PasswordRetyped)
			{
				Task.Run(() => GuiUtils.Alert("The passwords entered does not match, please try reentering the passwords.", "Password", "OK"));
				return false;
			}

			// When isMandatory is false, an empty password typed twice returns true; when it is
			// true, the same input returns false with no alert.
			if (isMandatory && string.IsNullOrEmpty(CurrentUser.Password))
			{
				return false;
			}

			return true;
		}

		public ICommand UpdateUserCommandAsync
		{
			get
			{
				return new MvxCommand(() =>
				{
					// The returned bool is discarded by the command.
					DoUpdateUserAsync();
				});
			}
		}

		public bool DoUpdateUserAsync()
		{
			if (DoValidateUpdateProfile())
			{
				// The update runs on a background task, so true means only that validation passed,
				// and any service failure is reported later by alert.
				Task.Run(async () =>
				{
					var result = (await UserStore.UpdateCurrentUserAsync(CurrentUser)).GetViewModelResultFromServiceResponse(string.Empty);
					if (!result.IsSuccess)
					{
						AlertMessage.Publish(this, result.Message, string.Empty);
					}
				});
				return true;
			}

			return false;
		}

		public async Task DoAddUserAsync()
		{
			DoValidateRegistrationSecondary(true);
			if (IsValid)
			{
				UserModelDTO userModel = new UserModelDTO
				{
					FirstName = CurrentUser.FirstName,
					LastName = CurrentUser.LastName,
					Email = CurrentUser.Email.ToLower(),
					BirthDate = CurrentUser.BirthDate,
					Height = CurrentUser.Height,
					Weight = CurrentUser.Weight,
					Password = Encryption.HashPassword(CurrentUser.Password, CurrentUser.Email.ToLower()),
					PasswordIsEncrypted = true
				};
				var serviceResponse = await this.ExecuteServiceResponseTaskAsync(UserStore.AddUserAsync(userModel));
				// The string is the message used when the response indicates success.
				Result = serviceResponse.GetViewModelResultFromServiceResponse("UserLoading created");
			}
		}

		/// <returns>True if user found in the store, false otherwise</returns>
		public async Task<bool> ResetPassword()
		{
			if (ValidateEmailAddress())
			{

				using (HttpResponseMessage httpResponse = await UserService.ResetPassword(CurrentUser.Email))
				{
					// True only when the status is 200, a body exists and its Success flag is set;
					// any other status falls through to the generic failure alert and returns
					// false.
					if (httpResponse.StatusCode == HttpStatusCode.OK && httpResponse.Content != null)
					{
						var responseBody = await httpResponse.Content.ReadAsStringAsync();

						if (JsonConvert.DeserializeObject<ResponseMessageDTO<string>>(responseBody).Success)
						{
							await GuiUtils.Alert("Reset password request sent successfully", "", "OK");
							return true;
						}
						else
						{
							await GuiUtils.Alert("E-mail address not registered in system", "", "OK");
							return false;
						}
					}

					await GuiUtils.Alert("Failed to execute reset password procedure", "", "OK");
				}
			}

			return false;
		}
	}
}
