// Stand-in for MvvmCross 4.x binding (MvvmCross.Binding.*): binding modes, target bindings and their
// factories, value converters found by name, the Swiss binding syntax, bindings that follow a source
// path through INotifyPropertyChanged, binding contexts, and fluent binding sets.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }

    /// <summary>Conversions between a bound value and the type a property wants.</summary>
    public static class MvxBindingValues
    {
        public static object MakeSafe(object value, Type type)
        {
            if (type == null || type == typeof(object))
                return value;
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null)
                return type.IsValueType && underlying == type ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (underlying == typeof(string))
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (underlying.IsEnum)
                return value is string text ? Enum.Parse(underlying, text, true) : Enum.ToObject(underlying, value);
            if (value is string s && s.Length == 0 && underlying != type)
                return null;
            return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
        }

        /// <summary>The public property of that name, the most derived one where a class hides another.</summary>
        public static PropertyInfo FindProperty(Type type, string name)
        {
            for (var current = type; current != null; current = current.BaseType)
            {
                var property = current.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                    return property;
            }
            return type.IsInterface ? type.GetInterfaces().Select(i => i.GetProperty(name)).FirstOrDefault(p => p != null) : null;
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        void SubscribeToEvents();
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        protected object Target { get; private set; }

        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents()
        {
        }

        protected void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target)
        {
        }

        public override void SetValue(object value)
        {
            if (Target != null)
                SetValueImpl(Target, MvxBindingValues.MakeSafe(value, TargetType));
        }

        protected abstract void SetValueImpl(object target, object value);
    }

    /// <summary>
    /// A property of the target; two-way when an event tells of its changes. A value equal to the current one
    /// is not set again.
    /// </summary>
    public class MvxPropertyTargetBinding : MvxConvertingTargetBinding
    {
        private readonly PropertyInfo _property;
        private readonly EventInfo _changed;
        private readonly MvxBindingMode _defaultMode;
        private Delegate _handler;

        public MvxPropertyTargetBinding(object target, PropertyInfo property, EventInfo changed = null, MvxBindingMode defaultMode = MvxBindingMode.Default) : base(target)
        {
            _property = property;
            _changed = changed;
            _defaultMode = defaultMode;
        }

        public override Type TargetType
        {
            get { return _property.PropertyType; }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return _defaultMode != MvxBindingMode.Default ? _defaultMode : _changed != null ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay; }
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (_changed != null && Equals(_property.GetValue(target), value))
                return;
            _property.SetValue(target, value);
        }

        public override void SubscribeToEvents()
        {
            if (_changed == null)
                return;
            _handler = Delegate.CreateDelegate(_changed.EventHandlerType, this, typeof(MvxPropertyTargetBinding).GetMethod(nameof(OnChanged), BindingFlags.NonPublic | BindingFlags.Instance));
            _changed.AddEventHandler(Target, _handler);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            FireValueChanged(_property.GetValue(Target));
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_handler != null)
                _changed.RemoveEventHandler(Target, _handler);
            _handler = null;
        }
    }

    /// <summary>An event of the target runs the bound command, when it can execute.</summary>
    public class MvxEventCommandTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _event;
        private readonly Action<bool> _canExecuteChanged;
        private Delegate _handler;
        private ICommand _command;

        public MvxEventCommandTargetBinding(object target, EventInfo targetEvent, Action<bool> canExecuteChanged = null) : base(target)
        {
            _event = targetEvent;
            _canExecuteChanged = canExecuteChanged;
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this, typeof(MvxEventCommandTargetBinding).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            _event.AddEventHandler(target, _handler);
        }

        public override Type TargetType
        {
            get { return typeof(ICommand); }
        }

        public override void SetValue(object value)
        {
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            _command = value as ICommand;
            if (_command != null)
                _command.CanExecuteChanged += OnCanExecuteChanged;
            OnCanExecuteChanged(this, EventArgs.Empty);
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            if (_command != null)
                _canExecuteChanged?.Invoke(_command.CanExecute(null));
        }

        private void OnEvent(object sender, EventArgs e)
        {
            if (_command != null && _command.CanExecute(null))
                _command.Execute(null);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            if (_handler != null)
                _event.RemoveEventHandler(Target, _handler);
            _handler = null;
        }
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactory
    {
        /// <summary>The binding for the target's named property or event, or null.</summary>
        IMvxTargetBinding CreateBinding(object target, string targetName);
    }

    public interface IMvxPluginTargetBindingFactory : IMvxTargetBindingFactory
    {
        Type TargetType { get; }
        string TargetName { get; }
    }

    public interface IMvxTargetBindingFactoryRegistry : IMvxTargetBindingFactory
    {
        void RegisterFactory(IMvxPluginTargetBindingFactory factory);
    }

    public class MvxCustomBindingFactory<TTarget> : IMvxPluginTargetBindingFactory where TTarget : class
    {
        private readonly Func<TTarget, IMvxTargetBinding> _targetBindingCreator;

        public MvxCustomBindingFactory(string targetFakePropertyName, Func<TTarget, IMvxTargetBinding> targetBindingCreator)
        {
            TargetName = targetFakePropertyName;
            _targetBindingCreator = targetBindingCreator;
        }

        public Type TargetType
        {
            get { return typeof(TTarget); }
        }

        public string TargetName { get; private set; }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            return target is TTarget typed ? _targetBindingCreator(typed) : null;
        }
    }

    /// <summary>
    /// Registered factories first (the one for the most derived type, the last registered among equals),
    /// then the target's property of that name, then its event of that name bound to a command.
    /// </summary>
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<IMvxPluginTargetBindingFactory> _factories = new List<IMvxPluginTargetBindingFactory>();

        public void RegisterFactory(IMvxPluginTargetBindingFactory factory)
        {
            _factories.Add(factory);
        }

        public IMvxTargetBinding CreateBinding(object target, string targetName)
        {
            var factory = _factories.Where(f => f.TargetName == targetName && f.TargetType.IsInstanceOfType(target))
                .Select((f, index) => new { f, index }).OrderByDescending(x => Depth(x.f.TargetType)).ThenByDescending(x => x.index).FirstOrDefault();
            if (factory != null)
                return factory.f.CreateBinding(target, targetName);
            var property = MvxBindingValues.FindProperty(target.GetType(), targetName);
            if (property != null && property.CanWrite)
                return new MvxPropertyTargetBinding(target, property, target.GetType().GetEvent(targetName + "Changed"));
            var targetEvent = target.GetType().GetEvent(targetName);
            return targetEvent != null ? new MvxEventCommandTargetBinding(target, targetEvent) : null;
        }

        private static int Depth(Type type)
        {
            var depth = 0;
            for (; type != null; type = type.BaseType)
                depth++;
            return depth;
        }
    }
}

