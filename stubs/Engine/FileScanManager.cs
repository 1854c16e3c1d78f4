// Stand-in for the engine's scanner (Reason.mpEngine.FileScanManager): it hashes files on this machine
// and takes each verdict from the cloud's answer for the hash.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using Reason.mpEngine.Utilities;

namespace Reason.mpEngine
{
    public static class FileScanManager
    {
        public enum stageBulkScan
        {
            Scanning,
            ScanningRegistry,
            Heuristics,
            CloudLookup,
            Processing
        }

        public delegate void BulkScanProgressEventHandler(int percent, object item);
        public delegate void BulkScanDetectionEventHandler(object fileObject);
        public delegate void BulkScanErrorEventHandler(object error);
        public delegate void BulkScanCompletedEventHandler();
        public delegate void BulkScanStageEventHandler(stageBulkScan stage);
        public delegate void BulkScanFileEventHandler(FileObject file, bool reset);

        public static event BulkScanProgressEventHandler BulkScanProgressEvent;
        public static event BulkScanDetectionEventHandler BulkScanDetection;
        public static event BulkScanErrorEventHandler BulkScanErrorEvent;
        public static event BulkScanCompletedEventHandler BulkScanCompletedEvent;
        public static event BulkScanStageEventHandler BulkScanStageEvent;
        public static event BulkScanFileEventHandler BulkScanFileEvent;

        public static bool cancelBulkScan;
        public static bool IsRunningBulkScan;

        /// <summary>Hashes the file and takes its verdict from the cache (when allowed and kept) or the cloud; null when the scan fails.</summary>
        public static FileObject scanFile(string path, bool useCache)
        {
            try
            {
                FileObject file = hashFile(path);
                ScanObject scanObject = new ScanObject(file.SHA1);
                if (!useCache || !scanObject.IsCached)
                {
                    Dictionary<string, List<string[]>> found = APIManager.lookupHashes(new string[] { file.SHA1 });
                    if (found == null)
                    {
                        return null;
                    }
                    List<string[]> verdicts = found.ContainsKey(file.SHA1) ? found[file.SHA1] : new List<string[]>();
                    scanObject.setVerdicts(verdicts);
                    scanObject.keepInCache(verdicts);
                }
                file.ScanObject = scanObject;
                return file;
            }
            catch (Exception ex)
            {
                Manager.logError("FileScanManager", "scanFile", path, "", ex);
                return null;
            }
        }

        /// <summary>The MD5 and SHA1 of each file hashed, by path, size and time written, so an unchanged file is hashed once.</summary>
        private static readonly Dictionary<string, string[]> hashes = new Dictionary<string, string[]>();

        private static FileObject hashFile(string path)
        {
            FileInfo info = new FileInfo(path);
            string key = info.FullName + "|" + info.Length + "|" + info.LastWriteTimeUtc.Ticks;
            string[] known;
            lock (hashes)
            {
                hashes.TryGetValue(key, out known);
            }
            if (known == null)
            {
                known = StringUtils.hashFileMD5AndSHA1(path);
                lock (hashes)
                {
                    hashes[key] = known;
                }
            }
            return new FileObject(path) { MD5 = known[0], SHA1 = known[1] };
        }

        public static resultsBulkScan runBulkScan(bool silent, bool processes, bool deep, bool deeper, bool deepest, bool modules, bool aseps, bool downloads, bool cloudLookup, bool sendFiles, bool sendReports)
        {
            resultsBulkScan results = new resultsBulkScan();
            results.run(processes, deep, deeper, deepest, modules, aseps, downloads, cloudLookup, sendFiles, sendReports);
            return results;
        }

        public static resultsBulkScan runBulkScan(bool silent, bool processes, bool deep, bool deeper, bool deepest, bool modules, bool aseps, bool downloads, bool cloudLookup)
        {
            return new resultsBulkScan(silent, processes, deep, deeper, deepest, modules, aseps, downloads, cloudLookup);
        }

        /// <summary>Files waiting for a second look; every verdict here comes at scan time, so none wait.</summary>
        public static IEnumerable<FileObject> getRescanQueue()
        {
            return new List<FileObject>();
        }

        public static List<FileObject> readyRescanQueue()
        {
            return new List<FileObject>();
        }

        /// <summary>Whether the proxy configuration file is one the cloud flags.</summary>
        public static bool isProxyFileDetected(string path, bool useCache)
        {
            FileObject file = path.Length > 0 && File.Exists(path) ? scanFile(path, useCache) : null;
            return file != null && file.ScanObject.ScanDetermination > ScanObject.ScanDeterminations.Clean;
        }

