// Stand-in for the part of Android that runs an app (its activity thread and activity manager): the
// application, the task's activity stack and its lifecycle order, intents resolved to activities or
// to another app, the windows (dialogs) shown, toasts and system services. The host program reads it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public static class ActivityThread
    {
        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly List<Dialog> Windows = new List<Dialog>();
        private static readonly List<string> ToastTexts = new List<string>();
        private static readonly NotificationManager Notifications = new NotificationManager();
        private static readonly Views.InputMethods.InputMethodManager InputMethods = new Views.InputMethods.InputMethodManager();
        private static Type _resourceType;
        private static List<Type> _activityTypes;
        private static LayoutInflater _applicationInflater;

        public static string PackageName { get; private set; }

        /// <summary>The folder holding the app's AndroidManifest.xml, Resources and Assets.</summary>
        public static string AppDirectory { get; private set; }

        internal static Content.Res.AssetManager Assets { get; private set; }

        internal static Content.Res.Resources Resources { get; private set; }

        /// <summary>The app's generated Resource class: the manifest's package + ".Resource".</summary>
        public static Type ResourceType
        {
            get
            {
                return _resourceType ?? (_resourceType = AppDomain.CurrentDomain.GetAssemblies()
                    .Select(a => a.GetType(PackageName + ".Resource", false)).FirstOrDefault(t => t != null));
            }
        }

        /// <summary>Another app in front of this one (home screen, a browser for a view intent), or null.</summary>
        public static Intent Outside { get; private set; }

        /// <summary>The task's activities, bottom first.</summary>
        public static IList<Activity> Activities
        {
            get { return Stack.ToList(); }
        }

        /// <summary>The activity in front: the top of the task that is not destroyed.</summary>
        public static Activity CurrentActivity
        {
            get { return Stack.LastOrDefault(a => !a.IsDestroyed); }
        }

        /// <summary>The dialogs showing, oldest first.</summary>
        public static IList<Dialog> Dialogs
        {
            get { return Windows.Where(d => d.IsShowing).ToList(); }
        }

        public static NotificationManager NotificationManager
        {
            get { return Notifications; }
        }

        public static void BindApplication(Application application, string packageName, string appDirectory)
        {
            PackageName = packageName;
            AppDirectory = appDirectory;
            Assets = new Content.Res.AssetManager(Path.Combine(appDirectory, "Assets"));
            Resources = new Content.Res.Resources();
            Application.Context = application;
            if (ResourceType != null)
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(ResourceType.TypeHandle);
            application.OnCreate();
        }

        /// <summary>The toasts shown since the last call.</summary>
        public static IList<string> TakeToasts()
        {
            lock (ToastTexts)
            {
                var texts = ToastTexts.ToList();
                ToastTexts.Clear();
                return texts;
            }
        }

        internal static void AddToast(string text)
        {
            lock (ToastTexts)
            {
                ToastTexts.Add(text);
            }
        }

        internal static void AddWindow(Dialog dialog)
        {
            if (!Windows.Contains(dialog))
                Windows.Add(dialog);
        }

        internal static void RemoveWindow(Dialog dialog)
        {
            Windows.Remove(dialog);
        }

        internal static void Post(Action action)
        {
            if (Looper.MainLooper == null)
                action();
            else
                Looper.MainLooper.Post(action);
        }

        /// <summary>
        /// Only four services exist here: notification, input method, location and layout inflater.
        /// Any other name gives null in this stub, whereas Android returns its service, such as the
        /// clipboard or vibrator.
        /// </summary>
        internal static object GetSystemService(string name, Context context)
        {
            switch (name)
            {
                case Context.NotificationService:
                    return Notifications;
                case Context.InputMethodService:
                    return InputMethods;
                case Context.LocationService:
                    return Locations.LocationManager.Instance;
                case Context.LayoutInflaterService:
                    return _applicationInflater ?? (_applicationInflater = new LayoutInflater(Application.Context));
                default:
                    return null;
            }
        }

        /// <summary>Starts the activity the intent names, or hands the intent to another app, on the main loop.</summary>
        public static void StartActivity(Intent intent)
        {
            Post(() => Launch(intent));
        }

        /// <summary>The user presses Back: an open dialog first, then another app in front, then the activity.</summary>
        public static void PressBack()
        {
            var dialog = Dialogs.LastOrDefault(d => d.Owner == CurrentActivity);
            if (dialog != null)
            {
                if (dialog.Cancelable)
                    dialog.Cancel();
                return;
            }
            if (Outside != null)
            {
                if (Outside.Categories.Contains(Intent.CategoryHome))
                    return;
                Outside = null;
                Settle();
                return;
            }
            CurrentActivity?.OnBackPressed();
        }

        /// <summary>The user opens the app from the home screen: its task comes to the front.</summary>
        public static void BringToFront()
        {
            Outside = null;
            Settle();
        }

        private static IEnumerable<Type> ActivityTypes
        {
            get
            {
                if (_activityTypes == null)
                {
                    var app = ResourceType?.Assembly;
                    var assemblies = app == null ? new Assembly[0] : new[] { app }.Concat(app.GetReferencedAssemblies().Select(Assembly.Load));
                    _activityTypes = assemblies.SelectMany(a => a.GetTypes())
                        .Where(t => typeof(Activity).IsAssignableFrom(t) && Attribute.IsDefined(t, typeof(ActivityAttribute))).ToList();
                }
                return _activityTypes;
            }
        }

        private static Type Resolve(Intent intent)
        {
            if (intent.Component != null)
                return intent.Component;
            // Only this app's activities are searched, and a filter matches on its action alone
            // when it names no MIME type. Categories, data schemes and other apps are ignored,
            // unlike Android's resolver.
            return ActivityTypes.FirstOrDefault(t => Attribute.GetCustomAttributes(t, typeof(IntentFilterAttribute))
                .Cast<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action) && f.DataMimeType == null));
        }

        /// <summary>True when an activity of the app takes the intent.</summary>
        internal static bool CanResolve(Intent intent)
        {
            return Resolve(intent) != null;
        }

        private static void Launch(Intent intent)
        {
            var type = Resolve(intent);
            if (type == null)
            {
                // An intent that none of the app's activities takes is treated as handed to
                // another app, without checking that such an app exists. Android throws
                // ActivityNotFoundException when nothing takes the intent.
                Outside = intent;
                Settle();
                return;
            }
            Outside = null;
            var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(type, typeof(ActivityAttribute));
            // Only SingleTop and ClearTop are honoured. Flags such as NewTask or ClearTask, and
            // the SingleTask and SingleInstance launch modes, are ignored: every activity joins
            // this one stack as a standard launch would.
            var singleTop = (intent.Flags & ActivityFlags.SingleTop) != 0 || attribute != null && attribute.LaunchMode == LaunchMode.SingleTop;
            var top = Stack.LastOrDefault(a => !a.IsFinishing);
            Activity target = null;
            if ((intent.Flags & ActivityFlags.ClearTop) != 0)
            {
                var existing = Stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
                if (existing != null)
                {
                    foreach (var above in Stack.Skip(Stack.IndexOf(existing) + 1))
                        above.IsFinishing = true;
                    if (singleTop)
                        target = existing;
                    else
                        existing.IsFinishing = true;
                }
            }
            else if (singleTop && top != null && top.GetType() == type)
            {
                target = top;
            }
            Stack.FirstOrDefault(a => a.State == ActivityState.Resumed)?.PerformPause();
            if (target != null)
            {
                if (target.State == ActivityState.Stopped)
                    target.PerformRestart();
                target.PerformNewIntent(intent);
            }
            else
            {
                Activity activity;
                try
                {
                    activity = (Activity)Activator.CreateInstance(type);
                }
                catch (TargetInvocationException exception)
                {
                    // The constructor's own exception is rethrown here, whereas Android wraps it
                    // in a RuntimeException saying it is unable to instantiate the activity.
                    throw exception.InnerException;
                }
                activity.Attach(intent);
                Stack.Add(activity);
                activity.PerformCreate();
            }
            Settle();
        }

        /// <summary>
        /// Brings every activity to the state it should have, in Android's order: the one leaving pauses,
        /// the top one starts and resumes, the covered ones stop (a no-history one then finishes), and the
        /// finishing ones are destroyed.
        /// </summary>
        internal static void Settle()
        {
            var top = Outside == null ? Stack.LastOrDefault(a => !a.IsFinishing) : null;
            var resumed = Stack.FirstOrDefault(a => a.State == ActivityState.Resumed);
            if (resumed != null && resumed != top)
                resumed.PerformPause();
            if (top != null)
            {
                if (top.State == ActivityState.Stopped)
                    top.PerformRestart();
                if (top.State == ActivityState.Created)
                    top.PerformStart();
                if (top.State == ActivityState.Started || top.State == ActivityState.Paused)
                    top.PerformResume();
            }
            foreach (var activity in Stack.Where(a => a != top).ToList())
            {
                if (activity.State == ActivityState.Started || activity.State == ActivityState.Paused)
                {
                    activity.PerformStop();
                    if (activity.NoHistory)
                        activity.IsFinishing = true;
                }
            }
            foreach (var activity in Stack.Where(a => a.IsFinishing).Reverse().ToList())
            {
                if (activity.State == ActivityState.Resumed)
                    activity.PerformPause();
                if (activity.State == ActivityState.Started || activity.State == ActivityState.Paused)
                    activity.PerformStop();
                Stack.Remove(activity);
                if (activity.State != ActivityState.Destroyed)
                    activity.PerformDestroy();
                Windows.RemoveAll(d => d.Owner == activity);
            }
        }
    }
}
