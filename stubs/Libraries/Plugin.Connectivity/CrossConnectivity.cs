// Stand-in for Plugin.Connectivity (Xam.Plugin.Connectivity): the phone's connection is this machine's
// network. Any interface that is up, loopback included (the replacement server is reached over it),
// counts as Wi-Fi; reachability is a name lookup and a TCP connect.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    /// <summary>
    /// Only Cellular and WiFi exist here, while the plugin's enum also has Desktop, Wimax, Other
    /// and Bluetooth.
    /// </summary>
    public enum ConnectionType
    {
        Cellular,
        WiFi
    }

    /// <summary>
    /// Unlike the plugin's interface, this one has no IsConnected, Bandwidths or
    /// ConnectivityChanged members, so code that uses them does not build against this stub.
    /// </summary>
    public interface IConnectivity
    {
        IEnumerable<ConnectionType> ConnectionTypes { get; }
        Task<bool> IsReachable(string host, int msTimeout = 5000);
        Task<bool> IsRemoteReachable(string host, int port = 80, int msTimeout = 5000);
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        private static readonly Lazy<IConnectivity> Implementation = new Lazy<IConnectivity>(() => new MachineConnectivity());

        public static IConnectivity Current
        {
            get { return Implementation.Value; }
        }

        private class MachineConnectivity : IConnectivity
        {
            public IEnumerable<ConnectionType> ConnectionTypes
            {
                get
                {
                    if (NetworkInterface.GetAllNetworkInterfaces().Any(i => i.OperationalStatus == OperationalStatus.Up || i.NetworkInterfaceType == NetworkInterfaceType.Loopback))
                        yield return ConnectionType.WiFi;
                }
            }

            public async Task<bool> IsReachable(string host, int msTimeout = 5000)
            {
                try
                {
                    var lookup = Dns.GetHostAddressesAsync(host);
                    return await Task.WhenAny(lookup, Task.Delay(msTimeout)) == lookup && lookup.Result.Length > 0;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            public async Task<bool> IsRemoteReachable(string host, int port = 80, int msTimeout = 5000)
            {
                using (var client = new TcpClient())
                {
                    try
                    {
                        var connect = client.ConnectAsync(host, port);
                        return await Task.WhenAny(connect, Task.Delay(msTimeout)) == connect && client.Connected;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
        }
    }
}
