/*
 * Base class for view models that tracks loading, saving and validation state. It resolves the
 * messenger, error reporter and data stores from the MvvmCross container on every access. At
 * construction it subscribes to ErrorMessage so subclasses can react by overriding OnErrorMessage.
 * ExecuteServiceResponseTaskAsync runs a service task while a chosen bool property is true, and
 * turns any exception into a response object carrying the error. ViewModelResult holds a success
 * flag and a list of error code and message pairs, and exposes the first pair.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Interfaces.Models;
using Draberen.XC.Core.Messages;
using Draberen.XC.Core.Stores;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Draberen.XC.Core.Services;
using FluentValidation.Results;
using MvvmCross.Plugins.Messenger;
using System.Collections.Generic;
using System.Linq;

namespace Draberen.XC.Core.ViewModels
{
	public abstract class BaseLoadingViewModel : MvxViewModel
	{
		/// <summary>
		/// The token is kept in a field because MvvmCross messenger subscriptions are held weakly
		/// and end once their token is collected.
		/// </summary>
		private MvxSubscriptionToken _errorSubscription;
		private bool _isLoading;
		private bool _isSaving;
		private string _validationMessage;
		private bool _isValid;
		public delegate void IsLoadingChangedEventHandler(object sender, EventArgs e);
		public event IsLoadingChangedEventHandler IsLoadingChanged;
		private void OnIsLoadingChanged(EventArgs e)
		{
			if (IsLoadingChanged != null)
				IsLoadingChanged(this, e);
		}

		public bool IsLoading
		{
			get { return _isLoading; }
			// Each set raises IsLoadingChanged and then PropertyChanged, even when the value does
			// not change.
			set
			{
				_isLoading = value;
				OnIsLoadingChanged(new EventArgs());
				RaisePropertyChanged(() => IsLoading);
			}
		}

		public bool IsSaving
		{
			get { return _isSaving; }
			set
			{
				_isSaving = value;
				RaisePropertyChanged(() => IsSaving);
			}
		}

		private IMvxMessenger MvxMessenger
		{
			get
			{
				// Resolved anew on each access and not cached; the stores below work the same way.
				return Mvx.Resolve<IMvxMessenger>();
			}
		}

		protected BaseLoadingViewModel()
		{
			// The message contents are discarded; only the fact that an error was published
			// reaches OnErrorMessage.
			this._errorSubscription = Subscribe<ErrorMessage>(message => OnErrorMessage());
		}

		protected virtual void OnErrorMessage()
		{
		}

		protected MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> action)
			where TMessage : MvxMessage
		{
			return MvxMessenger.Subscribe<TMessage>(action);
		}

		protected MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> action)
			where TMessage : MvxMessage
		{
			return MvxMessenger.SubscribeOnMainThread<TMessage>(action);
		}

		protected void Unsubscribe<TMessage>(MvxSubscriptionToken id)
			where TMessage : MvxMessage
		{
			MvxMessenger.Unsubscribe<TMessage>(id);
		}

		public void ReportError(string error)
		{
			Mvx.Resolve<IErrorReporter>().ReportError(error);
		}

		/// <summary>
		/// Shows an alert only when results are invalid and have errors. Each error is followed by
		/// two newlines; for example, errors "A" and "B" give "Validation error: A", a blank line,
		/// then "Validation error: B".
		/// </summary>
		public async Task ShowValidationMessage(ValidationResult results)
		{
			IsValid = results.IsValid;

			if (!results.IsValid)
			{
				string msg = String.Empty;

				foreach (var item in results.Errors)
				{
					msg += String.Format("Validation error: {0}{1}{1}", item.ErrorMessage, Environment.NewLine);
				}

				if (!String.IsNullOrEmpty(msg))
				{
					await GuiUtils.Alert(msg, "", "OK");
				}
			}
		}

		/// <summary>
		/// Sets IsValid, and when raiseValidationMessage is true also shows any errors through
		/// ShowValidationMessage.
		/// </summary>
		public async Task Validate(ValidationResult results, bool raiseValidationMessage)
		{
			IsValid = results.IsValid;

			if (raiseValidationMessage)
			{
				await ShowValidationMessage(results);
			}
		}

		public string ValidationMessage
		{
			get
			{
				return _validationMessage;
			}

			set
			{
				SetProperty(ref _validationMessage, value);
			}
		}

		public bool IsValid
		{
			get
			{
				return _isValid;
			}

			set
			{
				SetProperty(ref _isValid, value);
			}
		}

		public UserStore UserStore
		{
			get
			{
				return Mvx.Resolve<UserStore>();
			}
		}

		public TypesStore TypesStore
		{
			get
			{
				return Mvx.Resolve<TypesStore>();
			}
		}

		public IWeatherDataStore WeatherStore
		{
			get
			{
				return Mvx.Resolve<IWeatherDataStore>();
			}
		}

		public SkiStore SkiStore
		{
			get
			{
				return Mvx.Resolve<SkiStore>();
			}
		}

		public ActivityStore ActivityStore
		{
			get
			{
				return Mvx.Resolve<ActivityStore>();
			}
		}

		public IMeasureDataStore MeasureStore
		{
			get
			{
				return Mvx.Resolve<IMeasureDataStore>();
			}
		}

		protected async Task<T> ExecuteServiceResponseTaskAsync<T>(Task<T> source) where T : ServiceResponseBasic
		{
			// Uses IsLoading as the busy flag.
			return await ExecuteServiceResponseTaskAsync(source, () => this.IsLoading);
		}

		/// <summary>
		/// The expression must be a property access such as () =&gt; IsSaving. A field or method
		/// body throws before the task is awaited. Setting the flag through reflection runs the
		/// property setter, so IsLoading still raises its events.
		/// </summary>
		protected async Task<T> ExecuteServiceResponseTaskAsync<T>(Task<T> source, Expression<Func<bool>> executingProperty) where T : ServiceResponseBasic
		{
			MemberExpression body = executingProperty.Body as MemberExpression;

			if (body == null)
			{
				throw new Exception("Parameter cannot be converted to property");
			}

			PropertyInfo pi = body.Member as PropertyInfo;

			if (pi == null)
			{
				throw new Exception("Parameter cannot be converted to property");
			}

			pi.SetValue(this, true);
			try
			{
				// Awaiting inside try lets a faulted task reach the catch, and the finally resets
				// the flag after success or failure.
				return await source;
			}
			catch (Exception ex)
			{
				// On failure a new T is built through its parameterless constructor, given the
				// exception and InternalClientException, and returned. If T has no such
				// constructor, the exception is swallowed and default(T) is returned.
				var instance = typeof(T).GetConstructor(new Type[] { })?.Invoke(null);

				if (instance is ServiceResponseBasic serviceResponse)
				{
					serviceResponse.Error = ex;
					serviceResponse.ServiceStatusCode = ServiceResponseStatusCode.InternalClientException;

					return (T)serviceResponse;
				}
			}
			finally
			{
				pi.SetValue(this, false);
			}

			return default(T);
		}
	}

	public class ViewModelResult
	{
		public bool IsSuccess;
		public string Message;
		/// <summary>
		/// Reads the first error's code, or 0 when the list is null or empty; ErrorCodeMessage
		/// below does the same with an empty string.
		/// </summary>
		public SolteVan.Common.ErrorCodeEnum ErrorCode 
		{ 
			get
			{
				if (ErrorList != null && ErrorList.Count > 0)
				{
					return ErrorList.First().Item1;
				}

				return 0;
			}
		}

		public string ErrorCodeMessage
		{
			get
			{
				if (ErrorList != null && ErrorList.Count > 0)
				{
					return ErrorList.First().Item2;
				}

				return String.Empty;
			}
		}

		public IList<Tuple<SolteVan.Common.ErrorCodeEnum, string>> ErrorList;

		public ViewModelResult()
		{
			ErrorList = new List<Tuple<SolteVan.Common.ErrorCodeEnum, string>>();
		}
	}
}
