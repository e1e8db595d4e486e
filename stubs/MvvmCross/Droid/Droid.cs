// Stand-in for MvvmCross 4.x on Android (MvvmCross.Droid.*): the Android setup and its singleton run from
// the splash screen, the view presenter and dispatcher, views found for view models, MvxActivity,
// MvxSplashScreenActivity, the support-library MvxFragmentActivity, MvxFragment and MvxDialogFragment,
// and the support libraries' Resource classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Binders;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Core.Views
{
    public interface IMvxView
    {
        IMvxViewModel ViewModel { get; set; }
    }
}

namespace MvvmCross.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    /// <summary>The activity in front of the app's task.</summary>
    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        public Activity Activity
        {
            get { return ActivityThread.CurrentActivity; }
        }
    }

    public abstract class MvxAndroidSetup : MvxSetup
    {
        protected MvxAndroidSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; private set; }

        public override void InitializePrimary()
        {
            base.InitializePrimary();
            MvxMainThreadDispatcher.Instance = new MvxSynchronizationContextDispatcher(Application.SynchronizationContext, Looper.MainLooper.Thread);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(new MvxAndroidCurrentTopActivity());
            MvxAndroidViewsContainer.Assemblies = GetViewAssemblies().ToList();
        }

        /// <summary>Creates the presenter and makes the view dispatcher the main-thread dispatcher.</summary>
        protected override void InitializeViewDispatcher()
        {
            var presenter = CreateViewPresenter();
            Mvx.RegisterSingleton(presenter);
            var dispatcher = new MvxAndroidViewDispatcher(presenter);
            MvxMainThreadDispatcher.Instance = dispatcher;
            Mvx.RegisterSingleton<IMvxViewDispatcher>(dispatcher);
        }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new MvxAndroidViewPresenter();
        }

        protected override void InitializeBindings()
        {
            var registry = new MvxTargetBindingFactoryRegistry();
            FillTargetFactories(registry);
            Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
            Mvx.RegisterSingleton(new MvxValueConverterRegistry(ValueConverterAssemblies));
        }

        /// <summary>The Android targets: Text, Progress two-way, Click to commands, AssetImagePath.</summary>
        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            // Only these four binding targets are registered in this stub. The MvvmCross Android
            // binding builder also registers many others, such as Visible and Checked, so a layout
            // binding any other target has no factory here.
            registry.RegisterFactory(new MvxCustomBindingFactory<TextView>("Text", view => new MvxPropertyTargetBinding(view, typeof(TextView).GetProperty("Text"),
                typeof(TextView).GetEvent("AfterTextChanged"), view is EditText ? Binding.MvxBindingMode.TwoWay : Binding.MvxBindingMode.OneWay)));
            registry.RegisterFactory(new MvxCustomBindingFactory<SeekBar>("Progress", view => TwoWay(view, "Progress", "ProgressChanged")));
            registry.RegisterFactory(new MvxCustomBindingFactory<View>("Click", view => new MvxEventCommandTargetBinding(view, typeof(View).GetEvent("Click"), enabled => view.Enabled = enabled)));
            registry.RegisterFactory(new MvxCustomBindingFactory<ImageView>("AssetImagePath", view => new MvxAssetImageTargetBinding(view)));
        }

        private static IMvxTargetBinding TwoWay(object view, string property, string changed)
        {
            return new MvxPropertyTargetBinding(view, view.GetType().GetProperty(property), view.GetType().GetEvent(changed));
        }

        /// <summary>The setup's assembly and the app's (Core) assembly.</summary>
        protected virtual IEnumerable<Assembly> ValueConverterAssemblies
        {
            get { return new[] { GetType().Assembly, Mvx.Resolve<IMvxApplication>().GetType().Assembly }; }
        }

        protected virtual IEnumerable<Assembly> GetViewAssemblies()
        {
            return new[] { GetType().Assembly };
        }

        /// <summary>The setup's assembly and the assemblies it references that use MvvmCross (the Core holds the bootstraps).</summary>
        protected override IEnumerable<Assembly> GetBootstrapOwningAssemblies()
        {
            var mvvmCross = typeof(MvxSetup).Assembly.GetName().Name;
            return new[] { GetType().Assembly }.Concat(GetType().Assembly.GetReferencedAssemblies().Select(Assembly.Load)
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == mvvmCross)));
        }
    }

    /// <summary>The app's one setup: the MvxAndroidSetup subclass in its assemblies (named Setup by convention).</summary>
    public class MvxAndroidSetupSingleton
    {
        private static MvxAndroidSetupSingleton _instance;
        private readonly MvxAndroidSetup _setup;
        private bool _initialized;

        private MvxAndroidSetupSingleton(MvxAndroidSetup setup)
        {
            _setup = setup;
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            if (_instance != null)
                return _instance;
            var mvvmCross = typeof(MvxAndroidSetup).Assembly.GetName().Name;
            var types = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == mvvmCross)).SelectMany(SafeTypes)
                .Where(t => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            var type = types.FirstOrDefault(t => t.Name == "Setup") ?? types.FirstOrDefault()
                ?? throw new InvalidOperationException("Could not find a Setup class for the application");
            return _instance = new MvxAndroidSetupSingleton((MvxAndroidSetup)Activator.CreateInstance(type, applicationContext));
        }

        public void EnsureInitialized()
        {
            if (_initialized)
                return;
            _initialized = true;
            _setup.Initialize();
        }

        /// <summary>Initializes the setup if needed; the splash screen hears of it on the main loop.</summary>
        public void InitializeFromSplashScreen(MvxSplashScreenActivity splashScreen)
        {
            // The whole setup runs on the calling thread, with no lock, before the splash screen
            // is told it is done. MvvmCross instead runs the secondary half of initialization on a
            // thread-pool thread, and only after that calls InitializationComplete on the main
            // thread.
            EnsureInitialized();
            Application.SynchronizationContext.Post(_ => splashScreen.InitializationComplete(), null);
        }

        private static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(t => t != null);
            }
        }
    }
}

