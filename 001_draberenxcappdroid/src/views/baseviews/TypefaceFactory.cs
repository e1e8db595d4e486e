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
        /// The values of the typeface attribute in attrs.xml, in the same order.
        /// </summary>
        public enum TypefaceValue
        {
            Uninitialized = -1,
            CustomRegular = 0,
            CustomBold,
            CustomItalic,
            CustomBoldItalic,
            CustomLight,
            CustomLightItalic,
            CustomMedium,
            CustomMediumItalic,
            CustomThin,
            CustomThinItalic,
            CustomBlack,
            CustomBlackItalic,
            CustomCondensed,
            CustomCondensedBold,
            CustomCondensedItalic,
            CustomCondensedBoldItalic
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
                case TypefaceValue.CustomBoldItalic:
                    font = "Roboto-Bold"; break;
                case TypefaceValue.CustomLight:
                case TypefaceValue.CustomLightItalic:
                    font = "Roboto-Light"; break;
                case TypefaceValue.CustomMedium:
                case TypefaceValue.CustomMediumItalic:
                    font = "Roboto-Medium"; break;
                case TypefaceValue.CustomThin:
                case TypefaceValue.CustomThinItalic:
                    font = "Roboto-Thin"; break;
                case TypefaceValue.CustomBlack:
                case TypefaceValue.CustomBlackItalic:
                    font = "Roboto-Black"; break;
                case TypefaceValue.CustomCondensed:
                case TypefaceValue.CustomCondensedBold:
                case TypefaceValue.CustomCondensedItalic:
                case TypefaceValue.CustomCondensedBoldItalic:
                    font = "RobotoCondensed-Regular"; break;
                default:
                    font = "Roboto-Regular"; break;
            }

            // The condensed family has one file, so its bold comes from the style; italics come
            // from the style in every family.
            var italic = value.ToString().EndsWith("Italic");
            var bold = value == TypefaceValue.CustomCondensedBold || value == TypefaceValue.CustomCondensedBoldItalic;
            TypefaceStyle = bold && italic ? TypefaceStyle.BoldItalic : bold ? TypefaceStyle.Bold : italic ? TypefaceStyle.Italic : TypefaceStyle.Normal;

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
