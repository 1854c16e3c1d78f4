// Stand-in for the engine's scanner (Reason.mpEngine.FileScanManager): it hashes files on this machine
// and takes each verdict from the cloud's answer for the hash.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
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

        private static FileObject hashFile(string path)
        {
            FileObject file = new FileObject(path);
            file.SHA1 = FileSystemUtils.fileSHA1(path);
            file.MD5 = FileSystemUtils.fileMD5(path);
            return file;
        }

        public static resultsBulkScan runBulkScan(bool silent, bool processes, bool deep, bool deeper, bool deepest, bool modules, bool aseps, bool downloads, bool cloudLookup, bool sendFiles, bool sendReports)
        {
            resultsBulkScan results = new resultsBulkScan();
            results.run(processes, deep, deeper, deepest, modules, aseps, downloads, cloudLookup, sendFiles, sendReports);
            return results;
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

            public resultsBulkScan()
            {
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
                    // Path and where it was found, in the order found; a file found twice is scanned once.
                    Dictionary<string, string> files = new Dictionary<string, string>();
                    Action<string, string> add = (path, source) =>
                    {
                        if (path.Length > 0 && !files.ContainsKey(path) && File.Exists(path))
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
                        folders.Add(new KeyValuePair<string, SearchOption>(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), SearchOption.TopDirectoryOnly));
                        folders.Add(new KeyValuePair<string, SearchOption>(Path.GetTempPath(), SearchOption.TopDirectoryOnly));
                    }
                    if (deeper)
                    {
                        folders.Add(new KeyValuePair<string, SearchOption>(home, SearchOption.AllDirectories));
                    }
                    if (deepest)
                    {
                        folders.Add(new KeyValuePair<string, SearchOption>("/usr/local/bin", SearchOption.AllDirectories));
                        folders.Add(new KeyValuePair<string, SearchOption>("/opt", SearchOption.AllDirectories));
                    }
                    foreach (KeyValuePair<string, SearchOption> folder in folders)
                    {
                        foreach (string file in listFiles(folder.Key, folder.Value))
                        {
                            if (folder.Key.EndsWith("Downloads"))
                            {
                                statDownloadsCount++;
                            }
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
                            scanned.Add(file);
                            statFilesCount++;
                            if (BulkScanFileEvent != null)
                            {
                                BulkScanFileEvent(file, false);
                            }
                        }
                        catch (Exception ex)
                        {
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

            private IEnumerable<string> listFiles(string folder, SearchOption option)
            {
                try
                {
                    return Directory.Exists(folder) ? Directory.GetFiles(folder, "*", option) : new string[0];
                }
                catch (Exception ex)
                {
                    error(ex);
                    return Directory.GetFiles(folder);
                }
            }
        }
    }
}
