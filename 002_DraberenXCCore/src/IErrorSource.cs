/*
 * Contract for objects that raise ErrorReported events carrying ErrorEventArgs to their
 * subscribers.
 */
using System;

namespace Draberen.XC.Core
{
    public interface IErrorSource
    {
        event EventHandler<ErrorEventArgs> ErrorReported;
    }
}