namespace MvvmCross.Droid.Views
{
    public interface IMvxAndroidViewPresenter
    {
        void Show(MvxViewModelRequest request);
        void ChangePresentation(MvxPresentationHint hint);
    }

    public class MvxAndroidViewDispatcher : MvxSynchronizationContextDispatcher, IMvxViewDispatcher
    {
        private readonly IMvxAndroidViewPresenter _presenter;

        public MvxAndroidViewDispatcher(IMvxAndroidViewPresenter presenter) : base(Application.SynchronizationContext, Looper.MainLooper.Thread)
        {
            _presenter = presenter;
        }

        public bool ShowViewModel(MvxViewModelRequest request)
        {
            return RequestMainThreadAction(() => _presenter.Show(request));
        }

        public bool ChangePresentation(MvxPresentationHint hint)
        {
            return RequestMainThreadAction(() => _presenter.ChangePresentation(hint));
        }
    }

    /// <summary>The activity for each view model: the one whose ViewModel property has that type, else by name.</summary>
    public static class MvxAndroidViewsContainer
    {
        private const string LaunchData = "MvxLaunchData";
        private static Dictionary<Type, Type> _views;

        internal static List<Assembly> Assemblies { get; set; }

        public static Type GetViewType(Type viewModelType)
        {
            if (_views == null)
            {
                var views = Assemblies.SelectMany(a => a.GetTypes())
                    .Where(t => typeof(Activity).IsAssignableFrom(t) && typeof(IMvxView).IsAssignableFrom(t) && !t.IsAbstract).ToList();
                _views = new Dictionary<Type, Type>();
                foreach (var view in views)
                {
                    var type = ViewModelTypeOf(view);
                    if (type != null && !_views.ContainsKey(type))
                        _views[type] = view;
                }
                foreach (var view in views.Where(v => !_views.ContainsValue(v)))
                {
                    var type = Assemblies.SelectMany(a => a.GetReferencedAssemblies().Select(Assembly.Load).Append(a)).Distinct()
                        .Select(a => a.GetTypes().FirstOrDefault(t => t.Name == view.Name + "Model" && typeof(IMvxViewModel).IsAssignableFrom(t))).FirstOrDefault(t => t != null);
                    if (type != null && !_views.ContainsKey(type))
                        _views[type] = view;
                }
            }
            Type viewType;
            if (!_views.TryGetValue(viewModelType, out viewType))
                throw new KeyNotFoundException("Could not find view for " + viewModelType);
            return viewType;
        }

        /// <summary>The type of the view's most derived ViewModel property, when it names a view model class.</summary>
        public static Type ViewModelTypeOf(Type viewType)
        {
            var property = Binding.MvxBindingValues.FindProperty(viewType, "ViewModel");
            var type = property?.PropertyType;
            return type != null && type.IsClass && !type.IsAbstract && typeof(IMvxViewModel).IsAssignableFrom(type) ? type : null;
        }

