/*
 * Tells shared code it is on the main thread when the current looper is the main looper, and
 * selects the CreateNewInstance collection strategy.
 */
using Android.OS;
using Draberen.XC.Core.Interfaces;

namespace draberen.xc.app.droid.Helpers
{
    public class MainThreadUtils : IMainThreadUtils
    {
        public bool IsOnMainThread() {
            return Looper.MyLooper() == Looper.MainLooper;
        }

        public ObservableCollectionStrategies ObservableCollectionStrategy { get { return ObservableCollectionStrategies.CreateNewInstance; } }
    }
}
