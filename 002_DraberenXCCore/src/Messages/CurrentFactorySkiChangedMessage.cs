/*
 * Messenger message with no payload beyond its sender; subscribers react to its type alone.
 */
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public class CurrentFactorySkiChangedMessage : MvxMessage
    {
        public CurrentFactorySkiChangedMessage(object sender)
            : base(sender)
        {

        }
    }
}
