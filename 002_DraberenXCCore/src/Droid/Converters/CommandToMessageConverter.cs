/*
 * Turns a bound message type name into a command; running the command builds that message with the
 * binding parameter and publishes it on the MvvmCross messenger.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Droid.Converters
{
    public class CommandToMessageConverter : MvxValueConverter<string, ICommand>
    {
        protected override ICommand Convert(string typeName, Type targetType, object parameter, CultureInfo culture)
        {
            return new MvxCommand(() => this.SendMessage(typeName, parameter));
        }

        private void SendMessage(string typeName, object parameter)
        {
            var messenger = Mvx.Resolve<IMvxMessenger>();

            if (typeName != null)
            {
                // Type.GetType needs an assembly-qualified name unless the type lives in the
                // calling assembly or mscorlib; a null or unknown name publishes nothing.
                var type = Type.GetType(typeName);
                if (type != null)
                {
                    // The type must derive from MvxMessage and have a constructor taking a sender
                    // and the parameter; this converter is passed as the sender.
                    var message = (MvxMessage)Activator.CreateInstance(type, this, parameter);
                    messenger.Publish(message);
                }
            }
        }
    }
}
