/*
 * Binds a view model command to a TextView so that the command runs on every text change. The
 * binding subscribes to the view's TextChanged event when it is constructed and unsubscribes when
 * it is disposed. The bound value is stored as the command, and while it is null, text changes do
 * nothing.
 */
using Android.Text;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Core.ViewModels;
using System;

namespace draberen.xc.app.droid.TargetBindings
{
    public class TextChangedEventBinding : MvxAndroidTargetBinding
    {
        private IMvxCommand _command;

        protected TextView TextView { get { return (TextView)Target; } }

        public TextChangedEventBinding(TextView target)
            : base(target)
        {
            TextView.TextChanged += TextView_TextChanged;
        }

        private void TextView_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Execute is called with no parameter and without consulting CanExecute.
            if (_command != null)
                _command.Execute();
        }

        public override void SetValue(object value)
        {
            // A bound value that is not an IMvxCommand throws InvalidCastException here.
            _command = (IMvxCommand)value;
        }

        protected override void SetValueImpl(object target, object value)
        {
            _command = (IMvxCommand)value;
        }

        public override Type TargetType
        {
            get { return typeof(IMvxCommand); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.TwoWay; }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                var text = Target as TextView;
                if (text != null)
                {
                    text.TextChanged -= TextView_TextChanged;
                }
            }

            base.Dispose(isDisposing);
        }
    }
}
