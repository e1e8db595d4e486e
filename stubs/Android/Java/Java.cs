// Stand-in for the Java bindings of Mono.Android (Java.Lang, Java.IO, Java.Net, Java.Util).
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public IntPtr Handle { get; protected set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException()
        {
        }

        public IOException(string message) : base(message)
        {
        }
    }
}

namespace Java.Net
{
    public class UnknownHostException : Java.IO.IOException
    {
        public UnknownHostException()
        {
        }

        public UnknownHostException(string message) : base(message)
        {
        }
    }
}
