using Android.Content;
using Android.Util;
using Android.Widget;

namespace draberen.xc.app.droid.views.baseviews
{
    /// <summary>
    /// TextView in the app font. From XML the typeface attribute picks the font (regular when it is
    /// absent); from code the flag picks bold, as for dialog titles.
    /// </summary>
    public class CustomFontTextView : TextView
    {
        public CustomFontTextView(Context context, bool bold)
            : base(context)
        {
            var factory = new TypefaceFactory();
            SetTypeface(factory.ObtainTypeface(this, bold), factory.TypefaceStyle);
        }

        public CustomFontTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var factory = new TypefaceFactory();
            var typefaceValue = (TypefaceFactory.TypefaceValue)attrs.GetAttributeIntValue("http://schemas.android.com/apk/res-auto", "typeface", (int)TypefaceFactory.TypefaceValue.CustomRegular);
            SetTypeface(factory.ObtainTypeface(this, typefaceValue), factory.TypefaceStyle);
        }
    }
}
