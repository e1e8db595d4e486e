// Stand-in for Android's resource lookup and Android.Views.LayoutInflater: resource ids through the
// app's generated Resource class, layouts read from the app's XML files, values (strings, attribute
// enums) from Resources/values, and views created from tags through the inflater's factories.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android
{
    /// <summary>The app's resources: ids and names from its Resource class, files from its Resources folder.</summary>
    internal static class ResourceTable
    {
        private static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
        {
            { "Animation", "anim" }, { "Attribute", "attr" }, { "Color", "color" }, { "Drawable", "drawable" }, { "Id", "id" },
            { "Integer", "integer" }, { "Layout", "layout" }, { "Menu", "menu" }, { "String", "string" }, { "Style", "style" }
        };

        private static readonly object Lock = new object();
        private static Dictionary<string, int> _byName;
        private static Dictionary<int, string> _byValue;
        private static Dictionary<string, string> _strings;
        private static Dictionary<string, Dictionary<string, int>> _enums;
        private static readonly Dictionary<int, XElement> Layouts = new Dictionary<int, XElement>();
        private static int _nextId = 0x7f0f0000;

        private static void Load()
        {
            if (_byName != null)
                return;
            var byName = new Dictionary<string, int>();
            var byValue = new Dictionary<int, string>();
            var type = ActivityThread.ResourceType;
            foreach (var nested in type == null ? new Type[0] : type.GetNestedTypes())
            {
                string kind;
                if (!Kinds.TryGetValue(nested.Name, out kind))
                    continue;
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var value = (int)field.GetValue(null);
                    byName[kind + "/" + field.Name] = value;
                    if (!byValue.ContainsKey(value))
                        byValue[value] = kind + "/" + field.Name;
                    _nextId = Math.Max(_nextId, value + 1);
                }
            }
            _byValue = byValue;
            _byName = byName;
        }

        private static void LoadValues()
        {
            if (_strings != null)
                return;
            var strings = new Dictionary<string, string>();
            var enums = new Dictionary<string, Dictionary<string, int>>();
            var folder = Path.Combine(ActivityThread.AppDirectory ?? string.Empty, "Resources", "values");
            foreach (var file in Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml") : new string[0])
            {
                var root = XDocument.Load(file).Root;
                foreach (var item in root.Elements("string"))
                    strings[(string)item.Attribute("name")] = item.Value.Replace("\\'", "'").Replace("\\n", "\n");
                foreach (var attr in root.Descendants("attr").Where(a => a.Elements().Any()))
                {
                    var values = enums.TryGetValue((string)attr.Attribute("name"), out var known) ? known : enums[(string)attr.Attribute("name")] = new Dictionary<string, int>();
                    foreach (var value in attr.Elements().Where(e => e.Name == "enum" || e.Name == "flag"))
                        values[(string)value.Attribute("name")] = ParseNumber((string)value.Attribute("value"), 0);
                }
            }
            _enums = enums;
            _strings = strings;
        }

        /// <summary>"kind/name" of a resource id, or null.</summary>
        public static string NameOf(int id)
        {
            lock (Lock)
            {
                Load();
                string name;
                return _byValue.TryGetValue(id, out name) ? name : null;
            }
        }

        public static int Id(string kind, string name, bool create)
        {
            lock (Lock)
            {
                Load();
                int value;
                if (_byName.TryGetValue(kind + "/" + name, out value))
                    return value;
                if (!create)
                    throw new Content.Res.Resources.NotFoundException("No resource " + kind + "/" + name + " in " + ActivityThread.ResourceType);
                // Unlike Android, where ids are fixed when the app is built, a name not found in
                // the Resource class gets a new id here, counting on from the larger of 0x7f0f0000
                // and one past the highest id read: with a highest id of 0x7f0f0010 the first new
                // one is 0x7f0f0011.
                value = _nextId++;
                _byName[kind + "/" + name] = value;
                _byValue[value] = kind + "/" + name;
                return value;
            }
        }

        /// <summary>The id a reference such as "@+id/x", "@id/x" or "@layout/x" names.</summary>
        public static int Reference(string reference)
        {
            var text = reference.TrimStart('@').Replace("android:", string.Empty);
            var create = text.StartsWith("+");
            var parts = text.TrimStart('+').Split('/');
            return Id(parts[0], parts[1], create || parts[0] == "id");
        }

        public static string String(string name)
        {
            lock (Lock)
            {
                LoadValues();
                string value;
                if (!_strings.TryGetValue(name, out value))
                    throw new Content.Res.Resources.NotFoundException("No string resource " + name);
                return value;
            }
        }

        /// <summary>A text attribute: a "@string/x" reference or the text itself.</summary>
        public static string ResolveText(string raw)
        {
            if (raw != null && raw.StartsWith("@string/"))
                return String(raw.Substring(8));
            return raw?.Replace("\\n", "\n");
        }

        public static int ParseNumber(string text, int defaultValue)
        {
            int value;
            if (text != null && text.StartsWith("0x"))
                return int.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>An integer attribute: a number, or the names of the attribute's enum or flag values.</summary>
        public static int ParseInt(string text, int defaultValue, string attribute = null)
        {
            if (text == null)
                return defaultValue;
            var number = ParseNumber(text, int.MinValue);
            if (number != int.MinValue)
                return number;
            lock (Lock)
            {
                LoadValues();
                Dictionary<string, int> values;
                if (attribute == null || !_enums.TryGetValue(attribute, out values))
                    return defaultValue;
                var result = 0;
                foreach (var part in text.Split('|'))
                {
                    int value;
                    if (!values.TryGetValue(part.Trim(), out value))
                        return defaultValue;
                    result |= value;
                }
                return result;
            }
        }

        public static XElement Layout(int id)
        {
            lock (Lock)
            {
                XElement root;
                if (Layouts.TryGetValue(id, out root))
                    return root;
                var name = NameOf(id);
                if (name == null || !name.StartsWith("layout/"))
                    throw new Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " is not a layout");
                var folder = Path.Combine(ActivityThread.AppDirectory, "Resources", "layout");
                var file = new[] { ".axml", ".xml" }.Select(e => Path.Combine(folder, name.Substring(7) + e)).FirstOrDefault(File.Exists);
                if (file == null)
                    throw new Content.Res.Resources.NotFoundException("Layout file not found: " + name);
                return Layouts[id] = XDocument.Load(file).Root;
            }
        }

        /// <summary>The drawable a resource id names; a bitmap for an image file, with its size.</summary>
        public static Drawable Drawable(int id)
        {
            var name = NameOf(id);
            var folder = Path.Combine(ActivityThread.AppDirectory, "Resources");
            // The first drawable* folder holding a file of that name wins, whatever its qualifier,
            // unlike Android, which picks the folder that best fits the device's density and
            // configuration.
            var file = name == null || !Directory.Exists(folder) ? null : Directory.GetDirectories(folder, "drawable*")
                .SelectMany(d => Directory.GetFiles(d, name.Substring(name.IndexOf('/') + 1) + ".*")).FirstOrDefault();
            if (file == null)
                throw new Content.Res.Resources.NotFoundException("Drawable not found: #0x" + id.ToString("x") + " " + name);
            // Only .png and .jpg files become bitmaps, so a nine-patch .9.png becomes a plain
            // BitmapDrawable and an XML drawable an empty Drawable, unlike Android, which gives a
            // NinePatchDrawable or the shape, selector or other type the XML describes.
            var drawable = file.EndsWith(".png") || file.EndsWith(".jpg")
                ? new BitmapDrawable(ActivityThread.Resources, Graphics.Bitmap.FromFile(file))
                : new Drawable();
            drawable.Name = name.Substring(name.IndexOf('/') + 1);
            return drawable;
        }
    }

    /// <summary>The attributes of a layout element.</summary>
    internal class XmlAttributeSet : IAttributeSet
    {
        private const string ResAuto = "http://schemas.android.com/apk/res-auto";
        private readonly XAttribute[] _attributes;

        public XmlAttributeSet(XElement element)
        {
            _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
        }

        /// <summary>The res-auto namespace also matches the app's own "apk/res/package" namespace.</summary>
        public string GetAttributeValue(string namespaceName, string name)
        {
            var attribute = _attributes.FirstOrDefault(a => a.Name.LocalName == name && (a.Name.NamespaceName == namespaceName
                || namespaceName == ResAuto && a.Name.NamespaceName.StartsWith("http://schemas.android.com/apk/res/") && a.Name.NamespaceName != Views.View.AndroidNamespace));
            return attribute?.Value;
        }

        public int GetAttributeIntValue(string namespaceName, string attribute, int defaultValue)
        {
            return ResourceTable.ParseInt(GetAttributeValue(namespaceName, attribute), defaultValue, attribute);
        }

        public bool GetAttributeBooleanValue(string namespaceName, string attribute, bool defaultValue)
        {
            var value = GetAttributeValue(namespaceName, attribute);
            return value == null ? defaultValue : value == "true";
        }

        public int GetAttributeResourceValue(string namespaceName, string attribute, int defaultValue)
        {
            var value = GetAttributeValue(namespaceName, attribute);
            return value != null && value.StartsWith("@") && value != "@null" ? ResourceTable.Reference(value) : defaultValue;
        }

        /// <summary>The value of an attribute in any namespace, the app's own first.</summary>
        public string ValueOf(string name)
        {
            return _attributes.Where(a => a.Name.LocalName == name).OrderBy(a => a.Name.NamespaceName == Views.View.AndroidNamespace).FirstOrDefault()?.Value;
        }
    }
}

