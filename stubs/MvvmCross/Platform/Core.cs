// Stand-in for MvvmCross 4.x (MvvmCross.Platform.Core): main-thread dispatch.
using System;
using System.Threading;

namespace MvvmCross.Platform.Core
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);
    }

    /// <summary>
    /// Holds the dispatcher the platform setup installs. Without one, actions run on the calling thread.
    /// </summary>
    public static class MvxMainThreadDispatcher
    {
        public static IMvxMainThreadDispatcher Instance { get; set; }

        public static void Run(Action action)
        {
            var dispatcher = Instance;
            if (dispatcher == null)
                action();
            else
                dispatcher.RequestMainThreadAction(action);
        }
    }

    /// <summary>
    /// Dispatches to a SynchronizationContext: inline when already on its thread, posted otherwise.
    /// </summary>
    public class MvxSynchronizationContextDispatcher : IMvxMainThreadDispatcher
    {
        private readonly SynchronizationContext _context;
        private readonly Thread _thread;

        public MvxSynchronizationContextDispatcher(SynchronizationContext context, Thread thread)
        {
            _context = context;
            _thread = thread;
        }

        public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (Thread.CurrentThread == _thread)
            {
                Invoke(action, maskExceptions);
            }
            else
            {
                _context.Post(_ => Invoke(action, maskExceptions), null);
            }
            return true;
        }

        private static void Invoke(Action action, bool maskExceptions)
        {
            if (!maskExceptions)
            {
                action();
                return;
            }
            try
            {
                action();
            }
            catch (Exception exception)
            {
                Mvx.Warning("Exception masked in main-thread action: {0}", exception);
            }
        }
    }

    public abstract class MvxMainThreadDispatchingObject
    {
        protected void InvokeOnMainThread(Action action)
        {
            // With no dispatcher installed, this stub runs the action inline. MvvmCross skips it.
            MvxMainThreadDispatcher.Run(action);
        }
    }
}