        public static Intent CreateIntent(MvxViewModelRequest request)
        {
            var intent = new Intent(Application.Context, GetViewType(request.ViewModelType));
            // This stub writes the request as escaped text lines rather than through the
            // registered navigation serializer as MvvmCross does. Only the view model type and the
            // parameter values travel, and RequestFor parses this form back. For a parameter name
            // with value "a b", the intent carries the type's assembly-qualified name followed by
            // the line "name=a%20b". A null value is written as an empty string.
            var data = request.ViewModelType.AssemblyQualifiedName + string.Concat(request.ParameterValues.Select(p => "\n" + Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            intent.PutExtra(LaunchData, data);
            return intent.AddFlags(ActivityFlags.NewTask);
        }

        /// <summary>The request an intent carries; else a request for the view's own view model type, or null.</summary>
        public static MvxViewModelRequest RequestFor(Activity activity)
        {
            var data = activity.Intent?.GetStringExtra(LaunchData);
            if (data == null)
            {
                var type = ViewModelTypeOf(activity.GetType());
                return type == null ? null : new MvxViewModelRequest(type);
            }
            var lines = data.Split('\n');
            var parameters = lines.Skip(1).Select(l => l.Split('=')).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));
            return new MvxViewModelRequest(Type.GetType(lines[0], true), parameters);
        }

        /// <summary>Loads the view model for a new activity through the registered loader and sets it.</summary>
        internal static void LoadViewModel(Activity activity)
        {
            var view = (IMvxView)activity;
            if (view.ViewModel != null)
                return;
            var request = RequestFor(activity);
            if (request != null)
                view.ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }
    }

    public class MvxAndroidViewPresenter : IMvxAndroidViewPresenter
    {
        /// <summary>The activity in front.</summary>
        protected Activity Activity
        {
            get { return Mvx.Resolve<Platform.IMvxAndroidCurrentTopActivity>().Activity; }
        }

        public virtual void Show(MvxViewModelRequest request)
        {
            Show(CreateIntentForRequest(request));
        }

        protected Intent CreateIntentForRequest(MvxViewModelRequest request)
        {
            return MvxAndroidViewsContainer.CreateIntent(request);
        }

        protected virtual void Show(Intent intent)
        {
            var activity = Activity;
            // With no activity in front, this stub starts the activity from the application
            // context with NewTask. MvvmCross instead logs a warning that it cannot resolve the
            // top activity and starts nothing.
            if (activity != null)
                activity.StartActivity(intent);
            else
                Application.Context.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
        }

        public virtual void ChangePresentation(MvxPresentationHint hint)
        {
            if (hint is MvxClosePresentationHint close)
                Close(close.ViewModelToClose);
        }

        /// <summary>Finishes the activity in front when it shows that view model.</summary>
        public virtual void Close(IMvxViewModel viewModel)
        {
            var activity = Activity;
            if (!(activity is IMvxView view) || view.ViewModel != viewModel)
            {
                Mvx.Warning("Ignoring close for view model {0} - the activity in front does not show it", viewModel?.GetType().Name);
                return;
            }
            activity.Finish();
        }
    }

    public class MvxActivity : Activity, IMvxAndroidBindingContextOwner, IMvxView
    {
        public MvxActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, new MvxSimpleLayoutInflaterHolder(() => LayoutInflater));
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        /// <summary>The layout is inflated with its bindings.</summary>
        public override void SetContentView(int layoutResID)
        {
            SetContentView(this.BindingInflate(layoutResID, null));
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            MvxAndroidViewsContainer.LoadViewModel(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            BindingContext.ClearAllBindings();
        }
    }

    /// <summary>The launcher: runs the app's setup, then, once in front, starts the app's first view model.</summary>
    public abstract class MvxSplashScreenActivity : MvxActivity
    {
        protected const int NoContent = 0;
        private readonly int _resourceId;
        private bool _isResumed;