namespace Android.Views
{
    public class InflateException : AndroidRuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Builds views from the app's layout files. For each tag it asks Factory and the private
    /// factory (the activity's OnCreateView hooks) in turn, then creates the class the tag names through its
    /// (Context, IAttributeSet) constructor: Android widgets by simple name, others by full class name.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private static Dictionary<string, Type> _classes;
        private static int _assemblyCount;
        private IFactory _factory;
        private bool _factorySet;

        public LayoutInflater(Context context)
        {
            Context = context;
        }

        protected LayoutInflater(LayoutInflater original, Context newContext) : this(newContext)
        {
            _factory = original._factory;
            PrivateFactory = original.PrivateFactory;
        }

        public interface IFactory
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }

        public interface IFactory2 : IFactory
        {
            View OnCreateView(View parent, string name, Context context, IAttributeSet attrs);
        }

        public Context Context { get; private set; }

        /// <summary>Can be set once, as on a phone.</summary>
        public IFactory Factory
        {
            get { return _factory; }
            set
            {
                // A null factory is accepted here, unlike Android's setFactory, which throws
                // NullPointerException for it.
                if (_factorySet)
                    throw new Java.Lang.IllegalStateException("A factory has already been set on this LayoutInflater");
                _factorySet = true;
                _factory = value;
            }
        }

        internal IFactory2 PrivateFactory { get; set; }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var element = ResourceTable.Layout(resource);
            // Every tag, merge and include among them, is taken as a view class, so those two end
            // in InflateException, unlike Android; and root is never asked to generate layout
            // params from the attributes, as Android does whenever root is given.
            var view = CreateViewFromTag(root, element);
            InflateChildren(element, view);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        private void InflateChildren(XElement element, View parent)
        {
            foreach (var child in element.Elements())
            {
                var group = parent as ViewGroup ?? throw new InflateException("<" + child.Name.LocalName + "> in " + parent.GetType().Name + ", which is not a ViewGroup");
                var view = CreateViewFromTag(parent, child);
                // Android calls onFinishInflate once a view's children are in, which this stub
                // does not; and a view a factory returned already inside a parent is skipped here
                // rather than raising Android's IllegalStateException from addView.
                InflateChildren(child, view);
                if (view.Parent == null)
                    group.AddView(view);
            }
        }

        private View CreateViewFromTag(View parent, XElement element)
        {
            var name = element.Name.LocalName;
            var attrs = new XmlAttributeSet(element);
            View view = null;
            if (_factory != null)
                view = _factory.OnCreateView(name, Context, attrs);
            if (view == null && PrivateFactory != null)
                view = PrivateFactory.OnCreateView(parent, name, Context, attrs);
            if (view == null)
                view = CreateView(name, attrs);
            OnViewCreated(view, attrs);
            return view;
        }

        /// <summary>Creates the view class a tag names through its (Context, IAttributeSet) constructor.</summary>
        public View CreateView(string name, IAttributeSet attrs)
        {
            var type = FindViewType(name) ?? throw new InflateException("Binary XML file: Error inflating class " + name);
            try
            {
                return (View)Activator.CreateInstance(type, Context, attrs);
            }
            catch (TargetInvocationException exception)
            {
                // The constructor's own exception is rethrown unwrapped, unlike Android's
                // createView, which wraps a failing constructor in an InflateException naming the
                // class.
                throw exception.InnerException;
            }
        }

        /// <summary>Called for every view built from a tag, after the factories and the constructor.</summary>
        protected virtual void OnViewCreated(View view, IAttributeSet attrs)
        {
        }

        /// <summary>The class a tag names: an Android widget by simple name, other views by full or registered name.</summary>
        protected virtual Type FindViewType(string name)
        {
            // Android's phone inflater tries android.widget., android.webkit. and android.app.,
            // then android.view., for a bare name; here the prefixed names are matched, without
            // regard to case, against .NET full names and Register names, so android.views.
            // reaches the Android.Views namespace.
            var type = name.Contains('.') ? FindClass(name) : FindClass("android.widget." + name) ?? FindClass("android.webkit." + name) ?? FindClass("android.views." + name);
            return type != null && typeof(View).IsAssignableFrom(type) ? type : null;
        }

        /// <summary>A Java-bound class by its full name (any case) or its registered Java name.</summary>
        internal static Type FindClass(string name)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (_classes == null || _assemblyCount != assemblies.Length)
            {
                var classes = new Dictionary<string, Type>();
                var android = typeof(View).Assembly;
                foreach (var candidate in assemblies.Where(a => !a.IsDynamic && (a == android || a.GetReferencedAssemblies().Any(r => r.Name == android.GetName().Name)))
                    .SelectMany(SafeTypes).Where(t => typeof(Java.Lang.Object).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition))
                {
                    classes[candidate.FullName.ToLowerInvariant()] = candidate;
                    var register = (Runtime.RegisterAttribute)Attribute.GetCustomAttribute(candidate, typeof(Runtime.RegisterAttribute), false);
                    if (register != null)
                        classes[register.Name.Replace('/', '.').ToLowerInvariant()] = candidate;
                }
                _classes = classes;
                _assemblyCount = assemblies.Length;
            }
            Type type;
            return _classes.TryGetValue(name.ToLowerInvariant(), out type) ? type : null;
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