namespace MvvmCross.Binding.Binders
{
    /// <summary>The value converters of the given assemblies, by class name without "ValueConverter" or "Converter".</summary>
    public class MvxValueConverterRegistry
    {
        private readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
        private readonly Dictionary<string, IMvxValueConverter> _instances = new Dictionary<string, IMvxValueConverter>();

        public MvxValueConverterRegistry(IEnumerable<Assembly> assemblies)
        {
            foreach (var type in assemblies.Distinct().SelectMany(a => a.GetTypes())
                .Where(t => typeof(IMvxValueConverter).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && t.GetConstructor(Type.EmptyTypes) != null))
            {
                var name = type.Name;
                foreach (var suffix in new[] { "ValueConverter", "Converter" })
                {
                    if (name.EndsWith(suffix, StringComparison.Ordinal) && name.Length > suffix.Length)
                    {
                        name = name.Substring(0, name.Length - suffix.Length);
                        break;
                    }
                }
                _types[name] = type;
            }
        }

        /// <summary>The converter of that name, made on first use; null when there is none.</summary>
        public IMvxValueConverter Find(string name)
        {
            IMvxValueConverter converter;
            if (_instances.TryGetValue(name, out converter))
                return converter;
            Type type;
            if (!_types.TryGetValue(name, out type))
                return null;
            return _instances[name] = (IMvxValueConverter)Activator.CreateInstance(type);
        }
    }

