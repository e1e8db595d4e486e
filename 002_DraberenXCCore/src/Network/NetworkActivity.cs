/*
 * Keeps one process-wide INetworkActivity, created lazily as a NetworkActivityViewModel on first
 * access, and passes an Android context to it through Initialize.
 */
using Android.Content;

namespace Draberen.XC.Core.Network
{
    public class NetworkActivity
    {
        private static INetworkActivity _instance;

        public static INetworkActivity Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NetworkActivityViewModel();
                }

                return _instance;
            }
        }

        public static void Initialize(Context context)
        {
            // Going through Instance creates the object first when Initialize is the earliest
            // call.
            Instance.Initialize(context);
        }
    }
}
