// Stand-in for MvvmCross 4.x (MvvmCross.Core.ViewModels): notifying objects, view models, commands,
// navigation requests, the application and its start.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxNotifyPropertyChanged : INotifyPropertyChanged
    {
    }

    /// <summary>Raises PropertyChanged on the main thread.</summary>
    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, IMvxNotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(GetPropertyName(property));
        }

        public void RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));
        }

        public void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));
        }

        public virtual void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            // This always posts to the main thread; the library raises on the calling thread
            // instead when ShouldAlwaysRaiseInpcOnUserInterfaceThread is turned off.
            InvokeOnMainThread(() => PropertyChanged?.Invoke(this, changedArgs));
        }

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        private static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            var body = property.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            return ((MemberExpression)body).Member.Name;
        }
    }

    public interface IMvxViewDispatcher : IMvxMainThreadDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
        bool ChangePresentation(MvxPresentationHint hint);
    }

    public abstract class MvxPresentationHint
    {
    }

    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        public IMvxViewModel ViewModelToClose { get; private set; }
    }

    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        protected IMvxViewDispatcher ViewDispatcher
        {
            get { return MvxMainThreadDispatcher.Instance as IMvxViewDispatcher; }
        }

        protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null) where TViewModel : IMvxViewModel
        {
            return ShowViewModel(typeof(TViewModel), parameterValuesObject);
        }

        protected bool ShowViewModel(Type viewModelType, object parameterValuesObject = null)
        {
            var request = new MvxViewModelRequest(viewModelType, parameterValuesObject.ToSimplePropertyDictionary());
            return ViewDispatcher != null && ViewDispatcher.ShowViewModel(request);
        }

        protected bool Close(IMvxViewModel viewModel)
        {
            return ViewDispatcher != null && ViewDispatcher.ChangePresentation(new MvxClosePresentationHint(viewModel));
        }
    }

    public interface IMvxViewModel
    {
        void Start();
    }

    public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
    {
        public virtual void Start()
        {
        }
    }

    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType, IDictionary<string, string> parameterValues = null)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterValues ?? new Dictionary<string, string>();
        }

        public Type ViewModelType { get; set; }

        public IDictionary<string, string> ParameterValues { get; set; }
    }

    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
        object Read(Type type);
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle(IDictionary<string, string> data = null)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; private set; }

        /// <summary>Builds an object of the type from the values whose names match its settable properties.</summary>
        public object Read(Type type)
        {
            var item = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.CanWrite))
            {
                string text;
                if (Data.TryGetValue(property.Name, out text) && MvxSimpleTypes.Supports(property.PropertyType))
                    property.SetValue(item, MvxSimpleTypes.Parse(property.PropertyType, text));
            }
            return item;
        }
    }

    /// <summary>The types that navigation parameters carry as text, and their conversion.</summary>
    public static class MvxSimpleTypes
    {
        public static bool Supports(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(string) || type.IsPrimitive || type.IsEnum || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(TimeSpan);
        }

        public static string Format(object value)
        {
            if (value == null)
                return null;
            if (value is DateTime date)
                return date.ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static object Parse(Type type, string text)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (text == null)
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            type = underlying ?? type;
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(Guid))
                return Guid.Parse(text);
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    public static class MvxBundleExtensions
    {
        /// <summary>Flattens an object's readable simple properties into text; other properties are left out.</summary>
        public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
        {
            var result = new Dictionary<string, string>();
            if (input == null)
                return result;
            if (input is IDictionary<string, string> dictionary)
                return new Dictionary<string, string>(dictionary);
            foreach (var property in input.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                if (MvxSimpleTypes.Supports(property.PropertyType))
                    result[property.Name] = MvxSimpleTypes.Format(property.GetValue(input));
            }
            return result;
        }

        /// <summary>
        /// Calls each public method of that name: a single parameter of a complex type is read whole from
        /// the bundle, other parameters by name; a missing value gives the parameter's default.
        /// </summary>
        public static void CallBundleMethods(this IMvxViewModel viewModel, string methodName, IMvxBundle bundle)
        {
            var methods = viewModel.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                .Where(m => m.Name == methodName && !m.IsAbstract);
            foreach (var method in methods)
            {
                var parameters = method.GetParameters();
                object[] arguments;
                if (parameters.Length == 1 && !MvxSimpleTypes.Supports(parameters[0].ParameterType))
                {
                    arguments = parameters[0].ParameterType == typeof(IMvxBundle)
                        ? new object[] { bundle }
                        : new[] { bundle.Read(parameters[0].ParameterType) };
                }
                else
                {
                    arguments = parameters.Select(p =>
                    {
                        string text;
                        if (bundle.Data.TryGetValue(p.Name, out text))
                            return MvxSimpleTypes.Parse(p.ParameterType, text);
                        if (p.HasDefaultValue)
                            return p.DefaultValue;
                        Mvx.Trace("Missing parameter {0} in call to {1}, the default is used", p.Name, methodName);
                        return MvxSimpleTypes.Parse(p.ParameterType, null);
                    }).ToArray();
                }
                method.Invoke(viewModel, arguments);
            }
        }
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
    }

    /// <summary>Constructs the view model, calls Init with the request's parameters, ReloadState, then Start.</summary>
    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
        {
            // Nothing is caught here, so an exception from construction, Init, ReloadState or
            // Start reaches the caller as thrown; the library wraps such failures in an
            // MvxException that names the view-model type.
            var viewModel = (IMvxViewModel)Mvx.IocConstruct(request.ViewModelType);
            viewModel.CallBundleMethods("Init", new MvxBundle(request.ParameterValues));
            if (savedState != null)
                viewModel.CallBundleMethods("ReloadState", savedState);
            viewModel.Start();
            return viewModel;
        }
    }

    public interface IMvxApplication
    {
        void Initialize();
    }

    public interface IMvxAppStart
    {
        void Start(object hint = null);
    }

    public class MvxAppStart<TViewModel> : MvxNavigatingObject, IMvxAppStart where TViewModel : IMvxViewModel
    {
        public void Start(object hint = null)
        {
            // The hint is passed on as navigation parameters here; the library's MvxAppStart
            // ignores the hint, traces that it did so, and shows the view model without
            // parameters.
            ShowViewModel<TViewModel>(hint);
        }
    }

    public abstract class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.RegisterSingleton<IMvxAppStart>(new MvxAppStart<TViewModel>());
        }

        protected IEnumerable<Type> CreatableTypes()
        {
            return GetType().Assembly.CreatableTypes();
        }
    }

    public interface IMvxCommand : ICommand
    {
        void Execute();
    }

    public class MvxCommandBase
    {
        /// <summary>
        /// Nothing here ever raises CanExecuteChanged; the library's MvxCommandBase also offers
        /// RaiseCanExecuteChanged so that bound controls can re-query CanExecute.
        /// </summary>
        public event EventHandler CanExecuteChanged;
    }

    public class MvxCommand : MvxCommandBase, IMvxCommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute();
        }

        public void Execute()
        {
            Execute(null);
        }
    }

    public class MvxCommand<T> : MvxCommandBase, IMvxCommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute(Cast(parameter));
        }

        public void Execute()
        {
            Execute(null);
        }

        private static T Cast(object parameter)
        {
            if (parameter == null)
                return default(T);
            if (parameter is T typed)
                return typed;
            return (T)MvxSimpleTypes.Parse(typeof(T), Convert.ToString(parameter, CultureInfo.InvariantCulture));
        }
    }
}
