// Stand-in for the engine's settings (Reason.mpEngine.Settings): name=value lines in settings.txt in
// the engine's data folder, shared by both programs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Reason.mpEngine
{
    public static class Settings
    {
        private static readonly object fileLock = new object();

        private static string file
        {
            get { return Path.Combine(Manager.DataFolder, "settings.txt"); }
        }

        private static Dictionary<string, string> read()
        {
            return File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Contains("=")).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1)) : new Dictionary<string, string>();
        }

        /// <summary>The setting's text, or "" when it was never set.</summary>
        public static string getSettingString(string name)
        {
            lock (fileLock)
            {
                string value;
                return read().TryGetValue(name, out value) ? value : "";
            }
        }

        public static bool getSettingBool(string name)
        {
            string value = getSettingString(name);
            return value == "1" || value.Equals("True", StringComparison.OrdinalIgnoreCase);
        }

        public static DateTime getSettingDateTime(string name)
        {
            DateTime value;
            return DateTime.TryParse(getSettingString(name), out value) ? value : DateTime.MinValue;
        }

        public static void setSetting(string name, object value)
        {
            lock (fileLock)
            {
                Dictionary<string, string> settings = read();
                settings[name] = Convert.ToString(value);
                File.WriteAllLines(file, settings.Select(s => s.Key + "=" + s.Value));
            }
        }
    }

    public static class LogManager
    {
        public static void logError(string source, string method, string caption, string details, Exception ex)
        {
            Manager.logError(source, method, caption, details, ex);
        }
    }

    /// <summary>The engine keeps no local signatures: every verdict is asked from the cloud at scan time.</summary>
    public static class SignatureManager
    {
        public static bool shouldCheckSignatures()
        {
            return false;
        }

        public static bool updateSignatures(bool force, bool silent)
        {
            return false;
        }

        public static long getSignaturesVersion()
        {
            return 0;
        }
    }

    public sealed class Format
    {
        public static readonly Format Instance = new Format();

        public string ToDateString(DateTime value, bool longFormat)
        {
            return longFormat ? value.ToLongDateString() : value.ToShortDateString();
        }

        public string ToTimeString(DateTime value)
        {
            return value.ToShortTimeString();
        }
    }

    public enum ServiceMessagesEnums
    {
        ShowUi,
        SendOpenToUi,
        InitiateUpdateUi
    }

    public static class Scanner
    {
        public enum sScanMode
        {
            QuickScan,
            FolderScan,
            MemoryScan,
            FileScan
        }
    }
}
