// Stand-in for Mono.Android's Android.App.Dialog and AlertDialog with its Builder: a dialog is a window
// over its activity; an alert dialog's buttons call their handler, then dismiss it, unless the app has
// replaced a button's click listener.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private Window _window;
        private bool _created;
        private bool _added;

        public Dialog(Context context)
        {
            Context = context;
            Cancelable = true;
        }

        public Context Context { get; private set; }

        /// <summary>The activity whose window the dialog is shown over.</summary>
        public Activity Owner
        {
            get { return Context as Activity; }
        }

        public Window Window
        {
            get { return _window ?? (_window = new Window(Context)); }
        }

        public bool IsShowing { get; private set; }

        internal bool Cancelable { get; private set; }

        internal event EventHandler Dismissed;

        public event EventHandler CancelEvent;

        public event EventHandler DismissEvent;

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        /// <summary>
        /// Does nothing in this stub. On Android, true makes a touch outside the dialog's window
        /// cancel it.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public void SetContentView(View view)
        {
            Window.SetContentView(view);
        }

        public View FindViewById(int id)
        {
            return Window.DecorView.FindViewById(id);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>Shows the dialog over its activity, which must be an activity that is not destroyed.</summary>
        public void Show()
        {
            if (IsShowing)
                return;
            if (Looper.MyLooper() == null)
                throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
            if (Owner == null)
                throw new WindowManagerBadTokenException("Unable to add window -- token null is not for an application");
            if (Owner.IsDestroyed)
                throw new WindowManagerBadTokenException("Unable to add window -- is your activity running?");
            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }
            IsShowing = _added = Window.Attached = true;
            ActivityThread.AddWindow(this);
        }

        public void Hide()
        {
            IsShowing = false;
        }

        public void Dismiss()
        {
            if (!_added)
                return;
            IsShowing = _added = Window.Attached = false;
            ActivityThread.RemoveWindow(this);
            // Dismiss listeners are called at once here. Android posts them to the dialog's
            // handler, so they run after the current message.
            DismissEvent?.Invoke(this, EventArgs.Empty);
            Dismissed?.Invoke(this, EventArgs.Empty);
        }

        public void Cancel()
        {
            // Cancel listeners are called at once here. Android posts them as a message, ahead of
            // the dismiss message.
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }

    /// <summary>A context menu, shown as a dialog with a button for each item; choosing one tells the activity.</summary>
    internal class ContextMenuDialog : Dialog, IContextMenu
    {
        private readonly LinearLayout _items;
        private readonly IContextMenuContextMenuInfo _menuInfo;

        internal ContextMenuDialog(Activity activity, IContextMenuContextMenuInfo menuInfo) : base(activity)
        {
            _menuInfo = menuInfo;
            _items = new LinearLayout(activity);
            SetContentView(_items);
        }

        internal bool HasItems
        {
            get { return _items.ChildCount > 0; }
        }

        /// <summary>
        /// The group and order are ignored: items show in the order they are added, while Android
        /// sorts them by their order.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem { ItemId = itemId, MenuInfo = _menuInfo };
            var button = new Button(Context) { Text = title };
            button.Click += (sender, e) =>
            {
                Dismiss();
                Owner.OnContextItemSelected(item);
            };
            _items.AddView(button);
            return item;
        }

        private class MenuItem : Java.Lang.Object, IMenuItem
        {
            public int ItemId { get; set; }

            public IContextMenuContextMenuInfo MenuInfo { get; set; }
        }
    }

    public class AlertDialog : Dialog
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;

        private readonly Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>> _buttonSpecs = new Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>>();
        private readonly Dictionary<int, Button> _buttons = new Dictionary<int, Button>();

        protected AlertDialog(Context context) : base(context)
        {
        }

        internal string Title { get; private set; }

        internal string Message { get; private set; }

        internal View CustomTitle { get; private set; }

        internal View View { get; private set; }

        /// <summary>The positive and negative buttons that have a text, once the dialog is shown.</summary>
        internal IEnumerable<Button> Buttons
        {
            get { return _buttons.Values; }
        }

        public void SetCustomTitle(View customTitleView)
        {
            CustomTitle = customTitleView;
        }

        /// <summary>The button for ButtonPositive (-1) or ButtonNegative (-2); null before Show.</summary>
        public Button GetButton(int whichButton)
        {
            Button button;
            return _buttons.TryGetValue(whichButton, out button) ? button : null;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Only the custom view and the two buttons go into the window. The title, message and
            // custom title are kept as properties but not laid out as views, as Android does.
            var content = new LinearLayout(Context);
            if (View != null)
                content.AddView(View);
            foreach (var which in new[] { ButtonPositive, ButtonNegative })
            {
                Tuple<string, EventHandler<DialogClickEventArgs>> spec;
                if (!_buttonSpecs.TryGetValue(which, out spec) || spec.Item1 == null)
                    continue;
                var button = new Button(Context) { Text = spec.Item1 };
                button.SetOnClickListener(new ButtonHandler(this, which, spec.Item2));
                _buttons[which] = button;
                content.AddView(button);
            }
            SetContentView(content);
        }

        private class ButtonHandler : Java.Lang.Object, View.IOnClickListener
        {
            private readonly AlertDialog _dialog;
            private readonly int _which;
            private readonly EventHandler<DialogClickEventArgs> _handler;

            public ButtonHandler(AlertDialog dialog, int which, EventHandler<DialogClickEventArgs> handler)
            {
                _dialog = dialog;
                _which = which;
                _handler = handler;
            }

            public void OnClick(View v)
            {
                // The handler and the dismissal both run at once here. Android posts each as a
                // message to the main loop, the handler's first.
                _handler?.Invoke(_dialog, new DialogClickEventArgs(_which));
                _dialog.Dismiss();
            }
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private string _title;
            private string _message;
            private View _view;
            private bool _cancelable = true;
            private readonly Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>> _buttons = new Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>>();

            public Builder(Context context)
            {
                _context = context;
            }

            /// <summary>
            /// The theme is ignored in this stub, while Android builds the dialog with it.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context)
            {
            }

            public Builder SetTitle(string title)
            {
                _title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _message = message;
                return this;
            }

            public Builder SetView(View view)
            {
                _view = view;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                _cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _buttons[ButtonPositive] = Tuple.Create(text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _buttons[ButtonNegative] = Tuple.Create(text, handler);
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context) { Title = _title, Message = _message, View = _view };
                foreach (var button in _buttons)
                    dialog._buttonSpecs[button.Key] = button.Value;
                dialog.SetCancelable(_cancelable);
                return dialog;
            }
        }
    }
}
