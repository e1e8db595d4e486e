// Stand-in for Mono.Android's Android.Content: contexts, intents and their flags, intent filters,
// broadcast receivers, the app's assets, resources and styled attributes; and Android.Content.PM.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Util;

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }

    public enum LaunchMode
    {
        SingleTop = 1
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's bundled assets: the Assets folder beside the app.</summary>
    public class AssetManager : Java.Lang.Object
    {
        public AssetManager(string root)
        {
            Root = root;
        }

        public string Root { get; private set; }

        public Stream Open(string fileName)
        {
            var path = Path.Combine(Root, fileName);
            if (!File.Exists(path))
                throw new Java.IO.IOException(fileName);
            return File.OpenRead(path);
        }
    }

    /// <summary>The app's resources, looked up through its Resource class and its Resources folder.</summary>
    public class Resources : Java.Lang.Object
    {
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public string GetResourceEntryName(int resid)
        {
            var name = ResourceTable.NameOf(resid);
            if (name == null)
                throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
            return name.Substring(name.IndexOf('/') + 1);
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>The values of a styleable's attributes read from a view's XML attributes.</summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly string[] _values;
        private bool _recycled;

        internal TypedArray(string[] values)
        {
            _values = values;
        }

        public int GetResourceId(int index, int defValue)
        {
            if (_recycled)
                throw new Java.Lang.RuntimeException("Cannot make calls to a recycled instance!");
            var value = _values[index];
            return value != null && value.StartsWith("@") ? ResourceTable.Reference(value) : defValue;
        }

        /// <summary>Gives the array back to the pool; as on a phone, it is not to be used or recycled again.</summary>
        public void Recycle()
        {
            if (_recycled)
                throw new Java.Lang.RuntimeException(this + " recycled twice!");
            _recycled = true;
        }
    }
}

namespace Android.Content
{
    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; private set; }
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";

        public virtual Res.AssetManager Assets
        {
            get { return ActivityThread.Assets; }
        }

        public virtual Res.Resources Resources
        {
            get { return ActivityThread.Resources; }
        }

        public virtual Context ApplicationContext
        {
            get { return Application.Context; }
        }

        public virtual object GetSystemService(string name)
        {
            return ActivityThread.GetSystemService(name, this);
        }

        /// <summary>Outside an activity the intent must start a new task, as on a phone.</summary>
        public virtual void StartActivity(Intent intent)
        {
            if ((intent.Flags & ActivityFlags.NewTask) == 0)
                throw new Android.Util.AndroidRuntimeException("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
            ActivityThread.StartActivity(intent);
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        public Res.TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs)
        {
            // Only values written on the view's own XML tag are read. Android also fills
            // attributes from the style and the theme, but here those stay null, so GetResourceId
            // falls back to its default.
            var values = attrs.Select(id =>
            {
                var name = ResourceTable.NameOf(id);
                return set == null || name == null ? null : ((XmlAttributeSet)set).ValueOf(name.Substring(name.IndexOf('/') + 1));
            }).ToArray();
            return new Res.TypedArray(values);
        }

        private readonly HashSet<BroadcastReceiver> _receivers = new HashSet<BroadcastReceiver>();

        /// <summary>Nothing on this host sends a broadcast, so the receiver is only kept until it is unregistered.</summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            _receivers.Add(receiver);
            // Always null here. Android returns the current sticky broadcast that matches the
            // filter, if there is one.
            return null;
        }

        /// <summary>As on a phone, a receiver that is not registered here throws.</summary>
        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            if (!_receivers.Remove(receiver))
                throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
        }
    }

    /// <summary>
    /// Empty in this stub. Android's ContextWrapper takes a base context and hands every call to
    /// it, while this one behaves as a plain Context.
    /// </summary>
    public class ContextWrapper : Context
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 67108864,
        NewTask = 268435456,
        SingleTop = 536870912,
        NoHistory = 1073741824
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        private readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent()
        {
            // Categories start as an empty list here, while Android's Intent gives null until a
            // category is added.
            Categories = new List<string>();
        }

        public Intent(string action) : this()
        {
            Action = action;
        }

        public Intent(string action, Net.Uri uri) : this(action)
        {
            Data = uri;
        }

        public Intent(Context packageContext, Type type) : this()
        {
            Component = type;
        }

        public string Action { get; set; }

        public Net.Uri Data { get; set; }

        public ActivityFlags Flags { get; set; }

        public ICollection<string> Categories { get; private set; }

        /// <summary>The activity class an explicit intent names.</summary>
        public Type Component { get; set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, OS.IParcelable value)
        {
            _extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, byte[] value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            object value;
            return _extras.TryGetValue(name, out value) ? value as string : null;
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            object value;
            return _extras.TryGetValue(name, out value) && value is int number ? number : defaultValue;
        }

        public OS.IParcelable GetParcelableExtra(string name)
        {
            object value;
            return _extras.TryGetValue(name, out value) ? value as OS.IParcelable : null;
        }

        /// <summary>A copy with the same action, data, class, flags, categories and extras.</summary>
        internal Intent Copy()
        {
            var copy = new Intent(Action) { Data = Data, Component = Component, Flags = Flags };
            foreach (var category in Categories)
                copy.Categories.Add(category);
            foreach (var extra in _extras)
                copy._extras[extra.Key] = extra.Value;
            return copy;
        }

        public override string ToString()
        {
            // Only the action, or failing that the class name, followed by the data. Android's
            // form is "Intent { act=… dat=… }".
            return (Action ?? Component?.Name) + (Data != null ? " " + Data : string.Empty);
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        private readonly List<string> _actions = new List<string>();

        public IntentFilter(string action)
        {
            _actions.Add(action);
        }

        public bool HasAction(string action)
        {
            return _actions.Contains(action);
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}

namespace Android.Util
{
    public class AndroidRuntimeException : Java.Lang.RuntimeException
    {
        public AndroidRuntimeException(string message) : base(message)
        {
        }
    }
}
