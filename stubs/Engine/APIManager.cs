// Stand-in for the engine's cloud client (Reason.mpEngine.APIManager). It talks to the cloud service
// at the address in the "CloudServer" setting of the program's App.config (the stand-in server in
// stubs/Cloud answers there).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using Reason.mpEngine.Utilities;

namespace Reason.mpEngine
{
    public static class APIManager
    {
        public enum canConnectToAPI_Errors
        {
            None = 0,
            NoServerAddress,
            ServerUnreachable,
            UnexpectedAnswer
        }

        public enum ProxyTypes
        {
            None,
            IEProxy,
            Manual,
            DefaultCredentials
        }

        public delegate void CloudConectStartEventHandler();
        public delegate void CloudConectEndEventHandler();
        public delegate void CloudConectErrorEventHandler(string message);

        public static event CloudConectStartEventHandler CloudConectStartEvent;
        public static event CloudConectEndEventHandler CloudConectEndEvent;
        public static event CloudConectErrorEventHandler CloudConectErrorEvent;

        private static bool? connected;
        private static canConnectToAPI_Errors connectError;

        internal static string API_URL
        {
            get
            {
                string url = Manager.Setting("CloudServer", "");
                return url.EndsWith("/") || url.Length == 0 ? url : url + "/";
            }
        }

        /// <summary>The cloud server's host and port, from the "CloudServer" setting.</summary>
        public static string APIHost_Primary
        {
            get { return API_URL.Length == 0 ? "" : new Uri(API_URL).Authority; }
        }

        /// <summary>There is one cloud server setting, so the fallback host is the same server.</summary>
        public static string APIHost_Secondary
        {
            get { return APIHost_Primary; }
        }

        /// <summary>Where the cloud serves the latest version's installer.</summary>
        public static string API_UpdateURL
        {
            get { return API_URL + "update"; }
        }

        /// <summary>Reads the address again from the setting, forgetting the last connection check.</summary>
        public static void resetAPI_URL()
        {
            clearCanConnectToAPI();
        }

        /// <summary>The "ProxyType" setting (None, IEProxy for the system's proxy, Manual, DefaultCredentials).</summary>
        public static ProxyTypes getCurrentProxyType()
        {
            ProxyTypes type;
            return Enum.TryParse(Settings.getSettingString("ProxyType"), true, out type) ? type : ProxyTypes.IEProxy;
        }

        /// <summary>The proxy of the "ManualProxy" setting (host:port), or null when none is set.</summary>
        public static WebProxy getManualProxy()
        {
            string proxy = Settings.getSettingString("ManualProxy");
            return proxy.Length == 0 ? null : new WebProxy("http://" + proxy + "/");
        }

        internal static IWebProxy proxy()
        {
            switch (getCurrentProxyType())
            {
                case ProxyTypes.Manual:
                    return getManualProxy();
                case ProxyTypes.IEProxy:
                    return NetUtils.getWebProxy();
                case ProxyTypes.DefaultCredentials:
                    IWebProxy system = NetUtils.getWebProxy();
                    if (system != null)
                    {
                        system.Credentials = CredentialCache.DefaultCredentials;
                    }
                    return system;
                default:
                    return null;
            }
        }

