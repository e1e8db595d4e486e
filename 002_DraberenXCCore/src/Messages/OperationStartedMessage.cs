/*
 * Messenger message that pairs its sender with an OperationType, stored in a public field set by
 * the constructor.
 */
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public class OperationStartedMessage : MvxMessage
    {
        public OperationType OperationType;
        public OperationStartedMessage(OperationType operationType, object sender) : base (sender)
        {
            this.OperationType = operationType;
        }
    }
}
