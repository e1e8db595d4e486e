/*
 * Lets a layout inflater build text-based widgets with a custom typeface. For each inflated
 * element, it reads an integer typeface attribute from the app's resource namespace, and it
 * creates the view itself only when that attribute is present. Supported element names are mapped
 * to widget types, cached after first use, and created by reflection. The resulting view then gets
 * its typeface from the TypefaceFactory. Returning null in every other case hands the element back
 * to the inflater's default creation.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Graphics;
using draberen.xc.app.droid.views.baseviews;
using Android.Support.V4.Content;
using Android.Widget;

namespace draberen.xc.app.droid.Helpers
{
    // Class to create instances of xml-defined Views with our Webfont font applied
    public class CustomFontLayoutInflaterFactory : Java.Lang.Object, LayoutInflater.IFactory
    {
        /// <summary>
        /// One TypefaceFactory is shared by every view this inflater factory creates.
        /// </summary>
        private TypefaceFactory Factory { get; }
        /// <summary>
        /// Maps element names already resolved to widget types; names outside the switch are never
        /// added, so they are checked again on each call.
        /// </summary>
        private readonly Dictionary<string, Type> _typeList = new Dictionary<string, Type>();

        public CustomFontLayoutInflaterFactory() : base()
        {
            Factory = new TypefaceFactory();
        }

        public View OnCreateView(string name, Android.Content.Context context, IAttributeSet attrs)
        {
            // The attribute defaults to Uninitialized when absent, which is how an element without
            // a custom font is told apart.
            var typefaceValue = (TypefaceFactory.TypefaceValue)attrs.GetAttributeIntValue("http://schemas.android.com/apk/res-auto", "typeface", (int)TypefaceFactory.TypefaceValue.Uninitialized);
            if (typefaceValue == TypefaceFactory.TypefaceValue.Uninitialized)
            {
                // This component doesn't use a custom font (no font attribute set)
                return null;
            }

            // Any exception from creating the view or applying the typeface yields null, so
            // inflation falls back to the default path instead of failing.
            try
            {
                var view = CreateView(name, context, attrs);
                if (view == null)
                {
                    return null;
                }

                var typeface = Factory.ObtainTypeface(view, typefaceValue);
                // SetTypeface with a style is a TextView method, which is why CreateView only
                // produces TextView subclasses.
                view.SetTypeface(typeface, Factory.TypefaceStyle);

                return view;
            }
            catch (Exception)
            { }

            return null;
        }

        // Source: Data/frameworks/base/core/java/android/view/LayoutInflater.java
        // Used to create views defined in XML
        private TextView CreateView(string name, Android.Content.Context context, IAttributeSet attrs)
        {
            if (!this._typeList.ContainsKey(name))
            {
                // Names are matched exactly and unqualified, so fully qualified names and custom
                // elements fall to the default case and return null.
                switch (name)
                {
                    case "TextView":
                        this._typeList.Add(name, typeof(TextView)); break;
                    case "Button":
                        this._typeList.Add(name, typeof(Button)); break;
                    case "CheckedTextView":
                        this._typeList.Add(name, typeof(CheckedTextView)); break;
                    case "Chronometer":
                        this._typeList.Add(name, typeof(Chronometer)); break;
                    case "DigitalClock":
                        this._typeList.Add(name, typeof(DigitalClock)); break;
                    case "EditText":
                        this._typeList.Add(name, typeof(EditText)); break;
                    case "AutoCompleteTextView":
                        this._typeList.Add(name, typeof(AutoCompleteTextView)); break;
                    case "CheckBox":
                        this._typeList.Add(name, typeof(CheckBox)); break;
                    case "CompoundButton":
                        this._typeList.Add(name, typeof(CompoundButton)); break;
                    case "ExtractEditText":
                        this._typeList.Add(name, typeof(Android.InputMethodServices.ExtractEditText)); break;
                    case "MultiAutoCompleteTextView":
                        this._typeList.Add(name, typeof(MultiAutoCompleteTextView)); break;
                    case "RadioButton":
                        this._typeList.Add(name, typeof(RadioButton)); break;
                    case "Switch":
                        this._typeList.Add(name, typeof(Switch)); break;
                    case "ToggleButton":
                        this._typeList.Add(name, typeof(ToggleButton)); break;
                    default: return null;
                }
            }

            // Activator selects the constructor taking a Context and an IAttributeSet, the same
            // pair LayoutInflater passes when it builds a view from XML; every listed type derives
            // from TextView, so the as-cast keeps the instance.
            return Activator.CreateInstance(this._typeList[name], context, attrs) as TextView;
        }
    }
}