    /// <summary>
    /// Reads the Swiss binding syntax: "Target Source.Path, Converter=Name, ConverterParameter='x',
    /// FallbackValue=y, Mode=TwoWay" with ';' between bindings.
    /// </summary>
    public static class MvxSwissBindingParser
    {
        public static IList<MvxBindingDescription> Parse(string text)
        {
            var result = new List<MvxBindingDescription>();
            foreach (var part in Split(text, ';').Select(p => p.Trim()).Where(p => p.Length > 0))
            {
                var pieces = Split(part, ',');
                var head = pieces[0].Trim();
                var space = head.IndexOfAny(new[] { ' ', '\t', '\n', '\r' });
                var description = new MvxBindingDescription
                {
                    TargetName = space < 0 ? head : head.Substring(0, space),
                    SourcePath = space < 0 ? string.Empty : head.Substring(space + 1).Trim()
                };
                foreach (var piece in pieces.Skip(1))
                {
                    var equals = piece.IndexOf('=');
                    var key = piece.Substring(0, Math.Max(equals, 0)).Trim();
                    var value = Literal(piece.Substring(equals + 1).Trim());
                    switch (key)
                    {
                        case "Path":
                            description.SourcePath = (string)value;
                            break;
                        case "Converter":
                            description.ConverterName = (string)value;
                            break;
                        case "ConverterParameter":
                            description.ConverterParameter = value;
                            break;
                        case "FallbackValue":
                            description.FallbackValue = value;
                            description.HasFallback = true;
                            break;
                        case "Mode":
                            description.Mode = (MvxBindingMode)Enum.Parse(typeof(MvxBindingMode), (string)value, true);
                            break;
                        default:
                            // Any option other than the five above throws FormatException. This
                            // includes CommandParameter, which the MvvmCross Swiss syntax accepts
                            // as a shorthand.
                            throw new FormatException("Unknown binding option '" + piece.Trim() + "' in '" + part + "'");
                    }
                }
                result.Add(description);
            }
            return result;
        }

        /// <summary>A quoted text, true, false, null, a number, or else the bare text.</summary>
        private static object Literal(string text)
        {
            if (text.Length >= 2 && (text[0] == '\'' || text[0] == '"') && text[text.Length - 1] == text[0])
                return text.Substring(1, text.Length - 2);
            long whole;
            double number;
            if (text == "true" || text == "false")
                return text == "true";
            if (text == "null")
                return null;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
                return whole;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return number;
            return text;
        }

        private static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var start = 0;
            char quote = '\0';
            var depth = 0;
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == '(' || c == '[')
                    depth++;
                else if (c == ')' || c == ']')
                    depth--;
                else if (c == separator && depth == 0)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts;
        }
    }
}

