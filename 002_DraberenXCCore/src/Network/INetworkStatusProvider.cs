/*
 * Contract reporting whether the device is connected, whether a host is reachable (checked
 * asynchronously), and whether the connection is none, carrier data or Wi-Fi.
 */
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Android.Runtime;

namespace Draberen.XC.Core.Network
{
    public interface INetworkStatusProvider
    {
        bool IsConnected { get; }

        Task<bool> IsHostReachable();

        NetworkStatus NetworkConnectionStatus { get; }
    }

    public enum NetworkStatus
    {
        Disconnected,
        CarrierDataNetwork,
        WiFiNetwork
    }
}
