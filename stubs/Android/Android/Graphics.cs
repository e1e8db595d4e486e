// Stand-in for Mono.Android's Android.Graphics (typefaces, colours, bitmaps by size), Android.Graphics.Drawables,
// Android.Text (text watchers, editables, HTML to text) and Android.Webkit (a page and its links). Nothing is drawn.
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Util;

namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0,
        /// <summary>
        /// Only Normal and Italic exist in this stub; Android's TypefaceStyle also has Bold (1) and
        /// BoldItalic (3).
        /// </summary>
        Italic = 2
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface()
        {
        }

        public static Typeface CreateFromAsset(Content.Res.AssetManager mgr, string path)
        {
            // The asset is only opened and closed, so a missing file still throws, but its bytes
            // are never read as a font, unlike Android, which builds the typeface from them.
            using (mgr.Open(path))
            {
                return new Typeface();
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
    }

    /// <summary>A bitmap is its size; its pixels are not kept.</summary>
    public class Bitmap : Java.Lang.Object
    {
        private Bitmap(int width, int height)
        {
            if (width <= 0 || height <= 0)
                throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        /// <summary>Reads the size from a PNG file's header; other images count as 1x1.</summary>
        internal static Bitmap FromFile(string path)
        {
            using (var stream = File.OpenRead(path))
                return FromStream(stream);
        }

        internal static Bitmap FromStream(Stream stream)
        {
            var header = new byte[24];
            stream.ReadAtLeast(header, header.Length, false);
            if (header[1] != 'P' || header[2] != 'N' || header[3] != 'G')
                return new Bitmap(1, 1);
            return new Bitmap(header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19], header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23]);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(dstWidth, dstHeight);
        }

        /// <summary>
        /// This stub always returns a new bitmap, unlike Android, which hands back the source
        /// itself when the region is the whole of an immutable bitmap.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            if (x < 0 || y < 0)
                throw new Java.Lang.IllegalArgumentException("x and y must be >= 0");
            if (x + width > source.Width)
                throw new Java.Lang.IllegalArgumentException("x + width must be <= bitmap.width()");
            if (y + height > source.Height)
                throw new Java.Lang.IllegalArgumentException("y + height must be <= bitmap.height()");
            return new Bitmap(width, height);
        }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// A missing file throws here from File.OpenRead, unlike Android, whose decodeFile returns
        /// null when the file cannot be opened or decoded.
        /// </summary>
        public static Bitmap DecodeFile(string pathName)
        {
            return Bitmap.FromFile(pathName);
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        /// <summary>The resource name the drawable came from, if any.</summary>
        public string Name { get; internal set; }

        /// <summary>The image read from the stream, named after its source (e.g. an asset's path).</summary>
        public static Drawable CreateFromStream(Stream @is, string srcName)
        {
            return new BitmapDrawable(App.ActivityThread.Resources, Bitmap.FromStream(@is)) { Name = srcName };
        }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Content.Res.Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; private set; }
    }

    public class ColorDrawable : Drawable
    {
        /// <summary>
        /// The colour is dropped here, unlike Android, whose ColorDrawable keeps it and draws it.
        /// </summary>
        public ColorDrawable(Color color)
        {
        }
    }
}

namespace Android.Text
{
    public interface IEditable : Java.Lang.ICharSequence
    {
        IEditable Insert(int where, string text);
        IEditable Replace(int st, int en, string text);
        void Clear();
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public interface ITextWatcher
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);
        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
    }

    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        ClassNumber = 2,
        ClassDatetime = 4,
        NumberVariationPassword = 16,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public string Text { get; private set; }
        public int Start { get; private set; }
        public int BeforeCount { get; private set; }
        public int AfterCount { get; private set; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; private set; }
    }

    public static class Html
    {
        /// <summary>The text of an HTML fragment: tags dropped, paragraphs and breaks as line ends, entities decoded.</summary>
        public static ISpanned FromHtml(string source)
        {
            var text = Regex.Replace(source ?? string.Empty, @"<\s*(br|/p)\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", string.Empty);
            return new Spanned(WebUtility.HtmlDecode(text));
        }

        private class Spanned : Java.Lang.Object, ISpanned
        {
            private readonly string _text;

            public Spanned(string text)
            {
                _text = text;
            }

            public int Length()
            {
                return _text.Length;
            }

            public override string ToString()
            {
                return _text;
            }
        }
    }
}

namespace Android.Webkit
{
    public class WebViewClient : Java.Lang.Object
    {
        [Obsolete("deprecated")]
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }
    }

    /// <summary>Keeps the page it was given; the host shows its text.</summary>
    public class WebView : Views.ViewGroup
    {
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Url { get; private set; }

        internal string Data { get; private set; }

        internal WebViewClient Client { get; private set; }

        public void LoadUrl(string url)
        {
            Url = url;
            Data = null;
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Url = baseUrl;
            Data = data;
        }

        public void SetWebViewClient(WebViewClient client)
        {
            Client = client;
        }

        /// <summary>A tap on a link of the page: the client may keep the view where it is; without a client a browser opens it.</summary>
        internal void FollowLink(string url)
        {
            if (Client == null)
                Context.StartActivity(new Intent(Intent.ActionView, Net.Uri.Parse(url)));
            else if (!Client.ShouldOverrideUrlLoading(this, url))
                LoadUrl(url);
        }
    }
}
