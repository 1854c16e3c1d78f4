// Stand-in for the maker's engine library (namespace Reason.mpEngine), which the repository does not
// have. It does the engine's work on this machine with only the members the two programs call.
using System;
using System.Configuration;
using System.IO;

namespace Reason.mpEngine
{
    public static class Manager
    {
        public enum Products
        {
            Unknown
        }

        private static string uuid;

        /// <summary>This machine's id: the system's machine-id, else a new one kept in the data folder.</summary>
        public static string UUID
        {
            get
            {
                if (uuid != null)
                {
                    return uuid;
                }

                foreach (string file in new string[] { "/etc/machine-id", "/var/lib/dbus/machine-id", Path.Combine(DataFolder, "uuid.txt") })
                {
                    if (File.Exists(file) && File.ReadAllText(file).Trim().Length > 0)
                    {
                        return uuid = File.ReadAllText(file).Trim();
                    }
                }

                uuid = Guid.NewGuid().ToString();
                File.WriteAllText(Path.Combine(DataFolder, "uuid.txt"), uuid);
                return uuid;
            }
        }

        public static string CurrentDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>The engine's data folder: the "DataFolder" setting, else "Data" beside the executable.</summary>
        internal static string DataFolder
        {
            get
            {
                string folder = Setting("DataFolder", Path.Combine(CurrentDirectory, "Data"));
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        private static readonly object configLock = new object();
        private static Configuration config;
        private static DateTime configTime;

        /// <summary>A setting of the program's App.config, read again whenever the file changes so a changed setting takes effect.</summary>
        internal static string Setting(string key, string defaultValue)
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            DateTime time = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
            lock (configLock)
            {
                if (config == null || time != configTime)
                {
                    config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = file }, ConfigurationUserLevel.None);
                    configTime = time;
                }
                KeyValueConfigurationElement value = config.AppSettings.Settings[key];
                return value == null || value.Value.Length == 0 ? defaultValue : value.Value;
            }
        }

        public static bool initialize(string clientId, Products product)
        {
            return Directory.Exists(DataFolder);
        }

        /// <summary>Windows privileges have no counterpart here; the process keeps the rights it has.</summary>
        public static bool enablePrivileges()
        {
            return true;
        }

        public static void logError(string source, string method, string caption, string details, Exception ex)
        {
            try
            {
                File.AppendAllText(Path.Combine(DataFolder, "errors.log"), string.Concat(DateTime.Now.ToString("s"), "\t", source, "\t", method, "\t", caption, "\t", details, "\t", ex == null ? "" : ex.ToString(), Environment.NewLine));
            }
            catch
            {
            }
        }
    }
}