        /// <summary>Sends a GET (body null) or POST to the cloud; returns its answer, or null when it can't be had.</summary>
        internal static string Request(string path, string body)
        {
            if (CloudConectStartEvent != null)
            {
                CloudConectStartEvent();
            }
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = proxy();
                    client.Encoding = Encoding.UTF8;
                    client.Headers.Add("X-Client-UUID", Manager.UUID);
                    string answer = body == null ? client.DownloadString(API_URL + path) : client.UploadString(API_URL + path, body);
                    if (CloudConectEndEvent != null)
                    {
                        CloudConectEndEvent();
                    }
                    return answer;
                }
            }
            catch (Exception ex)
            {
                Manager.logError("APIManager", "Request", path, API_URL, ex);
                if (CloudConectErrorEvent != null)
                {
                    CloudConectErrorEvent(ex.Message);
                }
                return null;
            }
        }

        /// <summary>The cloud's token for this client, or "" when the cloud can't be asked.</summary>
        public static string getToken()
        {
            return Request("token", null) ?? "";
        }

        /// <summary>Asks the cloud again for a token.</summary>
        public static string getToken(bool retry)
        {
            return getToken();
        }

        /// <summary>The newest client version the cloud offers, or "" when it can't be asked.</summary>
        public static string getClientVersion()
        {
            return Request("version", null) ?? "";
        }

        /// <summary>Tells the cloud which detected files (by SHA1) were removed, or could not be.</summary>
        public static bool sendRemovalResultsMulti(List<string> sha1s, bool removed)
        {
            return submit(removed ? "removed" : "notremoved", sha1s);
        }

        public static void clearCanConnectToAPI()
        {
            connected = null;
        }

        /// <summary>Asks the cloud once and keeps the answer until clearCanConnectToAPI.</summary>
        public static bool canConnectToAPI(ref canConnectToAPI_Errors error, bool showErrors)
        {
            if (connected == null)
            {
                if (API_URL.Length == 0)
                {
                    connectError = canConnectToAPI_Errors.NoServerAddress;
                }
                else
                {
                    string answer = Request("ping", null);
                    connectError = answer == null ? canConnectToAPI_Errors.ServerUnreachable : (answer == "OK" ? canConnectToAPI_Errors.None : canConnectToAPI_Errors.UnexpectedAnswer);
                }

                connected = connectError == canConnectToAPI_Errors.None;
            }

            error = connectError;
            return connected.Value;
        }

        public static bool canConnectToAPI(bool showErrors)
        {
            canConnectToAPI_Errors error = canConnectToAPI_Errors.None;
            return canConnectToAPI(ref error, showErrors);
        }

        public static string getConnectToAPIErrorMessage(canConnectToAPI_Errors error)
        {
            switch (error)
            {
                case canConnectToAPI_Errors.None:
                    return "";
                case canConnectToAPI_Errors.NoServerAddress:
                    return "No cloud server address is set.";
                case canConnectToAPI_Errors.ServerUnreachable:
                    return "Unable to reach the cloud server at " + API_URL + ".";
                default:
                    return "The cloud server gave an unexpected answer.";
            }
        }

        /// <summary>Looks SHA1 hashes up in the cloud: each known hash maps to its engine verdict lines. Null when the cloud can't be asked.</summary>
        internal static Dictionary<string, List<string[]>> lookupHashes(IEnumerable<string> sha1s)
        {
            string answer = Request("lookup", string.Join("\n", sha1s));
            if (answer == null)
            {
                return null;
            }

            Dictionary<string, List<string[]>> found = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in answer.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.TrimEnd('\r').Split('\t');
                if (!found.ContainsKey(fields[0]))
                {
                    found[fields[0]] = new List<string[]>();
                }
                found[fields[0]].Add(fields);
            }
            return found;
        }

        internal static bool submit(string kind, IEnumerable<string> lines)
        {
            return Request("submit/" + kind, string.Join("\n", lines)) == "OK";
        }

        /// <summary>This machine's open TCP connections and listeners.</summary>
        public static bool sendNetworkStack(bool includeListeners)
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            List<string> lines = properties.GetActiveTcpConnections().Select(c => "tcp\t" + c.LocalEndPoint + "\t" + c.RemoteEndPoint + "\t" + c.State).ToList();
            lines.AddRange(tcpListeners().Select(l => "listen\t" + l));
            return submit("networkstack", lines);
        }

        /// <summary>
        /// The sockets in the listening state (0A), read from /proc/net/tcp and tcp6: Mono's GetActiveTcpListeners lists
        /// the local end of every connection and reads IPv6 addresses wrongly. An address there is hex, each 32-bit word
        /// in this machine's (little-endian) order; the port is hex.
        /// </summary>
        private static IEnumerable<IPEndPoint> tcpListeners()
        {
            foreach (string table in new string[] { "/proc/net/tcp", "/proc/net/tcp6" }.Where(File.Exists))
            {
                foreach (string[] fields in File.ReadAllLines(table).Skip(1).Select(l => l.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).Where(f => f[3] == "0A"))
                {
                    string[] local = fields[1].Split(':');
                    byte[] address = Enumerable.Range(0, local[0].Length / 2).Select(i => Convert.ToByte(local[0].Substring((i / 4 * 4 + 3 - i % 4) * 2, 2), 16)).ToArray();
                    yield return new IPEndPoint(new IPAddress(address), Convert.ToInt32(local[1], 16));
                }
            }
        }

        public static bool sendASEPs(bool includeFiles)
        {
            return submit("aseps", FileScanManager.getASEPs().Select(a => a.Key + "\t" + a.Value));
        }

        /// <summary>The URLs of the internet shortcuts (*.url, *.desktop links) on the user's desktop and in the favorites.</summary>
        public static bool sendURLs()
        {
            List<string> lines = new List<string>();
            foreach (Environment.SpecialFolder special in new Environment.SpecialFolder[] { Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolder.Favorites })
            {
                string folder = Environment.GetFolderPath(special);
                if (folder.Length == 0 || !Directory.Exists(folder))
                {
                    continue;
                }
                foreach (string file in Directory.GetFiles(folder))
                {
                    if (file.EndsWith(".url", StringComparison.OrdinalIgnoreCase) || file.EndsWith(".desktop", StringComparison.OrdinalIgnoreCase))
                    {
                        lines.AddRange(File.ReadAllLines(file).Where(l => l.StartsWith("URL=", StringComparison.OrdinalIgnoreCase)).Select(l => file + "\t" + l.Substring(4)));
                    }
                }
            }
            return submit("urls", lines);
        }
    }
}
