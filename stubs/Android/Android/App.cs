// Stand-in for Mono.Android's Android.App: the application, activities with their lifecycle, the
// attributes the manifest is built from, pending intents and notifications.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.App
{
    /// <summary>The running application: its context and the main thread's synchronization context.</summary>
    public class Application : ContextWrapper
    {
        public Application()
        {
        }

        public static Context Context { get; internal set; }

        public static SynchronizationContext SynchronizationContext { get; internal set; }

        public virtual void OnCreate()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; private set; }
        public string[] Categories { get; set; }
        public string DataMimeType { get; set; }
    }

    internal enum ActivityState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Paused,
        Stopped,
        Destroyed
    }

    /// <summary>
    /// A screen. The activity thread drives its lifecycle; SetContentView inflates the app's layout through
    /// the activity's LayoutInflater, which asks the activity's OnCreateView hooks first.
    /// </summary>
    public class Activity : ContextWrapper, LayoutInflater.IFactory2
    {
        private LayoutInflater _layoutInflater;
        private Window _window;
        private FragmentManager _fragmentManager;
        internal readonly List<FragmentManagerCore> FragmentManagers = new List<FragmentManagerCore>();

        internal ActivityState State { get; set; }

        public Intent Intent { get; set; }

        public string Title { get; set; }

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed
        {
            get { return State == ActivityState.Destroyed; }
        }

        public Window Window
        {
            get { return _window ?? (_window = new Window(this)); }
        }

        public LayoutInflater LayoutInflater
        {
            get { return _layoutInflater ?? (_layoutInflater = new LayoutInflater(this) { PrivateFactory = this }); }
        }

        public View CurrentFocus
        {
            get { return Window.CurrentFocus; }
        }

        public FragmentManager FragmentManager
        {
            get { return _fragmentManager ?? (_fragmentManager = new FragmentManager(this, null)); }
        }

        internal bool NoHistory
        {
            get
            {
                var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
                return attribute != null && attribute.NoHistory || Intent != null && (Intent.Flags & ActivityFlags.NoHistory) != 0;
            }
        }

        public override object GetSystemService(string name)
        {
            return name == LayoutInflaterService ? LayoutInflater : base.GetSystemService(name);
        }

        public override void StartActivity(Intent intent)
        {
            ActivityThread.StartActivity(intent);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            OnCreate(savedInstanceState);
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>Marks the activity finishing; the activity thread ends it on the main loop.</summary>
        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            ActivityThread.Post(ActivityThread.Settle);
        }

        public virtual View OnCreateView(View parent, string name, Context context, IAttributeSet attrs)
        {
            return OnCreateView(name, context, attrs);
        }

        public virtual View OnCreateView(string name, Context context, IAttributeSet attrs)
        {
            return null;
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnPrepareOptionsMenu(IMenu menu)
        {
            return true;
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.Inflate(layoutResID, null));
        }

        public virtual void SetContentView(View view)
        {
            Window.SetContentView(view);
        }

        public View FindViewById(int id)
        {
            return Window.DecorView.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            return Window.RequestFeature(featureId);
        }

        /// <summary>Transition animations are not drawn.</summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        /// <summary>A long press on the view, or on an item of a list, then opens its context menu.</summary>
        public void RegisterForContextMenu(View view)
        {
            view.ContextMenuOwner = this;
        }

        public virtual void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
        }

        public virtual bool OnContextItemSelected(IMenuItem item)
        {
            return false;
        }

        internal void Attach(Intent intent)
        {
            Intent = intent;
            var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
            Title = attribute?.Label;
        }

        internal void PerformCreate()
        {
            // OnCreate always receives a null bundle in this stub. Android passes the saved state
            // bundle when it recreates an activity.
            OnCreate(null);
            State = ActivityState.Created;
            Dispatch(ActivityState.Created);
        }

        internal void PerformStart()
        {
            OnStart();
            State = ActivityState.Started;
            Dispatch(ActivityState.Started);
        }

        internal void PerformRestart()
        {
            OnRestart();
            PerformStart();
        }

        internal void PerformNewIntent(Intent intent)
        {
            OnNewIntent(intent);
        }

        internal void PerformResume()
        {
            OnResume();
            State = ActivityState.Resumed;
            Window.Attached = true;
            Dispatch(ActivityState.Resumed);
        }

        internal void PerformPause()
        {
            Dispatch(ActivityState.Started);
            OnPause();
            State = ActivityState.Paused;
        }

        internal void PerformStop()
        {
            Dispatch(ActivityState.Created);
            OnStop();
            State = ActivityState.Stopped;
        }

        internal void PerformDestroy()
        {
            Dispatch(ActivityState.Destroyed);
            OnDestroy();
            State = ActivityState.Destroyed;
            Window.Attached = false;
        }

        private void Dispatch(ActivityState state)
        {
            foreach (var manager in FragmentManagers.ToArray())
                manager.MoveTo(state);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728
    }

    public class PendingIntent : Java.Lang.Object
    {
        internal Intent Intent { get; private set; }

        /// <summary>
        /// This stub ignores requestCode and flags and always returns a new PendingIntent. Android
        /// returns an existing matching one, and UpdateCurrent replaces its extras.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent { Intent = intent };
        }
    }

    [Flags]
    public enum NotificationFlags
    {
        OngoingEvent = 2,
        NoClear = 32
    }

    public class Notification : Java.Lang.Object
    {
        /// <summary>
        /// This stub drops the when time. Android keeps it as the notification's timestamp.
        /// </summary>
        public Notification(int icon, string tickerText, long when)
        {
            Icon = icon;
            TickerText = tickerText;
        }

        public int Icon { get; private set; }

        public string TickerText { get; private set; }

        public string Title { get; private set; }

        public string Text { get; private set; }

        public NotificationFlags Flags { get; set; }

        /// <summary>
        /// This stub ignores contentIntent. Android stores it as the intent that a tap on the
        /// notification sends.
        /// </summary>
        public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        {
            Title = contentTitle;
            Text = contentText;
        }
    }

    /// <summary>Keeps the notifications that are showing, by id, and those posted since the host last looked.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        private readonly Dictionary<int, Notification> _active = new Dictionary<int, Notification>();
        private readonly List<Notification> _posted = new List<Notification>();

        public void Notify(int id, Notification notification)
        {
            lock (_active)
            {
                _active[id] = notification;
                _posted.Add(notification);
            }
        }

        /// <summary>The notifications posted since the last call, for the host: one may come and go between two looks.</summary>
        public IList<Notification> TakePosted()
        {
            lock (_active)
            {
                var posted = new List<Notification>(_posted);
                _posted.Clear();
                return posted;
            }
        }

        public void Cancel(int id)
        {
            lock (_active)
            {
                _active.Remove(id);
            }
        }

        public IList<Notification> Active
        {
            get
            {
                lock (_active)
                {
                    return new List<Notification>(_active.Values);
                }
            }
        }
    }
}
