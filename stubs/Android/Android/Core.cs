// Stand-in for Mono.Android: contexts, intents, assets, notifications, typefaces, colours and the
// namespaces the app only imports. It draws nothing; the host program shows what it holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        int GetAttributeIntValue(string namespaceName, string attribute, int defaultValue);
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return _text;
        }
    }
}

namespace Android.Provider
{
    /// <summary>The app imports this namespace and uses nothing from it.</summary>
    public static class Settings
    {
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
}

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";

        public virtual Res.AssetManager Assets
        {
            get { return Android.App.Application.Context.Assets; }
        }

        public virtual object GetSystemService(string name)
        {
            return Android.App.Application.Context.GetSystemService(name);
        }
    }

    public class Intent : Java.Lang.Object
    {
        public Intent()
        {
        }
    }
}

namespace Android.App
{
    /// <summary>The running application: its context and the main thread's synchronization context.</summary>
    public class Application : Content.Context
    {
        private readonly Content.Res.AssetManager _assets;
        private readonly NotificationManager _notificationManager = new NotificationManager();

        public Application(string assetsRoot)
        {
            _assets = new Content.Res.AssetManager(assetsRoot);
        }

        public static Content.Context Context { get; set; }

        public static SynchronizationContext SynchronizationContext { get; set; }

        public override Content.Res.AssetManager Assets
        {
            get { return _assets; }
        }

        public override object GetSystemService(string name)
        {
            return name == NotificationService ? _notificationManager : null;
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        NoCreate = 536870912,
        CancelCurrent = 268435456,
        UpdateCurrent = 134217728
    }

    public class PendingIntent : Java.Lang.Object
    {
        public Content.Intent Intent { get; private set; }

        public static PendingIntent GetActivity(Content.Context context, int requestCode, Content.Intent intent, PendingIntentFlags flags)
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

        public void SetLatestEventInfo(Content.Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        {
            Title = contentTitle;
            Text = contentText;
        }
    }

    /// <summary>Keeps the notifications that are showing, by id.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        private readonly Dictionary<int, Notification> _active = new Dictionary<int, Notification>();

        public void Notify(int id, Notification notification)
        {
            lock (_active)
            {
                _active[id] = notification;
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

namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3
    }

    public class Typeface : Java.Lang.Object
    {
        public static readonly Typeface Default = new Typeface(null);

        private Typeface(string asset)
        {
            Asset = asset;
        }

        public string Asset { get; private set; }

        public static Typeface CreateFromAsset(Content.Res.AssetManager mgr, string path)
        {
            using (mgr.Open(path))
            {
                return new Typeface(path);
            }
        }
    }

    public struct Color
    {
        private readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public static Color Black { get { return new Color(unchecked((int)0xFF000000)); } }

        public static Color Transparent { get { return new Color(0); } }

        public int ToArgb()
        {
            return _argb;
        }
    }
}

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public class View : Java.Lang.Object
    {
        private readonly List<View> _children = new List<View>();

        public int Id { get; set; }

        public bool Enabled { get; set; } = true;

        public ViewStates Visibility { get; set; }

        public IList<View> Children
        {
            get { return _children; }
        }

        public View FindViewById(int id)
        {
            if (Id == id && id != 0)
                return this;
            foreach (var child in _children)
            {
                var found = child.FindViewById(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }
    }
}
