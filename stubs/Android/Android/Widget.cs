// Stand-in for Mono.Android's Android.Widget (text, buttons, images, progress, layouts, pickers, lists,
// spinners, adapters, toasts), Android.Database.DataSetObserver and Android.InputMethodServices.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Database
{
    public class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged()
        {
        }
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        private string _text = string.Empty;
        private readonly List<ITextWatcher> _watchers = new List<ITextWatcher>();

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _text = ResourceTable.ResolveText(attrs?.GetAttributeValue(AndroidNamespace, "text")) ?? string.Empty;
            Hint = ResourceTable.ResolveText(attrs?.GetAttributeValue(AndroidNamespace, "hint"));
            InputType = InputTypesOf(attrs?.GetAttributeValue(AndroidNamespace, "inputType"));
        }

        public TextView(IntPtr javaReference, Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string Text
        {
            get { return _text; }
            set { Replace(0, _text.Length, value ?? string.Empty, true); }
        }

        public string Hint { get; set; }

        public InputTypes InputType { get; set; }

        public Typeface Typeface { get; private set; }

        public IEditable EditableText
        {
            get { return this is EditText || InputType != 0 ? new Editable(this) : null; }
        }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        /// <summary>
        /// The style is ignored in this stub, which keeps tf as given. Android applies a bold or
        /// italic style by setting a typeface derived from tf, so Typeface would then differ from
        /// tf.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style)
        {
            Typeface = tf;
        }

        public void AddTextChangedListener(ITextWatcher watcher)
        {
            _watchers.Add(watcher);
        }

        /// <summary>Replaces the text from start over before characters, telling the watchers as Android does.</summary>
        internal void Replace(int start, int before, string inserted, bool setText)
        {
            var old = _text;
            foreach (var watcher in _watchers.ToList())
                watcher.BeforeTextChanged(new Java.Lang.String(old), start, before, inserted.Length);
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, start, before, inserted.Length));
            CheckThread();
            _text = old.Remove(start, before).Insert(start, inserted);
            OnTextReplaced(start + inserted.Length, setText);
            foreach (var watcher in _watchers.ToList())
                watcher.OnTextChanged(new Java.Lang.String(_text), start, before, inserted.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(_text, start, before, inserted.Length));
            var editable = new Editable(this);
            foreach (var watcher in _watchers.ToList())
                watcher.AfterTextChanged(editable);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
        }

        internal virtual void OnTextReplaced(int end, bool setText)
        {
        }

        private static InputTypes InputTypesOf(string names)
        {
            var result = (InputTypes)0;
            foreach (var name in (names ?? string.Empty).Split('|'))
            {
                switch (name.Trim())
                {
                    case "text":
                        result |= InputTypes.ClassText;
                        break;
                    case "textEmailAddress":
                        result |= InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
                        break;
                    case "textPassword":
                        result |= InputTypes.ClassText | InputTypes.TextVariationPassword;
                        break;
                    case "number":
                    // Here numberDecimal gives the bare number class, the same InputType as
                    // number. On Android it also sets the decimal flag.
                    case "numberDecimal":
                        result |= InputTypes.ClassNumber;
                        break;
                    case "numberPassword":
                        result |= InputTypes.ClassNumber | InputTypes.NumberVariationPassword;
                        break;
                    case "date":
                        // The date name gives only the datetime class here. Android's date also
                        // sets the date variation.
                        result |= InputTypes.ClassDatetime;
                        break;
                }
            }
            return result;
        }

        private class Editable : Java.Lang.Object, IEditable
        {
            private readonly TextView _view;

            public Editable(TextView view)
            {
                _view = view;
            }

            public int Length()
            {
                return _view._text.Length;
            }

            public IEditable Insert(int where, string text)
            {
                return Replace(where, where, text);
            }

            public IEditable Replace(int st, int en, string text)
            {
                _view.Replace(st, en - st, text, false);
                return this;
            }

            public void Clear()
            {
                Replace(0, Length(), string.Empty);
            }

            public override string ToString()
            {
                return _view._text;
            }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public EditText(IntPtr javaReference, Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The cursor: where typed text goes.</summary>
        public int SelectionStart { get; private set; }

        public void SetSelection(int index)
        {
            if (index < 0 || index > Text.Length)
                throw new Java.Lang.IndexOutOfBoundsException("setSpan (" + index + " ... " + index + ") ends beyond length " + Text.Length);
            SelectionStart = index;
        }

        /// <summary>Setting the text puts the cursor at the start; typed text leaves it after what was typed.</summary>
        internal override void OnTextReplaced(int end, bool setText)
        {
            SelectionStart = setText ? 0 : end;
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class MultiAutoCompleteTextView : AutoCompleteTextView
    {
        public MultiAutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class CompoundButton : Button
    {
        private bool _checked;

        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _checked = attrs != null && attrs.GetAttributeBooleanValue(AndroidNamespace, "checked", false);
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Toggle()
        {
            Checked = !Checked;
        }

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; private set; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>A tap checks a radio button; it never unchecks it.</summary>
        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Chronometer : TextView
    {
        public Chronometer(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class DigitalClock : TextView
    {
        public DigitalClock(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var src = attrs?.GetAttributeResourceValue(AndroidNamespace, "src", 0) ?? 0;
            if (src != 0)
                Drawable = ContextCompatDrawable(src);
        }

        public Drawable Drawable { get; private set; }

        public void SetImageResource(int resId)
        {
            CheckThread();
            Drawable = ContextCompatDrawable(resId);
        }

        public void SetImageDrawable(Drawable drawable)
        {
            CheckThread();
            Drawable = drawable;
        }

        public void SetImageBitmap(Bitmap bm)
        {
            SetImageDrawable(new BitmapDrawable(Context.Resources, bm));
        }

        /// <summary>
        /// The color is ignored in this stub. Android tints the image's drawable with it.
        /// </summary>
        public void SetColorFilter(Color color)
        {
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ProgressBar : View
    {
        private int _progress;

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Max = attrs?.GetAttributeIntValue(AndroidNamespace, "max", 100) ?? 100;
            _progress = attrs?.GetAttributeIntValue(AndroidNamespace, "progress", 0) ?? 0;
            Indeterminate = attrs != null && attrs.GetAttributeBooleanValue(AndroidNamespace, "indeterminate", false);
        }

        /// <summary>
        /// This is a plain property in this stub. Android's setMax also lowers a progress that is
        /// above the new maximum, which never happens here.
        /// </summary>
        public int Max { get; set; }

        public bool Indeterminate { get; set; }

        public int Progress
        {
            get { return _progress; }
            set { SetProgress(value, false); }
        }

        internal void SetProgress(int value, bool fromUser)
        {
            // Android ignores setProgress while the bar is indeterminate. This stub still clamps
            // the value, stores it and reports the change.
            value = Math.Max(0, Math.Min(Max, value));
            if (value == _progress)
                return;
            CheckThread();
            _progress = value;
            OnProgressChanged(fromUser);
        }

        internal virtual void OnProgressChanged(bool fromUser)
        {
        }
    }

    public class AbsSeekBar : ProgressBar
    {
        public AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class SeekBar : AbsSeekBar
    {
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>The user drags the thumb to a value.</summary>
        internal void Drag(int progress)
        {
            SetProgress(progress, true);
        }

        internal override void OnProgressChanged(bool fromUser)
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; private set; }
            public int Progress { get; private set; }
            public bool FromUser { get; private set; }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>UserView imports its members; no layout has one.</summary>
    public class RadioGroup
    {
    }

    public class DatePicker : FrameLayout
    {
        private DateTime _dateTime = DateTime.Today;

        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public DateTime DateTime
        {
            get { return _dateTime; }
            set
            {
                CheckThread();
                _dateTime = value.Date;
            }
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    /// <summary>Shown toasts are kept for the host to print.</summary>
    public class Toast : Java.Lang.Object
    {
        private string _text;

        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast { _text = text, Duration = duration };
        }

        public void Show()
        {
            if (Looper.MyLooper() == null)
                throw new Java.Lang.RuntimeException("Can't toast on a thread that has not called Looper.prepare()");
            ActivityThread.AddToast(_text);
        }
    }

    public interface IAdapter
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(Database.DataSetObserver observer);
        void UnregisterDataSetObserver(Database.DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        private readonly List<Database.DataSetObserver> _observers = new List<Database.DataSetObserver>();

        public abstract int Count { get; }

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void RegisterDataSetObserver(Database.DataSetObserver observer)
        {
            _observers.Add(observer);
        }

        public void UnregisterDataSetObserver(Database.DataSetObserver observer)
        {
            _observers.Remove(observer);
        }

        public void NotifyDataSetChanged()
        {
            foreach (var observer in _observers.ToList())
                observer.OnChanged();
        }
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        private readonly Context _context;
        private readonly int _resource;
        private readonly int _textViewResourceId;
        private readonly IList<T> _objects;

        public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects)
        {
            _context = context;
            _resource = resource;
            _textViewResourceId = textViewResourceId;
            _objects = objects;
        }

        public override int Count
        {
            get { return _objects.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? ((LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService)).Inflate(_resource, parent, false);
            var text = _textViewResourceId == 0 ? (TextView)view : view.FindViewById<TextView>(_textViewResourceId);
            text.Text = _objects[position]?.ToString();
            return view;
        }
    }

    /// <summary>A view showing an adapter's items; it makes each item's view when the data changes.</summary>
    public abstract class AdapterView : ViewGroup
    {
        private IAdapter _adapter;
        private readonly Observer _observer;

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _observer = new Observer(this);
        }

        public const int InvalidPosition = -1;

        public int SelectedItemPosition { get; protected set; } = InvalidPosition;

        public int Count
        {
            get { return _adapter == null ? 0 : _adapter.Count; }
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        internal IAdapter RawAdapter
        {
            get { return _adapter; }
            set
            {
                _adapter?.UnregisterDataSetObserver(_observer);
                _adapter = value;
                _adapter?.RegisterDataSetObserver(_observer);
                OnDataChanged();
            }
        }

        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            var handler = ItemClick;
            if (handler == null)
                return false;
            handler(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        /// <summary>Opens the list's context menu for that item.</summary>
        public bool PerformItemLongClick(View view, int position, long id)
        {
            // Unlike Android, no item long-click listener is asked before the context menu opens.
            // The menu info carries only the position, while Android's AdapterContextMenuInfo also
            // holds the item's view and id.
            return ShowContextMenu(new AdapterContextMenuInfo { Position = position });
        }

        /// <summary>The item a list's context menu was opened on.</summary>
        public class AdapterContextMenuInfo : Java.Lang.Object, IContextMenuContextMenuInfo
        {
            public int Position { get; internal set; }
        }

        protected void RaiseItemSelected(int position)
        {
            if (position != InvalidPosition)
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(0), position, position));
        }

        /// <summary>Makes the views of all items again.</summary>
        protected virtual void OnDataChanged()
        {
            RemoveAllViews();
            for (var position = 0; position < Count; position++)
                AddView(_adapter.GetView(position, null, this));
        }

        private class Observer : Database.DataSetObserver
        {
            private readonly AdapterView _view;

            public Observer(AdapterView view)
            {
                _view = view;
            }

            public override void OnChanged()
            {
                _view.OnDataChanged();
            }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
            }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public virtual T Adapter
        {
            get { return (T)RawAdapter; }
            set { RawAdapter = value; }
        }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>Shows the selected item; a change of selection is reported on the main loop, as Android does.</summary>
    public class Spinner : AbsSpinner
    {
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override void SetSelection(int position)
        {
            if (position == SelectedItemPosition)
                return;
            SelectedItemPosition = position;
            ShowSelected();
            ActivityThread.Post(() => RaiseItemSelected(position));
        }

        protected override void OnDataChanged()
        {
            if (SelectedItemPosition >= Count || SelectedItemPosition == InvalidPosition && Count > 0)
                SetSelection(Count > 0 ? 0 : InvalidPosition);
            else
                ShowSelected();
        }

        private void ShowSelected()
        {
            RemoveAllViews();
            if (SelectedItemPosition != InvalidPosition)
                AddView(RawAdapter.GetView(SelectedItemPosition, null, this));
        }
    }
}

namespace Android.InputMethodServices
{
    public class ExtractEditText : Widget.EditText
    {
        public ExtractEditText(Content.Context context, Util.IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
