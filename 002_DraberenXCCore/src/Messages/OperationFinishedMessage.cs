/*
 * Messenger message tagging its sender with an OperationType, kept in a public, writable field
 * that the constructor sets.
 */
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public class OperationFinishedMessage : MvxMessage
    {
        public OperationType OperationType;
        public OperationFinishedMessage(OperationType operationType, object sender) : base (sender)
        {
            this.OperationType = operationType;
        }
    }
}
