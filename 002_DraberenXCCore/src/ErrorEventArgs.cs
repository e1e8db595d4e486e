/*
 * Event data carrying an error message, set only through the constructor.
 */
using System;

namespace Draberen.XC.Core
{
    public class ErrorEventArgs : EventArgs
    {
        public string Message { get; private set; }

        public ErrorEventArgs(string message)
        {
            Message = message;
        }
    }
}
