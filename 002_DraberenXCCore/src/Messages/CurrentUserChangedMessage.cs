/*
 * Messenger message that carries nothing but its sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public class CurrentUserChangedMessage : MvxMessage
    {
        public CurrentUserChangedMessage(object sender)
            : base(sender)
        {

        }
    }
}
