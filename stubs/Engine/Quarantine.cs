// Stand-in for the engine's quarantine (Reason.mpEngine.Quarantine): each quarantined file is moved
// into Quarantine/<GUID>/ under the engine's data folder beside a record of where it came from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Reason.mpEngine.Utilities;

namespace Reason.mpEngine
{
    public class ASEPObject
    {
        public string FilePath;
        public string QuarantineDate;
        public string DisplayName;
        public string SHA1;
    }

    public class QuarantineDetailEventArgs : EventArgs
    {
        public string FilePath;
        public string Message;
    }

    public static class Quarantine
    {
        public delegate void QuarantineProgressEventHandler(object sender, QuarantineDetailEventArgs e);

        public static event QuarantineProgressEventHandler onQuarantineProgressEvent;

        public delegate void SHA1forDetectionLogEventHandler(string sha1);

        /// <summary>Raised with the SHA1 of each file quarantined, for the detection log.</summary>
        public static event SHA1forDetectionLogEventHandler SHA1forDetectionLog;

        private static void progress(string path, string message)
        {
            if (onQuarantineProgressEvent != null)
            {
                onQuarantineProgressEvent(null, new QuarantineDetailEventArgs { FilePath = path, Message = message });
            }
        }

        private static string folder
        {
            get { return Path.Combine(Manager.DataFolder, "Quarantine"); }
        }

        public static string quarantineFileObject(FileObject file, bool deleteOnly, ref string messages, ref bool rebootNeeded, ref bool safeModeRequired, bool killProcesses)
        {
            return quarantineFileObject(file, deleteOnly, ref messages, ref rebootNeeded, ref safeModeRequired, killProcesses, 0, "");
        }

        /// <summary>Moves the file into the quarantine and returns its GUID, or "" with the reason in messages.</summary>
        public static string quarantineFileObject(FileObject file, bool deleteOnly, ref string messages, ref bool rebootNeeded, ref bool safeModeRequired, bool killProcesses, int scanId, string note)
        {
            string guid = Guid.NewGuid().ToString().ToUpperInvariant();
            string itemFolder = Path.Combine(folder, guid);
            try
            {
                progress(file.FilePath, "Quarantining");
                string sha1 = file.SHA1 ?? FileSystemUtils.fileSHA1(file.FilePath);
                Directory.CreateDirectory(itemFolder);
                File.Move(file.FilePath, Path.Combine(itemFolder, "file"));
                File.WriteAllLines(Path.Combine(itemFolder, "record.txt"), new string[] { Path.GetFullPath(file.FilePath), DateTime.Now.ToString(), file.FileName, sha1 });
                rebootNeeded = false;
                safeModeRequired = false;
                progress(file.FilePath, "Quarantined");
                if (SHA1forDetectionLog != null)
                {
                    SHA1forDetectionLog(sha1);
                }
                return guid;
            }
            catch (Exception ex)
            {
                messages += "  " + file.FilePath + ": " + ex.Message;
                try
                {
                    Directory.Delete(itemFolder, true);
                }
                catch
                {
                }
                return "";
            }
        }

        public static List<string> getQuarantinedGUIDs()
        {
            if (!Directory.Exists(folder))
            {
                return new List<string>();
            }
            return Directory.GetDirectories(folder).Where(d => File.Exists(Path.Combine(d, "record.txt"))).Select(d => Path.GetFileName(d)).ToList();
        }

        public static ASEPObject getQuarantineASEPObject(string guid)
        {
            string[] record = File.ReadAllLines(Path.Combine(folder, guid, "record.txt"));
            return new ASEPObject { FilePath = record[0], QuarantineDate = record[1], DisplayName = record[2], SHA1 = record[3] };
        }
    }
}