        /// <summary>Autostart entries: the Run keys of the (Mono) registry and the desktop autostart folders, each as location and command.</summary>
        internal static List<KeyValuePair<string, string>> getASEPs()
        {
            List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();
            foreach (RegistryKey hive in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                foreach (string name in new string[] { "Run", "RunOnce" })
                {
                    try
                    {
                        using (RegistryKey key = hive.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\" + name))
                        {
                            if (key != null)
                            {
                                entries.AddRange(key.GetValueNames().Select(v => new KeyValuePair<string, string>(key.Name + "\\" + v, Convert.ToString(key.GetValue(v)))));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Manager.logError("FileScanManager", "getASEPs", name, "", ex);
                    }
                }
            }

            string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config");
            foreach (string folder in new string[] { Path.Combine(configHome, "autostart"), "/etc/xdg/autostart" })
            {
                if (Directory.Exists(folder))
                {
                    foreach (string file in Directory.GetFiles(folder, "*.desktop"))
                    {
                        entries.AddRange(File.ReadAllLines(file).Where(l => l.StartsWith("Exec=")).Select(l => new KeyValuePair<string, string>(file, l.Substring(5))));
                    }
                }
            }
            return entries;
        }

        /// <summary>The program a command line starts: its quoted or first word.</summary>
        private static string commandFile(string command)
        {
            command = command.Trim();
            if (command.StartsWith("\""))
            {
                return command.Substring(1).Split('"')[0];
            }
            return command.Split(' ')[0];
        }

        public class resultsBulkScan
        {
            public List<FileObject> detectedFileObjects = new List<FileObject>();
            public int statFilesCount;
            public int statProcessesCount;
            public int statModulesCount;
            public int statASEPsCount;
            public int statDownloadsCount;
            public int statSendReportsCount;
            public int statSendFilesCount;
            public DateTime statTimeStart = DateTime.Now;
            public int errorCritical;
            public string scanResultPath = "";
            public Exception scanResultError;

            public resultsBulkScan()
            {
            }

            /// <summary>Runs a bulk scan with these flags (the last two of the long form: no files sent, a report sent).</summary>
            public resultsBulkScan(bool silent, bool processes, bool deep, bool deeper, bool deepest, bool modules, bool aseps, bool downloads, bool cloudLookup)
            {
                run(processes, deep, deeper, deepest, modules, aseps, downloads, cloudLookup, false, true);
            }

            public Dictionary<ScanObject.ScanDeterminations, List<FileObject>> detectedFileObjects_byScanDetermination
            {
                get { return detectedFileObjects.GroupBy(f => f.ScanObject.ScanDetermination).ToDictionary(g => g.Key, g => g.ToList()); }
            }

            public int statDetectionsCountbyScanDetermination(ScanObject.ScanDeterminations determination)
            {
                return detectedFileObjects.Count(f => f.ScanObject.ScanDetermination == determination);
            }

            private static readonly string[] stats = { "statFilesCount", "statProcessesCount", "statModulesCount", "statASEPsCount", "statDownloadsCount", "statSendReportsCount", "statSendFilesCount", "errorCritical" };

            /// <summary>The results as XML, as the last scan is kept.</summary>
            public XmlDocument toXML()
            {
                XmlDocument document = new XmlDocument();
                XmlElement root = document.CreateElement("resultsBulkScan");
                document.AppendChild(root);
                root.SetAttribute("statTimeStart", statTimeStart.ToString("o"));
                foreach (string stat in stats)
                {
                    root.SetAttribute(stat, GetType().GetField(stat).GetValue(this).ToString());
                }
                foreach (FileObject file in detectedFileObjects)
                {
                    XmlElement item = document.CreateElement("file");
                    item.SetAttribute("path", file.FilePath);
                    item.SetAttribute("md5", file.MD5);
                    item.SetAttribute("sha1", file.SHA1);
                    item.SetAttribute("source", file.ScanSource);
                    foreach (ScanDetection detection in file.ScanObject.ScanDetections)
                    {
                        XmlElement verdict = document.CreateElement("detection");
                        verdict.SetAttribute("engine", detection.Engine);
                        verdict.SetAttribute("engineName", detection.EngineName);
                        verdict.SetAttribute("name", detection.DetectionName);
                        verdict.SetAttribute("determination", detection.Determination.ToString());
                        item.AppendChild(verdict);
                    }
                    root.AppendChild(item);
                }
                return document;
            }

            public static resultsBulkScan fromXML(XmlDocument document)
            {
                resultsBulkScan results = new resultsBulkScan();
                XmlElement root = document.DocumentElement;
                results.statTimeStart = DateTime.Parse(root.GetAttribute("statTimeStart"), null, System.Globalization.DateTimeStyles.RoundtripKind);
                foreach (string stat in stats)
                {
                    typeof(resultsBulkScan).GetField(stat).SetValue(results, int.Parse(root.GetAttribute(stat)));
                }
                foreach (XmlElement item in root.SelectNodes("file"))
                {
                    FileObject file = new FileObject(item.GetAttribute("path")) { MD5 = item.GetAttribute("md5"), SHA1 = item.GetAttribute("sha1"), ScanSource = item.GetAttribute("source") };
                    file.ScanObject = new ScanObject(file.SHA1);
                    file.ScanObject.setVerdicts(item.SelectNodes("detection").Cast<XmlElement>().Select(d => new string[] { file.SHA1, d.GetAttribute("engine"), d.GetAttribute("engineName"), d.GetAttribute("name"), d.GetAttribute("determination") }));
                    results.detectedFileObjects.Add(file);
                }
                return results;
            }

            public static string toString(resultsBulkScan results)
            {
                return results.ToString();
            }

            /// <summary>The results as the text of a scan log.</summary>
            public override string ToString()
            {
                StringBuilder text = new StringBuilder();
                text.AppendLine("Scan started: " + statTimeStart);
                foreach (string stat in stats)
                {
                    text.AppendLine(stat + ": " + GetType().GetField(stat).GetValue(this));
                }
                text.AppendLine("Detections: " + detectedFileObjects.Count);
                foreach (FileObject file in detectedFileObjects)
                {
                    text.AppendLine();
                    text.AppendLine(file.FilePath + "  [" + file.ScanObject.ScanDetermination + "]  SHA1 " + file.SHA1);
                    foreach (ScanDetection detection in file.ScanObject.ScanDetections)
                    {
                        text.AppendLine("  [" + detection.EngineName + "] " + detection.DetectionName + " (" + detection.Determination + ")");
                    }
                }
                return text.ToString();
            }

            private void stage(stageBulkScan stage)
            {
                if (BulkScanStageEvent != null)
                {
                    BulkScanStageEvent(stage);
                }
            }

            private void error(object error)
            {
                if (BulkScanErrorEvent != null)
                {
                    BulkScanErrorEvent(error);
                }
            }

            /// <summary>Gathers the files the flags ask for, hashes each, asks the cloud about the hashes and keeps the detected files.</summary>
            internal void run(bool processes, bool deep, bool deeper, bool deepest, bool modules, bool aseps, bool downloads, bool cloudLookup, bool sendFiles, bool sendReports)
            {
                IsRunningBulkScan = true;
                cancelBulkScan = false;
                statTimeStart = DateTime.Now;
                try
                {
                    // Path and where it was found, in the order found; a file found twice is scanned once. Empty
                    // files are left out, and with them pipes and sockets, which would block the read.
                    Dictionary<string, string> files = new Dictionary<string, string>();
                    Action<string, string> add = (path, source) =>
                    {
                        if (path.Length > 0 && !files.ContainsKey(path) && File.Exists(path) && new FileInfo(path).Length > 0)
                        {
                            files[path] = source;
                        }
                    };

                    stage(stageBulkScan.Scanning);
                    if (processes)
                    {
                        foreach (Process process in Process.GetProcesses())
                        {
                            string path = ProcessesUtils.getFilePathFromPID(process.Id);
                            if (path.Length > 0)
                            {
                                statProcessesCount++;
                                add(path, "Process");
                            }
                            if (modules)
                            {
                                foreach (string module in ProcessesUtils.getProcessModules(process.Id))
                                {
                                    statModulesCount++;
                                    add(module, "Module");
                                }
                            }
                            process.Dispose();
                        }
                    }

                    stage(stageBulkScan.ScanningRegistry);
                    if (aseps)
                    {
                        foreach (KeyValuePair<string, string> asep in getASEPs())
                        {
                            statASEPsCount++;
                            add(commandFile(asep.Value), "ASEP");
                        }
                    }

                    string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    List<KeyValuePair<string, SearchOption>> folders = new List<KeyValuePair<string, SearchOption>>();
                    if (downloads)
                    {
                        folders.Add(new KeyValuePair<string, SearchOption>(Path.Combine(home, "Downloads"), SearchOption.AllDirectories));
                    }
                    if (deep)
                    {
                        folders.Add(new KeyValuePair<string, SearchOption>(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), SearchOption.AllDirectories));
                        folders.Add(new KeyValuePair<string, SearchOption>(Path.Combine(home, "Documents"), SearchOption.AllDirectories));
                    }
                    if (deeper)
                    {
                        folders.Add(new KeyValuePair<string, SearchOption>(Path.GetTempPath(), SearchOption.TopDirectoryOnly));
                        folders.Add(new KeyValuePair<string, SearchOption>("/usr/local/bin", SearchOption.AllDirectories));
                    }
                    if (deepest)
                    {
                        folders.Add(new KeyValuePair<string, SearchOption>(home, SearchOption.AllDirectories));
                        folders.Add(new KeyValuePair<string, SearchOption>("/opt", SearchOption.AllDirectories));
                    }
                    foreach (KeyValuePair<string, SearchOption> folder in folders)
                    {
                        foreach (string file in listFiles(folder.Key, folder.Value))
                        {
                            add(file, folder.Key.EndsWith("Downloads") ? "Download" : "Folder");
                        }
                    }

                    stage(stageBulkScan.Heuristics);
                    List<string> exclusions = Exclusions.getExclusions();
                    List<FileObject> scanned = new List<FileObject>();
                    int index = 0;
                    foreach (string path in files.Keys)
                    {
                        if (cancelBulkScan)
                        {
                            return;
                        }
                        index++;
                        if (exclusions.Any(e => path.Equals(e, StringComparison.OrdinalIgnoreCase) || path.StartsWith(e.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase)))
                        {
                            continue;
                        }
                        try
                        {
                            FileObject file = hashFile(path);
                            file.ScanSource = files[path];
                            scanned.Add(file);
                            statFilesCount++;
                            if (files[path] == "Download")
                            {
                                statDownloadsCount++;
                            }
                            if (BulkScanFileEvent != null)
                            {
                                BulkScanFileEvent(file, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            errorCritical++;
                            error(ex);
                        }
                        if (BulkScanProgressEvent != null)
                        {
                            BulkScanProgressEvent(index * 90 / files.Count, path);
                        }
                    }

                    if (cloudLookup && scanned.Count > 0)
                    {
                        stage(stageBulkScan.CloudLookup);
                        Dictionary<string, List<string[]>> found = APIManager.lookupHashes(scanned.Select(f => f.SHA1).Distinct());
                        if (found == null)
                        {
                            error("The cloud could not be asked about the scanned files.");
                            found = new Dictionary<string, List<string[]>>();
                        }

                        stage(stageBulkScan.Processing);
                        foreach (FileObject file in scanned)
                        {
                            ScanObject scanObject = new ScanObject(file.SHA1);
                            List<string[]> verdicts = found.ContainsKey(file.SHA1) ? found[file.SHA1] : new List<string[]>();
                            scanObject.setVerdicts(verdicts);
                            scanObject.keepInCache(verdicts);
                            file.ScanObject = scanObject;
                            if (scanObject.ScanDetermination > ScanObject.ScanDeterminations.Clean)
                            {
                                detectedFileObjects.Add(file);
                                if (BulkScanDetection != null)
                                {
                                    BulkScanDetection(file);
                                }
                            }
                            else if (sendFiles && !found.ContainsKey(file.SHA1) && APIManager.Request("submit/file", file.SHA1 + "\t" + file.FilePath + "\n" + Convert.ToBase64String(File.ReadAllBytes(file.FilePath))) == "OK")
                            {
                                statSendFilesCount++;
                            }
                        }
                    }

                    if (sendReports && APIManager.submit("report", scanned.Select(f => f.SHA1 + "\t" + (f.ScanObject == null ? "" : f.ScanObject.ScanDetermination.ToString()) + "\t" + files[f.FilePath] + "\t" + f.FilePath)))
                    {
                        statSendReportsCount++;
                    }

                    if (BulkScanProgressEvent != null)
                    {
                        BulkScanProgressEvent(100, "");
                    }

                    // The last scan is kept for the window's "last scan" link.
                    scanResultPath = Path.Combine(Manager.DataFolder, "LastScan.xml");
                    toXML().Save(scanResultPath);
                    Settings.setSetting("LastBulkScanDate", DateTime.Now.ToString("o"));
                    Settings.setSetting("LastScanPath", scanResultPath);
                }
                finally
                {
                    IsRunningBulkScan = false;
                    if (BulkScanCompletedEvent != null)
                    {
                        BulkScanCompletedEvent();
                    }
                }
            }

            /// <summary>The folder's files; when a subfolder can't be read, the folder's own files only.</summary>
            private IEnumerable<string> listFiles(string folder, SearchOption option)
            {
                try
                {
                    return Directory.Exists(folder) ? Directory.GetFiles(folder, "*", option) : new string[0];
                }
                catch (Exception ex)
                {
                    error(ex);
                    return option == SearchOption.AllDirectories ? listFiles(folder, SearchOption.TopDirectoryOnly) : new string[0];
                }
            }
        }
    }
}
