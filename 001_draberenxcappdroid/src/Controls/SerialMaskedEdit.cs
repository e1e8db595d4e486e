/*
 * Edit box for serial numbers that puts an underscore after the fifth character as the user types,
 * by watching its own text changes.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Text;
using Java.Lang;
using Android.OS;
using draberen.xc.app.droid.views.baseviews;

namespace Controls
{
    /// <summary>
    /// This edit box is masked for serial no input.
    /// </summary>
    public class SerialMaskedEdit : CustomFontEditTextView, ITextWatcher
    {
        public SerialMaskedEdit(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The box registers itself as its own watcher; without this none of the callbacks
            // below run.
            AddTextChangedListener(this);
        }

        public SerialMaskedEdit(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #region ITextWatcher implementation

        public void AfterTextChanged(IEditable s)
        {
        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            // Typing one character at index 4 turns "ABCD" into "ABCDE"; an underscore is
            // appended, giving "ABCDE_", and the cursor moves to index 6.
            if (start == 4 && before == 0 && count == 1)
            {
                Text += "_";
                SetSelection(start + 2);
            }
            else if (start == 5 && before == 0 && count == 1)
            {
                // A sixth character typed with no underscore before it, e.g. "ABCDEF", becomes
                // "ABCDE_F" with the cursor at 7.
                Text = Text.Insert(start, "_");
                SetSelection(start + 2);
            }
        }
        #endregion
    }
}
