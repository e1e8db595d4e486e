// Stand-in for MvvmCross 4.x (MvvmCross.Platform.Platform): trace levels, trace and the resource loader interface.
using System;
using System.IO;

namespace MvvmCross.Platform.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public static class MvxTrace
    {
        /// <summary>Set DRABERENXC_TRACE to see the trace on standard error.</summary>
        private static readonly bool Enabled = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DRABERENXC_TRACE"));

        public static void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            // MvvmCross hands each trace to the registered IMvxTrace; here it goes to standard
            // error, or nowhere when the variable is unset.
            if (!Enabled)
                return;
            var text = args == null || args.Length == 0 ? message : SafeFormat(message, args);
            Console.Error.WriteLine("mvx:{0}:{1} {2}", level, tag, text);
        }

        public static void Error(string message, params object[] args)
        {
            Trace(MvxTraceLevel.Error, null, message, args);
        }

        private static string SafeFormat(string message, object[] args)
        {
            try
            {
                return string.Format(message, args);
            }
            catch (FormatException)
            {
                return message + " " + string.Join(", ", args);
            }
        }
    }

    public interface IMvxResourceLoader
    {
        void GetResourceStream(string resourcePath, Action<Stream> streamAction);
    }
}
