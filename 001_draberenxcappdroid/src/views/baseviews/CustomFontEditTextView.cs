using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace draberen.xc.app.droid.views.baseviews
{
    /// <summary>
    /// EditText in the app font; the typeface attribute picks the font as for CustomFontTextView.
    /// </summary>
    public class CustomFontEditTextView : EditText
    {
        public CustomFontEditTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var factory = new TypefaceFactory();
            var typefaceValue = (TypefaceFactory.TypefaceValue)attrs.GetAttributeIntValue("http://schemas.android.com/apk/res-auto", "typeface", (int)TypefaceFactory.TypefaceValue.CustomRegular);
            SetTypeface(factory.ObtainTypeface(this, typefaceValue), factory.TypefaceStyle);
        }

        /// <summary>
        /// Used by the runtime when it wraps an existing Java view.
        /// </summary>
        public CustomFontEditTextView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }
}
