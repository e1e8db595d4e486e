// Stand-in for Mono.Android's Android.Runtime, Android.OS (bundles, the main looper), Android.Util,
// Android.Net and Android.Provider. The main looper is the single UI thread's message queue; the
// host program runs it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Host")]

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>Fills the library resource classes from the app's: calls the app's Resource.UpdateIdValues() once.</summary>
    public static class ResourceIdManager
    {
        private static bool _done;

        public static void UpdateIdValues()
        {
            if (_done)
                return;
            _done = true;
            var type = Android.App.ActivityThread.ResourceType;
            type?.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
        }
    }
}

namespace Android.OS
{
    /// <summary>
    /// Bundle here has no members and stores nothing, unlike Android's Bundle, which holds
    /// key-value pairs.
    /// </summary>
    public class Bundle : Java.Lang.Object
    {
    }

    public class PersistableBundle : Java.Lang.Object
    {
    }

    public interface IBinder
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public interface IParcelable
    {
    }

    /// <summary>
    /// A thread's message queue. The main looper belongs to the UI thread; the host program prepares it
    /// and runs its messages (RunOne); everything posted to the main thread goes through it.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic]
        private static Looper _mine;

        private readonly Queue<Action> _queue = new Queue<Action>();

        private Looper(Thread thread)
        {
            Thread = thread;
        }

        public static Looper MainLooper { get; private set; }

        public Thread Thread { get; private set; }

        public static Looper MyLooper()
        {
            return _mine;
        }

        /// <summary>Makes the calling thread the main thread, with a SynchronizationContext posting to it.</summary>
        public static void PrepareMainLooper()
        {
            // Calling this a second time silently replaces the main looper here, whereas Android
            // throws an IllegalStateException when the main looper has already been prepared.
            _mine = MainLooper = new Looper(Thread.CurrentThread);
            var context = new LooperSynchronizationContext(MainLooper);
            SynchronizationContext.SetSynchronizationContext(context);
            Android.App.Application.SynchronizationContext = context;
        }

        internal bool IsCurrentThread
        {
            get { return Thread.CurrentThread == Thread; }
        }

        internal void Post(Action action)
        {
            lock (_queue)
            {
                _queue.Enqueue(action);
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>Runs the next message, waiting for one up to the timeout; false when none came.</summary>
        public bool RunOne(int timeoutMilliseconds)
        {
            // Android's Looper has no such single-step call; there loop() runs messages until the
            // looper quits, while here the caller drives the queue one message at a time.
            Action next;
            lock (_queue)
            {
                var until = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
                while (_queue.Count == 0)
                {
                    var left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(_queue, left))
                        return false;
                }
                next = _queue.Dequeue();
            }
            next();
            return true;
        }
    }

    internal class LooperSynchronizationContext : SynchronizationContext
    {
        private readonly Looper _looper;

        public LooperSynchronizationContext(Looper looper)
        {
            _looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            _looper.Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_looper.IsCurrentThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                _looper.Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    catch (Exception exception)
                    {
                        error = exception;
                    }
                    done.Set();
                });
                done.Wait();
                if (error != null)
                    throw error;
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string namespaceName, string name);
        int GetAttributeIntValue(string namespaceName, string attribute, int defaultValue);
        bool GetAttributeBooleanValue(string namespaceName, string attribute, bool defaultValue);
        int GetAttributeResourceValue(string namespaceName, string attribute, int defaultValue);
    }

    public class DisplayMetrics : Java.Lang.Object
    {
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return _text;
        }
    }
}

namespace Android.Provider
{
    /// <summary>The app imports this namespace and uses nothing from it.</summary>
    public static class Settings
    {
    }
}
