// Stand-in for Mono.Android's Android.Views: views and view groups with the properties and events the
// app uses, windows, menus, and Android.Views.InputMethods. Nothing is measured or drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum SoftInput
    {
        StateHidden = 2,
        AdjustPan = 32
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    public interface IMenuItem
    {
        int ItemId { get; }

        IContextMenuContextMenuInfo MenuInfo { get; }
    }

    public interface IContextMenu : IMenu
    {
    }

    public interface IContextMenuContextMenuInfo
    {
    }

    public interface IViewParent
    {
    }

    public class WindowManagerBadTokenException : AndroidRuntimeException
    {
        public WindowManagerBadTokenException(string message) : base(message)
        {
        }
    }

    public class CalledFromWrongThreadException : AndroidRuntimeException
    {
        public CalledFromWrongThreadException() : base("Only the original thread that created a view hierarchy can touch its views.")
        {
        }
    }

    /// <summary>An activity's or a dialog's window: its decor view holds the content view.</summary>
    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            DecorView = new Widget.FrameLayout(context) { AttachedTo = this };
        }

        public View DecorView { get; private set; }

        public View CurrentFocus { get; internal set; }

        /// <summary>True while the window is on screen: an activity's from its first resume, a dialog's while it shows.</summary>
        internal bool Attached { get; set; }

        public SoftInput SoftInputMode { get; private set; }

        internal bool HasContent
        {
            get { return ((ViewGroup)DecorView).ChildCount > 0; }
        }

        public void SetContentView(View view)
        {
            var decor = (ViewGroup)DecorView;
            decor.RemoveAllViews();
            decor.AddView(view);
        }

        public void SetSoftInputMode(SoftInput mode)
        {
            SoftInputMode = mode;
        }

        public bool RequestFeature(WindowFeatures featureId)
        {
            if (HasContent)
                throw new AndroidRuntimeException("requestFeature() must be called before adding content");
            return true;
        }

        /// <summary>
        /// The drawable is ignored in this stub. On Android it becomes the window's background,
        /// drawn behind the decor view.
        /// </summary>
        public void SetBackgroundDrawable(Drawable drawable)
        {
        }
    }

    public class View : Java.Lang.Object
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        private ViewStates _visibility;
        private bool _enabled = true;
        private IOnClickListener _onClickListener;
        private ClickHandlers _clickHandlers;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            if (attrs == null)
                return;
            Id = attrs.GetAttributeResourceValue(AndroidNamespace, "id", 0);
            switch (attrs.GetAttributeValue(AndroidNamespace, "visibility"))
            {
                case "gone":
                    _visibility = ViewStates.Gone;
                    break;
                case "invisible":
                    _visibility = ViewStates.Invisible;
                    break;
            }
            _enabled = attrs.GetAttributeBooleanValue(AndroidNamespace, "enabled", true);
            ContentDescription = ResourceTable.ResolveText(attrs.GetAttributeValue(AndroidNamespace, "contentDescription"));
        }

        public View(IntPtr javaReference, Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Context = App.Application.Context;
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public Context Context { get; private set; }

        public int Id { get; set; }

        public ViewStates Visibility
        {
            get { return _visibility; }
            set
            {
                CheckThread();
                _visibility = value;
            }
        }

        public virtual bool Enabled
        {
            get { return _enabled; }
            set
            {
                CheckThread();
                _enabled = value;
            }
        }

        public bool Selected { get; set; }

        public string ContentDescription { get; set; }

        public IViewParent Parent { get; internal set; }

        /// <summary>Nothing is laid out, so views have no size.</summary>
        public int Width
        {
            get { return 0; }
        }

        public int Height
        {
            get { return 0; }
        }

        public Drawable Background { get; set; }

        internal Window AttachedTo { get; set; }

        /// <summary>The window the view is shown in, through its root.</summary>
        internal Window AttachedWindow
        {
            get
            {
                var view = this;
                while (view.Parent is View parent)
                    view = parent;
                return view.AttachedTo;
            }
        }

        public IBinder WindowToken
        {
            // Each call builds a new Binder in this stub, so two reads for the same window give
            // different objects. Android returns the single token of the window the view is
            // attached to.
            get { return AttachedWindow == null ? null : new Binder(); }
        }

        /// <summary>True when the view and all its parents are visible in a window.</summary>
        public bool IsShown
        {
            get
            {
                for (var view = this; view != null; view = view.Parent as View)
                {
                    if (view.Visibility != ViewStates.Visible)
                        return false;
                    if (view.Parent == null)
                        return view.AttachedTo != null && view.AttachedTo.Attached;
                }
                return false;
            }
        }

        public event EventHandler Click
        {
            add
            {
                _clickHandlers = _clickHandlers ?? new ClickHandlers();
                _clickHandlers.Handler += value;
                _onClickListener = _clickHandlers;
            }
            remove
            {
                if (_clickHandlers == null)
                    return;
                _clickHandlers.Handler -= value;
                if (_clickHandlers.Handler == null && _onClickListener == _clickHandlers)
                    _onClickListener = null;
            }
        }

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<TouchEventArgs> Touch;

        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public void SetOnClickListener(IOnClickListener l)
        {
            _onClickListener = l;
        }

        /// <summary>Calls the click listener, as a tap on the view does.</summary>
        public virtual bool PerformClick()
        {
            if (_onClickListener == null)
                return false;
            _onClickListener.OnClick(this);
            return true;
        }

        /// <summary>Calls the long-click handlers; a press they leave unhandled opens the view's context menu.</summary>
        public bool PerformLongClick()
        {
            var handler = LongClick;
            var args = new LongClickEventArgs(true);
            handler?.Invoke(this, args);
            return handler != null && args.Handled || ShowContextMenu(null);
        }

        /// <summary>The activity that registered this view for a context menu.</summary>
        internal App.Activity ContextMenuOwner { get; set; }

        /// <summary>Asks the activity for the menu's items and shows the menu when it has any.</summary>
        internal bool ShowContextMenu(IContextMenuContextMenuInfo menuInfo)
        {
            if (ContextMenuOwner == null)
                return false;
            var menu = new App.ContextMenuDialog(ContextMenuOwner, menuInfo);
            ContextMenuOwner.OnCreateContextMenu(menu, this, menuInfo);
            if (menu.HasItems)
                menu.Show();
            return menu.HasItems;
        }

        /// <summary>
        /// This stub gives focus to any attached view. Android returns false and leaves focus where
        /// it was when the view is not focusable, not visible or not enabled.
        /// </summary>
        public bool RequestFocus()
        {
            var window = AttachedWindow;
            if (window == null)
                return false;
            window.CurrentFocus = this;
            return true;
        }

        public View FindViewById(int id)
        {
            return id == 0 ? null : FindViewTraversal(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }

        /// <summary>
        /// Padding is dropped in this stub. Android stores it on the view and uses it in measuring
        /// and layout.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        internal static Drawable ContextCompatDrawable(int resid)
        {
            return resid == 0 ? null : ResourceTable.Drawable(resid);
        }

        /// <summary>Views in a window may be touched only on the main thread, as on a phone.</summary>
        protected internal void CheckThread()
        {
            var main = Looper.MainLooper;
            if (main != null && !main.IsCurrentThread && AttachedWindow != null && AttachedWindow.Attached)
                throw new CalledFromWrongThreadException();
        }

        private class ClickHandlers : Java.Lang.Object, IOnClickListener
        {
            public EventHandler Handler;

            public void OnClick(View v)
            {
                Handler?.Invoke(v, EventArgs.Empty);
            }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public int Left { get; set; }
            public int Top { get; set; }
            public int Right { get; set; }
            public int Bottom { get; set; }
            public int OldLeft { get; set; }
            public int OldTop { get; set; }
            public int OldRight { get; set; }
            public int OldBottom { get; set; }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ChildCount
        {
            get { return _children.Count; }
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < _children.Count ? _children[index] : null;
        }

        public virtual void AddView(View child)
        {
            AddView(child, -1);
        }

        public virtual void AddView(View child, int index)
        {
            CheckThread();
            if (child.Parent != null)
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.Parent = this;
            // An index past the end appends the child here. Android's ViewGroup treats only a
            // negative index as the end and throws IndexOutOfBoundsException for an index above
            // the child count.
            if (index < 0 || index > _children.Count)
                _children.Add(child);
            else
                _children.Insert(index, child);
        }

        public virtual void RemoveAllViews()
        {
            CheckThread();
            foreach (var child in _children)
                child.Parent = null;
            _children.Clear();
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            return _children.Select(c => c.FindViewTraversal(id)).FirstOrDefault(v => v != null);
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0
    }

    /// <summary>No soft keyboard is shown; hiding it always succeeds.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(OS.IBinder windowToken, HideSoftInputFlags flags)
        {
            return true;
        }
    }
}
