// Stand-in for the engine's network helpers (Reason.mpEngine.Utilities.NetUtils) on this machine.
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Reason.mpEngine.Utilities
{
    public static class NetUtils
    {
        /// <summary>Whether any network interface other than loopback is up.</summary>
        public static bool isOnline()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>Whether a TCP connection to the host (host or host:port, port 80 by default) opens within 3 seconds.</summary>
        public static bool canConnecteToServer(string host)
        {
            try
            {
                Uri address = new Uri("http://" + host);
                using (TcpClient client = new TcpClient())
                {
                    return client.ConnectAsync(address.Host, address.Port).Wait(3000) && client.Connected;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>The system's proxy: the http_proxy environment variable here, or null.</summary>
        public static WebProxy getWebProxy()
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
            return string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy, true);
        }

        public static bool requiresWebProxy()
        {
            return getWebProxy() != null;
        }

        /// <summary>The proxy auto-configuration file in use; there is none here.</summary>
        public static string getProxyFilePath()
        {
            return "";
        }

        public static string getProxyFilePath(WebProxy proxy)
        {
            return "";
        }
    }
}
