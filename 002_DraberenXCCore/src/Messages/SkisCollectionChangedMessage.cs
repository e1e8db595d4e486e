/*
 * Messenger message without data; subscribers act on its type and sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public class SkisCollectionChangedMessage : MvxMessage
    {
        public SkisCollectionChangedMessage(object sender)
            : base(sender)
        {

        }
    }
}
