using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace draberen.xc.app.droid.views.baseviews
{
    /// <summary>
    /// Loads the app fonts from the assets. Each typeface value maps to a font file and a style; the
    /// style of the last obtained typeface is kept in TypefaceStyle for the SetTypeface call.
    /// </summary>
    public class TypefaceFactory
    {
        /// <summary>
        /// The values of the typeface attribute in attrs.xml.
        /// </summary>
        public enum TypefaceValue
        {
            Uninitialized = -1,
            CustomRegular = 0,
            CustomBold,
            CustomItalic,
            CustomLight = 4
        }

        /// <summary>
        /// Loaded fonts are shared by every view, so each file is read from the assets once.
        /// </summary>
        private static readonly Dictionary<string, Typeface> _typefaces = new Dictionary<string, Typeface>();

        public TypefaceStyle TypefaceStyle { get; private set; } = TypefaceStyle.Normal;

        /// <summary>
        /// The view may be null (the inflater gives none for tags it leaves to the activity); the
        /// fonts come from the application's assets either way.
        /// </summary>
        public Typeface ObtainTypeface(View view, bool bold)
        {
            return ObtainTypeface(view as TextView, bold ? TypefaceValue.CustomBold : TypefaceValue.CustomRegular);
        }

        public Typeface ObtainTypeface(TextView view, TypefaceValue value)
        {
            string font;
            switch (value)
            {
                case TypefaceValue.CustomBold:
                    font = "Roboto-Bold"; break;
                case TypefaceValue.CustomLight:
                    font = "Roboto-Light"; break;
                default:
                    font = "Roboto-Regular"; break;
            }

            // Italic comes from the style, over the regular file.
            var italic = value == TypefaceValue.CustomItalic;
            TypefaceStyle = italic ? TypefaceStyle.Italic : TypefaceStyle.Normal;

            lock (_typefaces)
            {
                Typeface typeface;
                if (!_typefaces.TryGetValue(font, out typeface))
                {
                    typeface = Typeface.CreateFromAsset(Application.Context.Assets, $"fonts/{font}.ttf");
                    _typefaces.Add(font, typeface);
                }
                return typeface;
            }
        }
    }
}
