/*
 * Payload-free messenger message; only its type and sender reach subscribers.
 */
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public class CurrentSkiChangedMessage : MvxMessage
    {
        public CurrentSkiChangedMessage(object sender)
            : base(sender)
        {

        }
    }
}
