/*
 * Contract with Start and Stop, plus Initialize, which takes an Android Context.
 */
using Android.App;
using Android.Content;

namespace Draberen.XC.Core.Network
{
    public interface INetworkActivity
    {
        void Start();

        void Stop();

        void Initialize(Context context);
    }
}
