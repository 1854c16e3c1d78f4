/*
 * Runs an interactive console front end to a scanning engine. A menu loop reads one command per
 * pass, handles cloud submissions, process and file tools and single-file scans on the spot, and
 * returns to the menu after each. Only the four scan letters leave the loop, setting depth flags
 * that feed a single bulk scan afterwards. That scan reports through static engine events wired to
 * handlers here, which print progress and detections as they arrive. Its results are then printed
 * and counted, and if anything was detected they are written to a text report beside the
 * executable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRaCmd
{
    /// <summary>
    /// Holds only static members; all working state lives in locals of Main and in the engine's
    /// static managers.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Declares every working variable up front so each pass of the menu loop reuses them; each
        /// command branch resets the ones it depends on before use.
        /// </summary>
        static void Main(string[] args)
        {
            string command = null;
            bool runScan = false, deepScan = false, deeperScan = false, deepestScan = false;
            string pidText = null;
            int pid = 0, killPid = 0;
            string unlockPath = null, deletePath = null, deleteError = null;
            bool deleteQuarantined = false;
            string quarantinePath = null, quarantineMessages = null;
            bool quarantineRebootNeeded = false, quarantineSafeModeRequired = false;
            string quarantineResult = null, messageLine = null, scanPath = null, scanSha1 = null;
            bool useCache = false;

            ScanObject cachedObject = null;
            FileObject scannedFile = null;
            APIManager.canConnectToAPI_Errors connectError = APIManager.canConnectToAPI_Errors.None;

            bool connected = false;
            FileScanManager.resultsBulkScan results = null;
            string[] lines = null;
            int lineIndex = 0, detectedCount = 0;

            // Hooked before anything else so an exception escaping Main is passed to the engine's
            // error log; the handler itself swallows any failure in that logging.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomain_UnhandledException);

            Console.Title = "herdProtect Scan Command Line";
            // A 180-column, 2000-row buffer lets long file paths and long scan output fit on a
            // line and stay available to scroll back through.
            Console.SetBufferSize(180, 2000);

            // Every branch except F, D, M and H ends with continue, so only those four letters
            // reach the break below and start a bulk scan.
            while (true)
            {
                Console.WriteLine("-----------------");
                Console.WriteLine("");
                Console.WriteLine(" Scans:      F, D, M, H");
                Console.WriteLine(" Cloud:      N = Network, L2 = ASEPs, W = URLs");
                Console.WriteLine(" Tools:      L = Browsers, P = Modules, K <pid> = Kill, S <file> = Unlock");
                Console.WriteLine(" Files:      U <file> = Delete, Q <file> = Quarantine, O <file> = Scan");
                Console.WriteLine("");
                Console.WriteLine("Command:");

                // Single-letter commands are matched through ToUpper, and commands that take an
                // argument are matched with a case-insensitive StartsWith on the letter plus one
                // space.
                command = Console.ReadLine();

                // Initialization runs on every pass, after the command is read and before it is
                // acted on. Its first argument is an MD5 hash of the engine's UUID.
                Reason.mpEngine.Manager.initialize(Reason.mpEngine.Utilities.StringUtils.createMD5Hash(Reason.mpEngine.Manager.UUID), Reason.mpEngine.Manager.Products.Unknown);
                Reason.mpEngine.Manager.enablePrivileges();

                // These defaults give a plain scan. The branches below only switch depth flags on,
                // and each deeper letter adds one more: F none, D deepScan, M also deeperScan, H
                // all three.
                runScan = true;
                deepScan = false;
                deeperScan = false;
                deepestScan = false;

                if (command.ToUpper() == "F")
                {
                    runScan = true;
                }
                else if (command.ToUpper() == "D")
                {
                    runScan = true;
                    deepScan = true;
                }
                else if (command.ToUpper() == "M")
                {
                    runScan = true;
                    deepScan = true;
                    deeperScan = true;
                }
                else if (command.ToUpper() == "H")
                {
                    runScan = true;
                    deepScan = true;
                    deeperScan = true;
                    deepestScan = true;
                }
                else if (command.ToUpper() == "N")
                {
                    Console.WriteLine(" Submitting network stack...");

                    // Only the returned boolean decides which message is printed; no detail about
                    // a failed submission is shown.
                    if (Reason.mpEngine.APIManager.sendNetworkStack(false))
                    {
                        Console.WriteLine("Done!");
                    }
                    else
                    {
                        Console.WriteLine(" Unable to submit to cloud.");
                    }

                    Console.WriteLine("");

                    continue;
                }
                else if (command.ToUpper() == "L2")
                {
                    Console.WriteLine(" Submitting ASEPs...");

                    // Same pattern as the network submission, but true is passed to the engine
                    // call.
                    if (Reason.mpEngine.APIManager.sendASEPs(true))
                    {
                        Console.WriteLine("Done!");
                    }
                    else
                    {
                        Console.WriteLine(" Unable to submit to cloud.");
                    }

                    Console.WriteLine("");

                    continue;
                }
                else if (command.ToUpper() == "W")
                {
                    Console.WriteLine(" Submitting URLs...");

                    if (Reason.mpEngine.APIManager.sendURLs())
                    {
                        Console.WriteLine("Done!");
                    }
                    else
                    {
                        Console.WriteLine(" Unable to submit to cloud.");
                    }

                    Console.WriteLine("");

                    continue;
                }
                else if (command.ToUpper() == "P")
                {
                    // Unlike K, this command asks for the process id on a second input line.
                    Console.WriteLine(" PID:");

                    pidText = Console.ReadLine();

                    pid = 0;
                    // TryParse leaves pid at 0 on failure, so empty or non-numeric input, as well
                    // as zero or a negative number, ends in "Nothing to do!". For example "abc"
                    // gives 0.
                    int.TryParse(pidText, out pid);

                    if (pid <= 0)
                    {
                        Console.WriteLine(" Nothing to do!");
                    }
                    else
                    {
                        listProcessModules(pid);
                    }

                    Console.WriteLine("");

                    continue;
                }
                else if (command.ToUpper() == "L")
                {
                    // Each of the three browser checks prints True or False through bool.ToString.
                    Console.WriteLine(" Browsers:");
                    Console.WriteLine("  Chrome:             " + Reason.mpEngine.Utilities.WebBrowserUtils.isInstalledGoogleChrome().ToString());
                    Console.WriteLine("  Firefox:            " + Reason.mpEngine.Utilities.WebBrowserUtils.isInstalledMozillaFirefox().ToString());
                    Console.WriteLine("  Internet Explorer:  " + Reason.mpEngine.Utilities.WebBrowserUtils.isInstalledInternetExplorer().ToString());
                    Console.WriteLine("");

                    continue;
                }
                else if (command.StartsWith("K ", StringComparison.OrdinalIgnoreCase))
                {
                    killPid = 0;
                    // The id comes from the same line. For example "k 1234" is upper-cased to "K
                    // 1234", and removing "K " leaves "1234", which parses to 1234.
                    int.TryParse(command.ToUpper().Replace("K ", ""), out killPid);

                    if (killPid <= 0)
                    {
                        Console.WriteLine(" Nothing to do!");
                    }
                    else
                    {
                        Console.WriteLine(" PID:  " + killPid.ToString());

                        if (ProcessesUtils.killProcess(killPid, false, true))
                        {
                            Console.WriteLine("Done!");
                        }
                        else
                        {
                            Console.WriteLine(" Warning:    Tried to kill process but failed.");
                        }
                    }

                    Console.WriteLine("");

                    continue;
                }
                else if (command.StartsWith("S ", StringComparison.OrdinalIgnoreCase))
                {
                    // Substring(2) drops the letter and the space, and the path keeps the
                    // upper-casing applied to the whole command. For example "s c:\a.dll" becomes
                    // "C:\A.DLL". The length check catches "S " with nothing after it.
                    unlockPath = command.ToUpper().Substring(2);

                    if ((unlockPath.Length <= 0) || !FileSystemUtils.fileExistsEx(unlockPath))
                    {
                        Console.WriteLine(" File doesn't exists on disk!");
                    }
                    else
                    {
                        Console.WriteLine(" File:  " + unlockPath);

                        if (Reason.mpEngine.Utilities.FileSystemUtils.unlockFile(unlockPath))
                        {
                            Console.WriteLine("Done!");
                        }
                        else
                        {
                            Console.WriteLine(" Unable to unlock file.");
                        }
                    }

                    Console.WriteLine("");

                    continue;
                }
                else if (command.StartsWith("U ", StringComparison.OrdinalIgnoreCase))
                {
                    // Same path extraction as the unlock command: the letter and space are dropped
                    // and the rest is upper-cased.
                    deletePath = command.ToUpper().Substring(2);

                    if ((deletePath.Length <= 0) || !FileSystemUtils.fileExistsEx(deletePath))
                    {
                        Console.WriteLine(" File doesn't exists on disk!");
                        Console.WriteLine("");

                        continue;
                    }

                    // Both by-ref outputs of fileDelete are reset before the call so values from
                    // an earlier delete in this session are not printed again.
                    deleteError = "";
                    deleteQuarantined = false;

                    Console.WriteLine(" File:  " + deletePath);

                    if (FileSystemUtils.fileDelete(deletePath, false, ref deleteQuarantined, false, ref deleteError, false))
                    {
                        Console.WriteLine(" File was deleted.");
                    }
                    else
                    {
                        Console.WriteLine(" File wasn't deleted.");
                    }

                    // Printed whether or not the delete succeeded, so the error text and
                    // quarantine flag are visible in both cases.
                    Console.WriteLine(" File was quarantined: " + deleteQuarantined.ToString());
                    Console.WriteLine(" Error: " + deleteError);
                    Console.WriteLine("");

                    continue;
                }
                else if (command.StartsWith("Q ", StringComparison.OrdinalIgnoreCase))
                {
                    quarantinePath = command.ToUpper().Substring(2);

                    if ((quarantinePath.Length <= 0) || !FileSystemUtils.fileExistsEx(quarantinePath))
                    {
                        Console.WriteLine(" File doesn't exists on disk!");
                        Console.WriteLine("");

                        continue;
                    }

                    Console.WriteLine(" File:  " + quarantinePath);

                    // The three by-ref outputs are reset on each run. quarantineRebootNeeded reports that
                    // a reboot is needed. quarantineSafeModeRequired is passed but never read here.
                    quarantineMessages = "";
                    quarantineRebootNeeded = false;
                    quarantineSafeModeRequired = false;

                    // A non-empty returned string counts as success and is printed; an empty
                    // string means the file was not quarantined.
                    quarantineResult = Reason.mpEngine.Quarantine.quarantineFileObject(new FileObject(quarantinePath), false, ref quarantineMessages, ref quarantineRebootNeeded, ref quarantineSafeModeRequired, false);
                    if (quarantineResult.Length > 0)
                    {
                        Console.WriteLine(" File was quarantined: " + quarantineResult + ".");

                        if (quarantineRebootNeeded)
                        {
                            Console.WriteLine(" Reboot required to finish.");
                        }
                    }
                    else
                    {
                        Console.WriteLine(" File wasn't quarantined.");
                    }

                    if (quarantineMessages.Length > 0)
                    {
                        Console.WriteLine("");
                        Console.WriteLine(" Details:");

                        // Splitting on both CRLF and LF handles either line ending.
                        // StringSplitOptions.None keeps empty entries, so blank lines in the
                        // messages print as blank lines.
                        lines = quarantineMessages.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

                        for (lineIndex = 0; lineIndex < lines.Length; lineIndex++)
                        {
                            messageLine = lines[lineIndex];
                            Console.WriteLine(messageLine);
                        }

                        Console.WriteLine("  ----------------");
                    }

                    Console.WriteLine("");

                    continue;
                }
                else if (command.StartsWith("O ", StringComparison.OrdinalIgnoreCase))
                {
                    // Double quotes are also removed, so a quoted path such as "O \"c:\x y.exe\""
                    // becomes C:\X Y.EXE before the existence check.
                    scanPath = command.ToUpper().Substring(2).Replace("\"", "");

                    if ((scanPath.Length <= 0) || !FileSystemUtils.fileExistsEx(scanPath))
                    {
                        Console.WriteLine(" File doesn't exists on disk!");
                        Console.WriteLine("");

                        continue;
                    }

                    // The SHA1 hash is printed and used as the key for looking up an earlier cloud
                    // result for this file.
                    scanSha1 = FileSystemUtils.fileSHA1(scanPath);
                    Console.WriteLine(" SHA1:  [" + scanSha1 + "]");

                    useCache = false;
                    // A ScanObject built from the hash reports through IsCached whether a previous
                    // API result exists. The user is only asked about the cache when one does.
                    cachedObject = new ScanObject(scanSha1);

                    if ((cachedObject != null) && cachedObject.IsCached)
                    {
                        Console.WriteLine(" (Cached from API) Use cached result? (y/n)");

                        // Only "y", in either case, accepts the cached result; any other answer
                        // scans without it.
                        if (Console.ReadLine().ToLower().Equals("y"))
                        {
                            useCache = true;
                        }
                    }

                    scannedFile = FileScanManager.scanFile(scanPath, useCache);

                    // Outcomes are checked in order: no file object, no scan object, a CLEAN
                    // determination, then detections. A non-clean result with zero detections
                    // prints nothing but the blank line.
                    if (scannedFile == null)
                    {
                        Console.WriteLine(" Scan failed!");
                    }
                    else if (scannedFile.ScanObject == null)
                    {
                        Console.WriteLine(" Scan object is empty!");
                    }
                    else if (scannedFile.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.CLEAN)
                    {
                        Console.WriteLine("CLEAN!");
                    }
                    else if (scannedFile.ScanObject.ScanDetections.Count > 0)
                    {
                        printFileObject(scannedFile);
                    }

                    Console.WriteLine("");

                    continue;
                }
                else if (command == "")
                {
                    Console.WriteLine("");

                    continue;
                }
                else
                {
                    Console.WriteLine(" Unknown command!");
                    Console.WriteLine("");

                    continue;
                }

                // Reached only by the F, D, M and H branches, which fall through the chain without
                // continue.
                break;
            }

            Console.WriteLine("");

            if (runScan)
            {
                // The handlers are attached once, after the loop, because the bulk scan is the
                // only operation here that raises these static events.
                Reason.mpEngine.FileScanManager.BulkScanProgressEvent += new Reason.mpEngine.FileScanManager.BulkScanProgressEventHandler(FileScanManager_BulkScanProgressEvent);
                Reason.mpEngine.FileScanManager.BulkScanDetection += new Reason.mpEngine.FileScanManager.BulkScanDetectionEventHandler(FileScanManager_BulkScanDetection);
                Reason.mpEngine.FileScanManager.BulkScanErrorEvent += new Reason.mpEngine.FileScanManager.BulkScanErrorEventHandler(FileScanManager_BulkScanErrorEvent);
                Reason.mpEngine.FileScanManager.BulkScanCompletedEvent += new Reason.mpEngine.FileScanManager.BulkScanCompletedEventHandler(FileScanManager_BulkScanCompletedEvent);

                Console.WriteLine(" Cloud:");

                // The earlier connectivity result is cleared and the check is run again. When the
                // check returns false it fills connectError with the reason, which the else branch
                // prints.
                APIManager.clearCanConnectToAPI();

                connectError = APIManager.canConnectToAPI_Errors.None;
                connected = APIManager.canConnectToAPI(ref connectError, false);

                if (connected)
                {
                    Console.WriteLine("  Server Reached:  True");
                    Console.WriteLine("");
                    Console.WriteLine(" Scanning...");
                    Console.WriteLine(" UUID:  " + Reason.mpEngine.Manager.UUID);
                    Console.WriteLine("");

                    results = null;

                    try
                    {
                        // The three depth flags occupy the third to fifth arguments; all other
                        // arguments are fixed values.
                        results = FileScanManager.runBulkScan(false, true, deepScan, deeperScan, deepestScan, true, true, true, true, false, true);
                    }
                    catch (Exception ex)
                    {
                        // An exception from the bulk scan is printed in red, and the code
                        // continues to the results section.
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("ERROR!  Message:  " + ex.Message + ".");
                        Console.ResetColor();
                    }

                    Console.WriteLine("");
                    Console.WriteLine("");
                    Console.WriteLine(" Scan finished.");
                    Console.WriteLine("");
                    Console.WriteLine(" Results:");
                    Console.WriteLine("");

                    if (results.detectedFileObjects.Count != 0)
                    {
                        Console.ForegroundColor = ConsoleColor.DarkRed;

                        detectedCount = results.detectedFileObjects.Count;
                        // The plural suffix depends on the count: 1 prints "1 Detection Found!"
                        // and 3 prints "3 Detections Found!".
                        Console.WriteLine(detectedCount.ToString() + " Detection" + (results.detectedFileObjects.Count == 1 ? "" : "s") + " Found!");

                        Console.ResetColor();

                        foreach (FileObject detected in results.detectedFileObjects)
                        {
                            printFileObject(detected);
                        }

                        // The report is built in memory and then written in one call. Any failure
                        // while building or writing it is swallowed, so the statistics below are
                        // still printed.
                        try
                        {
                            StringBuilder report = new StringBuilder();
                            report.AppendLine("herdProtect Scan Command Line Report (v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + ")");
                            report.AppendLine("");
                            report.AppendLine("Date:  " + DateTime.Now.ToString());
                            report.AppendLine("Detections:  " + results.detectedFileObjects.Count.ToString());
                            report.AppendLine("");
                            report.AppendLine("");

                            foreach (FileObject fo in results.detectedFileObjects)
                            {
                                report.AppendLine("File:  " + fo.FilePath);
                                report.AppendLine("MD5:  " + fo.MD5);
                                report.AppendLine("SHA1:  " + fo.SHA1);
                                // The creation time is read from disk by path when the report is
                                // built, not taken from the scan results.
                                report.AppendLine("Created:  " + FileSystemUtils.getFileCreationTime(fo.FilePath));
                                report.AppendLine("Detections:  " + fo.ScanObject.ScanDetections.Count.ToString());
                                // Underscores in the determination name are replaced: when
                                // FalsePositive equals 1, a name such as "A_B" becomes "A False
                                // Positive B", otherwise "A B".
                                report.AppendLine("Determination:  " + fo.ScanObject.ScanDetermination.ToString().Replace("_", fo.ScanObject.FalsePositive == 1 ? " False Positive " : " "));

                                foreach (ScanDetection sd in fo.ScanObject.ScanDetections)
                                {
                                    // Each detection gets one line with its engine in brackets.
                                    // The determination suffix is left out for the "cloud" engine,
                                    // for a raw value of -1 and for UNKNOWN. Otherwise it is
                                    // appended in parentheses with underscores turned into spaces.
                                    report.AppendLine(string.Concat("  [", sd.EngineName, "] ", sd.DetectionName, ((sd.EngineName == "cloud") || ((int)sd.Determination == -1) || (sd.Determination == ScanDetection.Determinations.UNKNOWN)) ? "" : " (" + sd.Determination.ToString().Replace("_", " ") + ")"));
                                }

                                report.AppendLine("");
                                report.AppendLine("");
                            }

                            // Reports go into a Reports folder beside the running assembly, which
                            // is created the first time it is needed.
                            string reportsFolder = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Reports");
                            if (!Directory.Exists(reportsFolder))
                            {
                                Directory.CreateDirectory(reportsFolder);
                            }

                            // DateTime.Now.Ticks in the file name gives each run its own report
                            // file instead of overwriting an earlier one.
                            FileSystemUtils.writeFile(Path.Combine(reportsFolder, "report_" + DateTime.Now.Ticks.ToString() + ".txt"), report.ToString(), false);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        Console.ForegroundColor = ConsoleColor.DarkGreen;
                        Console.WriteLine("CLEAN!");
                        Console.ResetColor();
                    }

                    Console.WriteLine("");
                    Console.WriteLine("-----------------");
                    Console.WriteLine(" Statistics:");
                    // "N0" adds group separators and no decimals using the current culture. Under
                    // an English culture, 12345 prints as "12,345".
                    Console.WriteLine("  Detections:    " + results.detectedFileObjects.Count.ToString("N0"));
                    Console.WriteLine("  Files:         " + results.statFilesCount.ToString("N0"));
                    Console.WriteLine("  Processes:     " + results.statProcessesCount.ToString("N0"));
                    Console.WriteLine("  Modules:       " + results.statModulesCount.ToString("N0"));
                    Console.WriteLine("  ASEPs:         " + results.statASEPsCount.ToString("N0"));
                    Console.WriteLine("  Downloads:     " + results.statDownloadsCount.ToString("N0"));
                    Console.WriteLine("  Reports Sent:  " + results.statSendReportsCount.ToString("N0"));
                    Console.WriteLine("  Files Sent:    " + results.statSendFilesCount.ToString("N0"));
                    Console.WriteLine("Done!");
                    Console.WriteLine("");
                    Console.WriteLine("-----------------");
                }
                else
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    // connectError carries the reason recorded by canConnectToAPI, shown by its
                    // enum name.
                    Console.WriteLine("  Server Reached:  False (" + connectError.ToString() + ")");
                    Console.WriteLine("");
                }
            }

            Console.WriteLine("");
            Console.WriteLine(" Press any key to exit...");
            // Waits for a key so the console window stays open long enough to read the results.
            Console.ReadKey();
        }

        /// <summary>
        /// Prints one file object in dark red: its name, with the PID in brackets only when it is
        /// above 0, its path, a summary line, and one line per detection. The colour is reset at
        /// the end so later output is normal. The single-file and detection-event callers check
        /// ScanObject for null before calling.
        /// </summary>
        private static void printFileObject(FileObject n)
        {
            Console.ForegroundColor = ConsoleColor.DarkRed;

            Console.WriteLine("");
            Console.WriteLine(" " + n.FileName + (n.PID > 0 ? " [" + n.PID.ToString() + "]" : ""));
            Console.WriteLine(" File:  " + n.FilePath);

            // The parts are joined with string.Concat. For example, 2 detections give "
            // ScanDeterminations:  2 Detections! " followed by the determination name.
            string[] o = new string[6];
            o[0] = " ScanDeterminations:  ";
            o[1] = n.ScanObject.ScanDetections.Count.ToString();
            o[2] = " Detection";
            o[3] = (n.ScanObject.ScanDetections.Count == 1 ? "" : "s");
            o[4] = "! ";
            o[5] = n.ScanObject.ScanDetermination.ToString();

            Console.WriteLine(string.Concat(o));

            foreach (ScanDetection sd in n.ScanObject.ScanDetections)
            {
                string[] line = new string[7];
                line[0] = "  [";
                line[1] = sd.EngineName;
                line[2] = "] Detection [";
                line[3] = sd.DetectionName;
                line[4] = "] Determination [";
                line[5] = sd.Determination.ToString();
                line[6] = "]";

                Console.WriteLine(string.Concat(line));
            }

            Console.WriteLine("");
            Console.WriteLine("");

            Console.ResetColor();
        }

        /// <summary>
        /// Handler for each detection raised during the bulk scan. It receives an untyped object,
        /// skips null or objects without a scan object, and treats everything else as a FileObject,
        /// so detections print while the scan runs.
        /// </summary>
        private static void FileScanManager_BulkScanDetection(object n)
        {
            if (n == null)
            {
                return;
            }

            if (((FileObject)n).ScanObject == null)
            {
                return;
            }

            printFileObject((FileObject)n);
        }

        /// <summary>
        /// The leading carriage return moves the cursor back to the start of the line, so each
        /// update overwrites the previous one. The text argument is cast to string, has its
        /// newlines replaced by spaces, and is passed to TrimString with a limit of 100 and "...]".
        /// With n = 42 the line reads "  Progress: 42 [text...]%   ".
        /// </summary>
        private static void FileScanManager_BulkScanProgressEvent(int n, object o)
        {
            Console.Write("\r  Progress: {0}%   ", n.ToString() + " [" + StringUtils.TrimString(((string)o).Replace(Environment.NewLine, " "), 100, "...]"));
        }

        /// <summary>
        /// Attached to the bulk-scan error event but has an empty body, so scan errors are not
        /// shown.
        /// </summary>
        private static void FileScanManager_BulkScanErrorEvent(object n)
        {
        }

        /// <summary>
        /// Attached to the completion event but does nothing; completion is handled after
        /// runBulkScan returns.
        /// </summary>
        private static void FileScanManager_BulkScanCompletedEvent()
        {
        }

        /// <summary>
        /// Prints a process's path, its WOW64 flag and its modules. The count line includes every
        /// entry returned, but the listing skips empty entries, the process's own executable
        /// (compared case-insensitively) and paths not found on disk, so fewer lines than the count
        /// can appear.
        /// </summary>
        private static void listProcessModules(int n)
        {
            Console.WriteLine("  PID:      " + n.ToString());

            string m = ProcessesUtils.getFilePathFromPID(n);
            Console.WriteLine("  Process:  " + m);
            Console.WriteLine("  WOW64:    " + ProcessesUtils.IsWow64Process(n));

            List<string> p = ProcessesUtils.getProcessModules(n);
            int u = p.Count;

            Console.WriteLine(u.ToString() + " Modules Found!");

            foreach (string q in p)
            {
                try
                {
                    if (q.Length <= 0)
                    {
                        continue;
                    }

                    if (q.ToLower() == m.ToLower())
                    {
                        continue;
                    }

                    if (!File.Exists(q))
                    {
                        continue;
                    }

                    Console.WriteLine("    Module:  " + q);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("    Error:  " + q + " (" + ex.Message + ")");
                }
            }
        }

        /// <summary>
        /// Case-insensitive test of whether string n appears in string array o. It returns false
        /// for a null or empty array. If a cast fails, the error is logged and the result so far is
        /// returned. For example ("ABC", {"x", "abc"}) gives true.
        /// </summary>
        private static bool contains(object n, object o)
        {
            bool p = false;

            if (o == null)
            {
                return false;
            }

            string q;

            try
            {
                if (((string[])o).Length > 0)
                {
                    string[] s = (string[])o;
                    int t = 0;
                    while (t < s.Length)
                    {
                        q = s[t];

                        if (((string)n).Equals(q, StringComparison.OrdinalIgnoreCase))
                        {
                            p = true;
                            break;
                        }

                        t++;
                    }
                }
            }
            catch (Exception ex)
            {
                Reason.mpEngine.Manager.logError("herdProtect Scan Command Line", "contains:getBulkHashes", "test", "value: " + (string)n, ex);
            }

            return p;
        }

        /// <summary>
        /// Returns the value part of the first entry in string array o that starts with key n,
        /// case-insensitively, and contains "=". It takes the text after the key plus one more
        /// character, so for n "path" and entry "path=C:\x", Substring(5) gives "C:\x". It returns
        /// "" for a null array, no match, or a failed cast.
        /// </summary>
        private static string strip(object n, object o)
        {
            string p = "", q;
            string[] s;
            int t;

            if (o == null)
            {
                return p;
            }

            try
            {
                if (((string[])o).Length > 0)
                {
                    s = (string[])o;
                    t = 0;

                    while (t < s.Length)
                    {
                        q = s[t];

                        if (q.StartsWith((string)n, StringComparison.OrdinalIgnoreCase) && q.Contains("="))
                        {
                            p = q.Substring(((string)n).Length + 1, q.Length - (((string)n).Length + 1));

                            break;
                        }

                        t++;
                    }
                }
            }
            catch (Exception ex)
            {
                Reason.mpEngine.Manager.logError("herdProtect Scan Command Line", "strip:getBulkHashes", "test", "value: " + (string)n, ex);
            }

            return p;
        }

        private static void AppDomain_UnhandledException(object n, UnhandledExceptionEventArgs o)
        {
            try
            {
                // The exception object is cast to Exception and passed to the engine's error log.
                // The empty catch keeps a logging failure from throwing again inside the handler.
                Reason.mpEngine.Manager.logError("herdProtect Scan Command Line", "AppDomain_UnhandledException", "herdProtect Scan Command Line", "ldsproavrdl", (Exception)o.ExceptionObject);
            }
            catch
            {
            }
        }
    }

}
