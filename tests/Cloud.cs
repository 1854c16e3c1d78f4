using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Stubs.Cloud;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ixraRa.Tests
{
    /// <summary>
    /// Points the programs' settings at a fresh engine data folder and, when asked, at a cloud stand-in
    /// started on a free port of this machine.
    /// </summary>
    public sealed class Cloud : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ixraRaTests", Guid.NewGuid().ToString("N"));
        public readonly string DataFolder;
        private readonly string address;
        private CloudServer server;

        public Cloud(bool up = true)
        {
            DataFolder = Path.Combine(Folder, "cloud");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            address = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();

            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("CloudServer");
            config.AppSettings.Settings.Remove("DataFolder");
            config.AppSettings.Settings.Add("CloudServer", address);
            config.AppSettings.Settings.Add("DataFolder", Path.Combine(Folder, "engine"));
            config.Save(ConfigurationSaveMode.Modified);
            Reason.mpEngine.APIManager.clearCanConnectToAPI();

            if (up)
            {
                Start();
            }
        }

        /// <summary>Whether the engine's error log (errors.log in its data folder) holds this text.</summary>
        internal bool Logged(string text)
        {
            string log = Path.Combine(Folder, "engine", "errors.log");
            return File.Exists(log) && File.ReadAllText(log).Contains(text);
        }

        internal void Start()
        {
            server = new CloudServer(address, DataFolder);
            server.Start();
        }

        internal void Stop()
        {
            server.Stop();
            server = null;
        }

        public void Dispose()
        {
            if (server != null)
            {
                Stop();
            }
            Environment.CurrentDirectory = Path.GetTempPath();
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
                // A scan or submission may still be writing there; the folder is in the temp folder.
            }
        }
    }
}
