using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Net;
using System.Windows.Input;
using Android.App;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using draberen.xc.app.droid.views.baseviews;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform.IoC;

namespace draberen.xc.app.droid
{
    /// <summary>
    /// The Xamarin linker strips members with no static use. These bodies reference the events and
    /// properties that MvvmCross bindings reach only by reflection, so they are kept. What the
    /// bodies do is beside the point.
    /// </summary>
    public class LinkerPleaseInclude
    {
        public void Include(Android.Widget.Button button)
        {
            button.Click += (s, e) => button.Text = button.Text ?? "";
        }
        
        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange +=
                (sender, args) => checkBox.Checked = !checkBox.Checked;
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => @switch.Checked = !@switch.Checked;
        }

        public void Include(View view)
        {
            view.Click += (s, e) => view.ContentDescription = view.ContentDescription ?? "";
        }

        /// <summary>
        /// Touches both getter and setter of Text, Hint and Selected.
        /// </summary>
        public void Include(TextView text)
        {
            text.AfterTextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.Hint = text.Hint ?? "";
            text.Selected = true;
            //Sets the selected property - if there are a ListView with fixed single choice mode,
            //the default for setting items selected/checked for Android
            //The setter for Selected property should be invoked
        }

        public void Include(CustomFontTextView text)
        {
            text.Selected = !text.Selected;
            //Sets the selected property - if there are a ListView with fixed single choice mode,
            //the default for setting items selected/checked for Android
            //The setter for Selected property should be invoked
        }

        public void Include(CustomFontEditTextView text)
        {
            text.Selected = !text.Selected;
            //Sets the selected property - if there are a ListView with fixed single choice mode,
            //the default for setting items selected/checked for Android
            //The setter for Selected property should be invoked
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.Hint = text.Hint ?? "";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => cb.Checked = !cb.Checked;
        }

        public void Include(SeekBar sb)
        {
            sb.ProgressChanged += (sender, args) => sb.Progress += 1;
        }

        public void Include(Activity act)
        {
            act.Title = act.Title ?? "";
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                // Reading every event-args property keeps each getter.
                var stuff = string.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
            };
        }

        public void Include(ICommand command)
        {
            command.CanExecuteChanged += (s, e) =>
            {
                if (command.CanExecute(null)) command.Execute(null);
            };
        }

        public void Include(MvxPropertyInjector injector)
        {
            // The null check and the constructor call keep MvxPropertyInjector's constructor.
            if (injector == null)
                throw new ArgumentNullException("injector");
            injector = new MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                var prop = e.PropertyName;
            };
        }

        public void IncludeMvxFragmentAttributeExtensionMethods()
        {
            // The typeof(void) arguments only reference the extension method.
            MvxFragmentAttributeExtensionMethods.IsFragmentCacheable(typeof(void), typeof(void));
        }

        public void IncludeServicePointManager()
        {
            // References the ServicePointManager property setter.
            ServicePointManager.EnableDnsRoundRobin = true;
        }
    }
}
