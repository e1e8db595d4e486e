/*
 * Messenger message holding only its sender, with no other data.
 */
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public class UpdatedActivityMessage : MvxMessage
    {
        public UpdatedActivityMessage(object sender)
            : base(sender)
        {

        }
    }
}