namespace MvvmCross.Binding.Bindings
{
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; }
        public string ConverterName { get; set; }
        public IMvxValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object FallbackValue { get; set; }
        public bool HasFallback { get; set; }
        public MvxBindingMode Mode { get; set; }
    }

    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { set; }
    }

    /// <summary>A dotted property path from a data context, followed through INotifyPropertyChanged at every step.</summary>
    public class MvxSourcePath : IDisposable
    {
        private readonly string[] _steps;
        private readonly List<Tuple<INotifyPropertyChanged, PropertyChangedEventHandler>> _subscriptions = new List<Tuple<INotifyPropertyChanged, PropertyChangedEventHandler>>();
        private object _root;

        public MvxSourcePath(string path)
        {
            _steps = string.IsNullOrEmpty(path) || path == "." ? new string[0] : path.Split('.');
        }

        public event EventHandler Changed;

        public void Attach(object root)
        {
            _root = root;
            Subscribe();
        }

        /// <summary>False when a step is null or lacks the property.</summary>
        public bool TryGetValue(out object value)
        {
            value = _root;
            if (_steps.Length == 0)
                return _root != null;
            foreach (var step in _steps)
            {
                var property = value == null ? null : MvxBindingValues.FindProperty(value.GetType(), step);
                if (property == null)
                    return false;
                value = property.GetValue(value);
            }
            return true;
        }

        public void SetValue(object value)
        {
            if (_steps.Length == 0)
                return;
            var owner = _root;
            foreach (var step in _steps.Take(_steps.Length - 1))
            {
                owner = owner == null ? null : MvxBindingValues.FindProperty(owner.GetType(), step)?.GetValue(owner);
            }
            var property = owner == null ? null : MvxBindingValues.FindProperty(owner.GetType(), _steps.Last());
            if (property != null && property.CanWrite)
                property.SetValue(owner, MvxBindingValues.MakeSafe(value, property.PropertyType));
        }

        private void Subscribe()
        {
            Unsubscribe();
            var current = _root;
            for (var i = 0; i < _steps.Length && current != null; i++)
            {
                var step = _steps[i];
                if (current is INotifyPropertyChanged notifying)
                {
                    PropertyChangedEventHandler handler = (sender, e) =>
                    {
                        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == step)
                        {
                            Subscribe();
                            Changed?.Invoke(this, EventArgs.Empty);
                        }
                    };
                    notifying.PropertyChanged += handler;
                    _subscriptions.Add(Tuple.Create(notifying, handler));
                }
                // The last step's value is read by the binding alone, which reports a getter that fails.
                if (i + 1 < _steps.Length)
                    current = MvxBindingValues.FindProperty(current.GetType(), step)?.GetValue(current);
            }
        }

        private void Unsubscribe()
        {
            foreach (var subscription in _subscriptions)
                subscription.Item1.PropertyChanged -= subscription.Item2;
            _subscriptions.Clear();
        }

        public void Dispose()
        {
            Unsubscribe();
            _root = null;
        }
    }

    /// <summary>Joins a source path to a target binding, converting on the way, in the binding's mode.</summary>
    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _target;
        private readonly MvxSourcePath _source;
        private readonly MvxBindingMode _mode;
        private bool _updatingTarget;

        public MvxFullBinding(MvxBindingDescription description, IMvxTargetBinding target)
        {
            _description = description;
            _target = target;
            _mode = description.Mode == MvxBindingMode.Default ? target.DefaultMode : description.Mode;
            _source = new MvxSourcePath(description.SourcePath);
            if (_mode != MvxBindingMode.OneWayToSource)
                _source.Changed += (sender, e) => UpdateTarget();
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
                _target.ValueChanged += (sender, e) => UpdateSource(e.Value);
            _target.SubscribeToEvents();
        }

        public object DataContext
        {
            set
            {
                _source.Attach(value);
                if (_mode != MvxBindingMode.OneWayToSource)
                    UpdateTarget();
                if (_mode == MvxBindingMode.OneTime)
                    _source.Dispose();
            }
        }

        private void UpdateTarget()
        {
            object value;
            try
            {
                if (_source.TryGetValue(out value))
                {
                    if (_description.Converter != null)
                        value = _description.Converter.Convert(value, _target.TargetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                }
                else if (_description.HasFallback)
                    value = _description.FallbackValue;
                else
                    return;
            }
            catch (Exception exception)
            {
                Mvx.Warning("Binding {0} {1}: converting failed: {2}", _description.TargetName, _description.SourcePath, exception.Message);
                if (!_description.HasFallback)
                    return;
                value = _description.FallbackValue;
            }
            _updatingTarget = true;
            try
            {
                _target.SetValue(value);
            }
            catch (Exception exception)
            {
                Mvx.Warning("Binding {0} {1}: setting the target failed: {2}", _description.TargetName, _description.SourcePath, exception.Message);
            }
            finally
            {
                _updatingTarget = false;
            }
        }

        private void UpdateSource(object value)
        {
            if (_updatingTarget)
                return;
            try
            {
                if (_description.Converter != null)
                    value = _description.Converter.ConvertBack(value, null, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                _source.SetValue(value);
            }
            catch (Exception exception)
            {
                Mvx.Warning("Binding {0} {1}: setting the source failed: {2}", _description.TargetName, _description.SourcePath, exception.Message);
            }
        }

        public void Dispose()
        {
            _source.Dispose();
            _target.Dispose();
        }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }
        event EventHandler DataContextChanged;
        void RegisterBinding(object target, IMvxUpdateableBinding binding);
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                _dataContext = value;
                foreach (var binding in _bindings.ToList())
                    binding.DataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The target argument is ignored and only the binding is kept. MvvmCross stores the pair,
        /// so that the bindings of one target can be cleared apart from the rest.
        /// </summary>
        public void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            _bindings.Add(binding);
            binding.DataContext = _dataContext;
        }

        public void ClearAllBindings()
        {
            foreach (var binding in _bindings)
                binding.Dispose();
            _bindings.Clear();
        }
    }

    /// <summary>Makes bindings from descriptions: the target binding through the registry, the converter by name.</summary>
    public static class MvxBinder
    {
        public static void Bind(IMvxBindingContext context, object target, MvxBindingDescription description)
        {
            var targetBinding = Mvx.Resolve<IMvxTargetBindingFactoryRegistry>().CreateBinding(target, description.TargetName);
            if (targetBinding == null)
            {
                Mvx.Warning("Failed to create target binding for {0} on {1}", description.TargetName, target.GetType().Name);
                return;
            }
            if (description.Converter == null && description.ConverterName != null)
            {
                description.Converter = Mvx.Resolve<Binders.MvxValueConverterRegistry>().Find(description.ConverterName);
                if (description.Converter == null)
                    Mvx.Warning("Could not find named converter {0}", description.ConverterName);
            }
            context.RegisterBinding(target, new MvxFullBinding(description, targetBinding));
        }
    }

    public abstract class MvxApplicable
    {
        public abstract void Apply();
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> CreateBindingSet<TOwningTarget, TSource>(this TOwningTarget target)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwningTarget, TSource>(target);
        }
    }

    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> : MvxApplicable where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<MvxApplicable> _descriptions = new List<MvxApplicable>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget) where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget);
            _descriptions.Add(description);
            return description;
        }

        public override void Apply()
        {
            foreach (var description in _descriptions)
                description.Apply();
        }
    }

    /// <summary>
    /// Only For and To are offered here. MvvmCross also has WithConversion, WithFallback, OneWay,
    /// TwoWay and OneTime, so a fluent binding made here always keeps the Default mode, with no
    /// converter and no fallback.
    /// </summary>
    public class MvxFluentBindingDescription<TTarget, TSource> : MvxApplicable where TTarget : class
    {
        private readonly IMvxBindingContextOwner _owner;
        private readonly TTarget _target;
        private readonly MvxBindingDescription _description = new MvxBindingDescription();

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target)
        {
            _owner = owner;
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            _description.TargetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetPropertyPath)
        {
            return For(PathOf(targetPropertyPath.Body));
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePropertyPath)
        {
            _description.SourcePath = sourcePropertyPath;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
        {
            return To(PathOf(sourceProperty.Body));
        }

        /// <summary>
        /// If For was never called, TargetName is null. With MvxTargetBindingFactoryRegistry, the
        /// null name reaches Type.GetProperty in FindProperty, which throws ArgumentNullException.
        /// MvvmCross instead binds the default property registered for the target's type.
        /// </summary>
        public override void Apply()
        {
            MvxBinder.Bind(_owner.BindingContext, _target, _description);
        }

        /// <summary>"A.B.C" for x => x.A.B.C.</summary>
        private static string PathOf(Expression expression)
        {
            var names = new List<string>();
            while (expression is UnaryExpression unary)
                expression = unary.Operand;
            while (expression is MemberExpression member)
            {
                names.Insert(0, member.Member.Name);
                expression = member.Expression;
            }
            return string.Join(".", names);
        }
    }
}
