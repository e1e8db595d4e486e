// Stand-in for MvvmCross 4.x Android binding (MvvmCross.Binding.Droid): Android binding contexts,
// BindingInflate through an inflater that binds each view's MvxBind attribute, Android target bindings,
// MvxListView, MvxSpinner and MvxAdapter with item templates, MvxImageView (pictures through the
// DownloadCache plugin's downloader); and the library's Resource class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Binders;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.DownloadCache;

namespace MvvmCross.Binding.Droid.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }
    }

    /// <summary>"AssetImagePath": an image view shows the app's asset at that path, or nothing for none.</summary>
    public class MvxAssetImageTargetBinding : MvxAndroidTargetBinding
    {
        public MvxAssetImageTargetBinding(ImageView target) : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(string); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            var imageView = (ImageView)target;
            if (string.IsNullOrEmpty((string)value))
            {
                imageView.SetImageDrawable(null);
                return;
            }
            using (var stream = imageView.Context.Assets.Open((string)value))
                imageView.SetImageDrawable(Android.Graphics.Drawables.Drawable.CreateFromStream(stream, (string)value));
        }
    }
}

namespace MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }

    public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        private readonly Func<LayoutInflater> _inflater;

        public MvxSimpleLayoutInflaterHolder(LayoutInflater inflater) : this(() => inflater)
        {
        }

        /// <summary>The inflater is asked for when it is needed, e.g. once a fragment has its activity.</summary>
        public MvxSimpleLayoutInflaterHolder(Func<LayoutInflater> inflater)
        {
            _inflater = inflater;
        }

        public LayoutInflater LayoutInflater
        {
            get { return _inflater(); }
        }
    }

    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToParent);
    }

    public interface IMvxAndroidBindingContextOwner : IMvxBindingContextOwner
    {
    }

    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null) : base(source)
        {
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return BindingInflate(resourceId, viewGroup, viewGroup != null);
        }

        /// <summary>Inflates the layout binding each view's MvxBind attribute in this context.</summary>
        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToParent)
        {
            var inflater = new MvxLayoutInflater(LayoutInflaterHolder.LayoutInflater, this);
            MvxAndroidBindingContextHelpers.Stack.Push(this);
            try
            {
                return inflater.Inflate(resourceId, viewGroup, attachToParent);
            }
            finally
            {
                MvxAndroidBindingContextHelpers.Stack.Pop();
            }
        }
    }

    public static class MvxAndroidBindingContextHelpers
    {
        [ThreadStatic]
        private static Stack<IMvxAndroidBindingContext> _stack;

        internal static Stack<IMvxAndroidBindingContext> Stack
        {
            get { return _stack ?? (_stack = new Stack<IMvxAndroidBindingContext>()); }
        }

        /// <summary>The binding context inflating a layout now, for the adapters its views make.</summary>
        public static IMvxAndroidBindingContext Current()
        {
            return Stack.Count == 0 ? null : Stack.Peek();
        }
    }

    public static class MvxAndroidBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxAndroidBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
        {
            return ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup);
        }

        public static View BindingInflate(this IMvxAndroidBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToParent)
        {
            return ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup, attachToParent);
        }
    }

    /// <summary>An inflater that knows "Mvx." tags and binds every view it makes to its binding context.</summary>
    public class MvxLayoutInflater : LayoutInflater
    {
        private const string ResAuto = "http://schemas.android.com/apk/res-auto";
        private readonly IMvxAndroidBindingContext _bindingContext;

        public MvxLayoutInflater(LayoutInflater original, IMvxAndroidBindingContext bindingContext) : base(original, original.Context)
        {
            _bindingContext = bindingContext;
        }

        protected override Type FindViewType(string name)
        {
            return base.FindViewType(name.StartsWith("Mvx.") ? "MvvmCross.Binding.Droid.Views." + name.Substring(4) : name);
        }

        protected override void OnViewCreated(View view, IAttributeSet attrs)
        {
            var text = attrs.GetAttributeValue(ResAuto, "MvxBind");
            if (string.IsNullOrWhiteSpace(text))
                return;
            IList<Bindings.MvxBindingDescription> descriptions;
            try
            {
                descriptions = MvxSwissBindingParser.Parse(text);
            }
            catch (Exception exception)
            {
                Mvx.Warning("Problem parsing binding '{0}': {1}", text, exception.Message);
                return;
            }
            foreach (var description in descriptions)
                MvxBinder.Bind(_bindingContext, view, description);
        }
    }
}