        protected MvxSplashScreenActivity(int resourceId = NoContent)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.NoTitle);
            Platform.MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            base.OnCreate(bundle);
            if (_resourceId != NoContent)
                SetContentView(_resourceId);
        }

        protected override void OnResume()
        {
            base.OnResume();
            _isResumed = true;
            Platform.MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).InitializeFromSplashScreen(this);
        }

        protected override void OnPause()
        {
            _isResumed = false;
            base.OnPause();
        }

        public virtual void InitializationComplete()
        {
            if (!_isResumed)
                return;
            TriggerFirstNavigate();
        }

        protected virtual void TriggerFirstNavigate()
        {
            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }
}

namespace MvvmCross.Droid.Support.V4
{
    using Android.Support.V4.App;

    public class MvxFragmentActivity : FragmentActivity, IMvxAndroidBindingContextOwner, IMvxView
    {
        public MvxFragmentActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, new MvxSimpleLayoutInflaterHolder(() => LayoutInflater));
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public override void SetContentView(int layoutResID)
        {
            SetContentView(this.BindingInflate(layoutResID, null));
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            MvxAndroidViewsContainer.LoadViewModel(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            BindingContext.ClearAllBindings();
        }
    }

    public class MvxFragment : Fragment, IMvxAndroidBindingContextOwner, IMvxView
    {
        public MvxFragment()
        {
            BindingContext = new MvxAndroidBindingContext(null, new MvxSimpleLayoutInflaterHolder(() => Activity.LayoutInflater));
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            BindingContext.ClearAllBindings();
        }
    }

    public class MvxDialogFragment : DialogFragment, IMvxAndroidBindingContextOwner, IMvxView
    {
        public MvxDialogFragment()
        {
            BindingContext = new MvxAndroidBindingContext(null, new MvxSimpleLayoutInflaterHolder(() => Activity.LayoutInflater));
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        /// <summary>Binds layouts inflated from now on through the activity's inflater.</summary>
        public void EnsureBindingContextSet(Bundle savedInstanceState)
        {
            ((IMvxAndroidBindingContext)BindingContext).LayoutInflaterHolder = new MvxSimpleLayoutInflaterHolder(Activity.LayoutInflater);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            BindingContext.ClearAllBindings();
        }
    }
}

namespace MvvmCross.Droid.Shared.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MvxFragmentAttribute : Attribute
    {
        public MvxFragmentAttribute(Type parentActivityViewModelType, int fragmentContentId, bool addToBackStack = false)
        {
            ParentActivityViewModelType = parentActivityViewModelType;
            // addToBackStack is ignored here and no property keeps it. MvvmCross stores it in the
            // attribute's AddToBackStack property.
            FragmentContentId = fragmentContentId;
        }

        public Type ParentActivityViewModelType { get; private set; }
        public int FragmentContentId { get; private set; }
        public bool IsCacheableFragment { get; set; }
    }

    public static class MvxFragmentAttributeExtensionMethods
    {
        /// <summary>True when the fragment is marked cacheable for that parent view model type.</summary>
        public static bool IsFragmentCacheable(this Type fragmentType, Type fragmentActivityParentType)
        {
            return fragmentType.GetCustomAttributes(typeof(MvxFragmentAttribute), true).Cast<MvxFragmentAttribute>()
                .Any(a => a.IsCacheableFragment && a.ParentActivityViewModelType == fragmentActivityParentType);
        }
    }
}

namespace MvvmCross.Droid.Support.Fragment
{
    public partial class Resource
    {
        public partial class Attribute
        {
            /// <summary>
            /// No field in these Resource classes is ever assigned, so each id is 0 and each array
            /// is null. In the generated Android Resource classes, these fields hold real resource
            /// ids.
            /// </summary>
            public static int MvxBind, MvxDropDownItemTemplate, MvxGroupItemTemplate, MvxItemTemplate, MvxLang, MvxSource, MvxTemplate;
        }

        public partial class Id
        {
            public static int MvvmCrossTagId, MvxBindingTagUnique;
        }

        public partial class String
        {
            public static int library_name;
        }

        public partial class Styleable
        {
            public static int[] MvxBinding, MvxControl, MvxExpandableListView, MvxImageView, MvxListView;
            public static int MvxBinding_MvxBind, MvxBinding_MvxLang, MvxControl_MvxTemplate, MvxExpandableListView_MvxGroupItemTemplate,
                MvxImageView_MvxSource, MvxListView_MvxDropDownItemTemplate, MvxListView_MvxItemTemplate;
        }
    }
}

namespace MvvmCross.Droid.Support.Core.UI
{
    public partial class Resource
    {
        public partial class String
        {
            public static int library_name;
        }
    }
}
