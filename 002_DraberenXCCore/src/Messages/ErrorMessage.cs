/*
 * Messenger message wrapping an exception. The setter is private and the constructor writes the
 * backing field directly, so the exception, null included, is fixed once the message is built.
 */
using System;

using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public class ErrorMessage : MvxMessage
    {
        Exception _exception;
        public Exception Exception
        {
            get
            {
                return _exception;
            }

            private set
            {
                _exception = value;
            }
        }


        public ErrorMessage(object sender, Exception e)
            : base(sender)
        {
            _exception = e;
        }
    }
}
