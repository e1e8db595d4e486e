/*
 * Reports connectivity from the plugin's current connection types, ranking Wi-Fi above cellular,
 * and tests whether NetworkUtils.Host answers. IsConnected reads NetworkConnectionStatus inside a
 * lock and turns any exception into false. IsHostReachable falls back to a port-80 TCP check when
 * the first check fails.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Draberen.XC.Core.Services;

namespace Draberen.XC.Core.Network
{
    public class NetworkStatusProvider : INetworkStatusProvider
    {
        /// <summary>
        /// Passed to both reachability attempts in IsHostReachable, so a host that fails the first
        /// is given a second 3000 ms window.
        /// </summary>
        private const int TimeoutInMilliseconds = 3000;

        private readonly object _lock = new object();

        public bool IsConnected
        {
            get
            {
                try
                {
                    lock (_lock)
                    {
                        return NetworkConnectionStatus != NetworkStatus.Disconnected;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public async Task<bool> IsHostReachable()
        {
            string host = NetworkUtils.Host;

            // iOs has issues with the IsReachable method sometimes
            bool reachable = await CrossConnectivity.Current.IsReachable(host, TimeoutInMilliseconds);
            if (!reachable)
            {
                // try reachability through a TCP handshake on port 80
                reachable = await CrossConnectivity.Current.IsRemoteReachable(host, 80, TimeoutInMilliseconds);
            }

            return reachable;
        }

        public NetworkStatus NetworkConnectionStatus
        {
            get
            {
                var connectionTypes = CrossConnectivity.Current.ConnectionTypes;
                // Copies to an array unless it already is one, so the two checks below do not
                // enumerate the source twice.
                var connections = connectionTypes as ConnectionType[] ?? connectionTypes.ToArray();

                // Wi-Fi wins when both are present: {Cellular, WiFi} gives WiFiNetwork.
                if (connections.Any(t => t == ConnectionType.WiFi))
                {
                    return NetworkStatus.WiFiNetwork;
                }

                if (connections.Any(t => t == ConnectionType.Cellular))
                {
                    return NetworkStatus.CarrierDataNetwork;
                }

                // Also returned for an empty list.
                return NetworkStatus.Disconnected;
            }
        }
    }
}