namespace MvvmCross.Binding.Droid.Views
{
    public interface IMvxAdapter : IListAdapter, ISpinnerAdapter
    {
        IEnumerable ItemsSource { get; set; }
        int ItemTemplateId { get; set; }
        int GetPosition(object value);
        object GetRawItem(int position);
    }

    internal static class MvxAttributeHelpers
    {
        public static int ReadTemplateId(IAttributeSet attrs, string name)
        {
            return attrs?.GetAttributeResourceValue("http://schemas.android.com/apk/res-auto", name, 0) ?? 0;
        }
    }

    /// <summary>Makes each item's view from the item template, bound to the item; refreshes when the collection changes.</summary>
    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private IEnumerable _itemsSource;

        public MvxAdapter(Context context) : this(context, MvxAndroidBindingContextHelpers.Current())
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext ?? throw new InvalidOperationException("bindingContext is null during MvxAdapter creation - Adapters should only be created when a specific binding context has been placed on the stack");
        }

        public Context Context { get; private set; }

        public IMvxAndroidBindingContext BindingContext { get; private set; }

        public int ItemTemplateId { get; set; }

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (_itemsSource == value)
                    return;
                if (_itemsSource is INotifyCollectionChanged oldCollection)
                    oldCollection.CollectionChanged -= OnCollectionChanged;
                _itemsSource = value;
                if (_itemsSource is INotifyCollectionChanged newCollection)
                    newCollection.CollectionChanged += OnCollectionChanged;
                NotifyDataSetChanged();
            }
        }

        public override int Count
        {
            get { return _itemsSource == null ? 0 : (_itemsSource as IList)?.Count ?? _itemsSource.Cast<object>().Count(); }
        }

        public object GetRawItem(int position)
        {
            return (_itemsSource as IList)?[position] ?? _itemsSource.Cast<object>().ElementAt(position);
        }

        public int GetPosition(object value)
        {
            var position = 0;
            foreach (var item in _itemsSource ?? new object[0])
            {
                if (Equals(item, value))
                    return position;
                position++;
            }
            return -1;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetBindableView(convertView, GetRawItem(position), ItemTemplateId);
        }

        /// <summary>Without a template the item is shown as its text.</summary>
        protected virtual View GetBindableView(View convertView, object source, int templateId)
        {
            if (templateId == 0)
                return new TextView(Context) { Text = source?.ToString() };
            if (convertView is MvxListItemView itemView && itemView.TemplateId == templateId)
            {
                itemView.BindingContext.DataContext = source;
                return itemView;
            }
            return new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, source, templateId);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged();
        }
    }

    /// <summary>A list row: the item template inflated and bound to the item.</summary>
    public class MvxListItemView : FrameLayout, IMvxAndroidBindingContextOwner
    {
        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, int templateId) : base(context)
        {
            TemplateId = templateId;
            BindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
            this.BindingInflate(templateId, this, true);
        }

        public int TemplateId { get; private set; }

        public IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            adapter.ItemTemplateId = MvxAttributeHelpers.ReadTemplateId(attrs, "MvxItemTemplate");
            Adapter = adapter;
            base.ItemClick += (sender, e) => Execute(ItemClick, e.Position);
        }

        /// <summary>A new adapter takes over the items and the template of the one before.</summary>
        public new IMvxAdapter Adapter
        {
            get { return base.Adapter as IMvxAdapter; }
            set
            {
                var existing = Adapter;
                if (existing == value)
                    return;
                if (existing != null && value != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateId = existing.ItemTemplateId;
                }
                base.Adapter = value;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return Adapter.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        public new ICommand ItemClick { get; set; }

        private void Execute(ICommand command, int position)
        {
            // Unlike the library's MvxListView, which returns without calling the command when the
            // raw item is null, a null item here still goes to CanExecute and Execute.
            var item = Adapter.GetRawItem(position);
            if (command != null && command.CanExecute(item))
                command.Execute(item);
        }
    }

    /// <summary>
    /// The library's MvxSpinner also offers a bindable SelectedItem and a HandleItemSelected
    /// command; this stub has neither, so a selection cannot reach the view model through it.
    /// </summary>
    public class MvxSpinner : Spinner
    {
        public MvxSpinner(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxSpinner(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            // Only MvxItemTemplate is read here; the library's MvxSpinner also reads
            // MvxDropDownItemTemplate and gives it to the adapter for the drop-down rows.
            adapter.ItemTemplateId = MvxAttributeHelpers.ReadTemplateId(attrs, "MvxItemTemplate");
            Adapter = adapter;
        }

        public new IMvxAdapter Adapter
        {
            get { return base.Adapter as IMvxAdapter; }
            set { base.Adapter = value; }
        }

        public IEnumerable ItemsSource
        {
            get { return Adapter.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }
    }

    /// <summary>
    /// Shows the picture at ImageUrl: fetched once through the registered IMvxHttpFileDownloader into the
    /// picture cache of the files folder, then shown on the main thread if the address has not changed.
    /// </summary>
    public class MvxImageView : ImageView
    {
        private string _imageUrl;

        public MvxImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The library's MvxImageView also has DefaultImagePath and ErrorImagePath; here a failed
        /// download only traces a warning, and the view stays empty after the drawable is cleared.
        /// </summary>
        public string ImageUrl
        {
            get { return _imageUrl; }
            set
            {
                if (_imageUrl == value)
                    return;
                _imageUrl = value;
                SetImageDrawable(null);
                if (string.IsNullOrEmpty(value))
                    return;
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "_Caches", "Pictures.MvvmCross",
                    Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(value))));
                if (File.Exists(path))
                    Show(value, path);
                else
                    Mvx.Resolve<IMvxHttpFileDownloader>().RequestDownload(value, path, () => MvxMainThreadDispatcher.Run(() => Show(value, path)),
                        error => Mvx.Trace(MvxTraceLevel.Warning, "MvxImageView: {0} not loaded: {1}", value, error.Message));
            }
        }

        private void Show(string url, string path)
        {
            if (url == _imageUrl)
                SetImageBitmap(BitmapFactory.DecodeFile(path));
        }
    }
}

namespace MvvmCross.Binding.Droid
{
    public partial class Resource
    {
        public partial class Attribute
        {
            /// <summary>
            /// No field in this class is ever assigned, so every id stays 0 and every styleable
            /// array stays null, unlike the generated Resource class, whose fields hold the app's
            /// resource ids; attribute reads above go by name and not through these fields.
            /// </summary>
            public static int MvxBind, MvxDropDownItemTemplate, MvxGroupItemTemplate, MvxItemTemplate, MvxLang, MvxSource, MvxTemplate;
        }

        public partial class Id
        {
            public static int MvvmCrossTagId, MvxBindingTagUnique;
        }

        public partial class Styleable
        {
            public static int[] MvxBinding, MvxControl, MvxExpandableListView, MvxImageView, MvxListView;
            public static int MvxBinding_MvxBind, MvxBinding_MvxLang, MvxControl_MvxTemplate, MvxExpandableListView_MvxGroupItemTemplate,
                MvxImageView_MvxSource, MvxListView_MvxDropDownItemTemplate, MvxListView_MvxItemTemplate;
        }
    }
}
