using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ixraRa.Tests
{
    /// <summary>
    /// Run swaps the process-wide Console streams and MakeFile changes the process-wide current
    /// directory, so two of these tests running at once would read each other's input and write
    /// into each other's output.
    /// </summary>
    public class ConsoleTests
    {
        /// <summary>Runs the console program's Main on the script and returns what it printed.</summary>
        internal static string Run(params string[] script)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            // One more newline follows the join so that the last command is read as a full line.
            // After it, ReadLine returns null, which ends the script.
            Console.SetIn(new StringReader(string.Join("\n", script) + "\n"));
            Console.SetOut(output);
            try
            {
                // Main is non-public and static, so it is found with these flags and given an
                // empty argument array. Anything Main throws reaches the catch wrapped in
                // TargetInvocationException.
                typeof(ixraRaCmd.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            }
            catch (TargetInvocationException ex) when (ex.InnerException is NullReferenceException)
            {
                // The script ran out: the menu reads null at the end of input.
            }
            finally
            {
                // The streams are restored in finally, so a failing script still gives later tests
                // the real console back.
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        /// <summary>
        /// Engines report this text as the test signature that the scan assertions look for, so
        /// every detection check in these tests depends on it being exact.
        /// </summary>
        internal const string Eicar = @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*";

        /// <summary>Makes FILES/name under the test folder, with the test folder as the current one, so the console's uppercased relative path finds it.</summary>
        internal static string MakeFile(Cloud cloud, string name, string text)
        {
            Directory.CreateDirectory(Path.Combine(cloud.Folder, "FILES"));
            // The returned path is relative, so it only finds the file while the current directory
            // is the test folder. For example, folder "/tmp/t" and name "CLEAN.TXT" give
            // "FILES/CLEAN.TXT", which resolves to "/tmp/t/FILES/CLEAN.TXT".
            Environment.CurrentDirectory = cloud.Folder;
            File.WriteAllText(Path.Combine(cloud.Folder, "FILES", name), text);
            return "FILES/" + name;
        }

        [Fact]
        public void MenuAnswersUnknownAndScanEndsWhenCloudIsDown()
        {
            using (new Cloud(up: false))
            {
                // The unknown command runs first, so its answer is printed before the scan. With
                // the cloud down, the scan prints why it ended and asks for a key, and running out
                // of input ends it.
                string output = Run("xyz", "", "F");

                Assert.Contains(" Unknown command!", output);
                Assert.True(output.Contains("  Server Reached:  False (ServerUnreachable)"), output);
                Assert.Contains(" Press any key to exit...", output);
            }
        }
    
        [Fact]
        public void ScanOneFileAsksTheCloudThenTheCache()
        {
            using (Cloud cloud = new Cloud())
            {
                string clean = MakeFile(cloud, "CLEAN.TXT", "nothing to see");
                string eicar = MakeFile(cloud, "EICAR.COM", Eicar);

                // The EICAR file is scanned twice. The second scan offers the cached result and is
                // answered "y", and Assert.Single proves the prompt came only once, so the first
                // scan asked the cloud. The last command names a file that was never made.
                string output = Run("O " + clean, "O " + eicar, "O " + eicar, "y", "O FILES/NONE.TXT");

                Assert.Contains("CLEAN!", output);
                Assert.Contains(" SHA1:  [3395856ce81f2b7382dee72602f798b642f14140]", output);
                Assert.Contains(" ScanDeterminations:  3 Detections! Detected", output);
                Assert.Contains("  [ClamAV] Detection [Eicar-Test-Signature] Determination [MALWARE]", output);
                Assert.Single(output.Split('\n'), l => l == " (Cached from API) Use cached result? (y/n)");
                Assert.Contains(" File doesn't exists on disk!", output);

                // With the cloud stopped, "n" refuses the cache, so the scan has to reach the
                // cloud and fails. The missing detection text shows the cached result was not
                // used.
                cloud.Stop();
                output = Run("O " + eicar, "n");
                Assert.Contains(" Scan failed!", output);
                Assert.DoesNotContain("Detection [Eicar-Test-Signature]", output);
            }
        }

        [Fact]
        public void QuarantineMovesTheFileIntoTheEngine()
        {
            using (Cloud cloud = new Cloud())
            {
                string path = MakeFile(cloud, "EICAR.COM", Eicar);

                string output = Run("Q " + path);

                Assert.False(File.Exists(path));
                // Single() also proves exactly one file sits in quarantine, which holds only if
                // the quarantine starts empty for each test.
                string guid = Reason.mpEngine.Quarantine.getQuarantinedGUIDs().Single();
                Assert.Contains(" File was quarantined: " + guid + ".", output);
                Assert.Equal(Path.GetFullPath(path), Reason.mpEngine.Quarantine.getQuarantineASEPObject(guid).FilePath);
            }
        }

        [Fact]
        public void DeleteRemovesTheFile()
        {
            using (Cloud cloud = new Cloud())
            {
                // The space in the name checks that everything after "U " is taken as the path.
                string path = MakeFile(cloud, "MENU GONE.TXT", "x");

                string output = Run("U " + path, "U " + path);

                Assert.False(File.Exists(path));
                Assert.Contains(" File was deleted.", output);
                Assert.Contains(" File doesn't exists on disk!", output);
            }
        }

        [Fact]
        public void UnlockClearsReadOnly()
        {
            using (Cloud cloud = new Cloud())
            {
                string path = MakeFile(cloud, "LOCKED.TXT", "x");
                File.SetAttributes(path, FileAttributes.ReadOnly);

                string output = Run("S " + path);

                Assert.Contains(" File:  " + path + "\nDone!", output);
                Assert.False(File.GetAttributes(path).HasFlag(FileAttributes.ReadOnly));
            }
        }

        [Fact]
        public void KillEndsTheProcessAndRejectsBadIds()
        {
            using (new Cloud())
            using (Process sleeper = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
            {
                // "abc" is not a PID and must be refused without a failure. The real PID belongs
                // to a child started from a sleep executable, which must be on PATH.
                string output = Run("K abc", "K " + sleeper.Id);

                Assert.Contains(" Nothing to do!", output);
                Assert.Contains(" PID:  " + sleeper.Id + "\nDone!", output);
                Assert.True(sleeper.HasExited);
            }
        }

        [Fact]
        public void ModulesListsWhatTheProcessLoaded()
        {
            using (new Cloud())
            {
                Process self = Process.GetCurrentProcess();

                // "P" asks for the PID on the next line. PID 0 gives nothing to list.
                string output = Run("P", self.Id.ToString(), "P", "0");

                Assert.Contains("  Process:  " + self.MainModule.FileName, output);
                Assert.Contains(" Modules Found!", output);
                Assert.Contains("    Module:  ", output);
                Assert.Contains(" Nothing to do!", output);
            }
        }

        [Fact]
        public void BrowsersAreLookedForOnThePath()
        {
            using (Cloud cloud = new Cloud())
            {
                string path = Environment.GetEnvironmentVariable("PATH");
                MakeFile(cloud, "firefox", "");
                // PATH is narrowed to the folder holding the empty "firefox" file, so only Firefox
                // is found. It is restored in finally because PATH is process-wide and other tests
                // start "sleep" through it.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(cloud.Folder, "FILES"));
                string output;
                try
                {
                    output = Run("L");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }

                Assert.Contains("  Chrome:             False", output);
                Assert.Contains("  Firefox:            True", output);
                Assert.Contains("  Internet Explorer:  False", output);
            }
        }

        [Fact]
        public void SubmissionsReachTheCloudOrSayTheyCannot()
        {
            using (Cloud cloud = new Cloud())
            {
                // Each of the three submissions ends with its own "Done!" line. The stored files
                // are matched by name prefix only.
                string output = Run("N", "L2", "W");

                Assert.Equal(3, output.Split('\n').Count(l => l == "Done!"));
                string[] stored = Directory.GetFiles(Path.Combine(cloud.DataFolder, "submissions")).Select(Path.GetFileName).ToArray();
                Assert.Contains(stored, f => f.StartsWith("networkstack_"));
                Assert.Contains(stored, f => f.StartsWith("aseps_"));
                Assert.Contains(stored, f => f.StartsWith("urls_"));
            }
            using (new Cloud(up: false))
            {
                Assert.Contains(" Unable to submit to cloud.", Run("N"));
            }
        }

        [Fact]
        public void BulkScanFindsTheTestFileInDownloadsAndWritesAReport()
        {
            using (WindowTests.TestFileInDownloads testFile = new WindowTests.TestFileInDownloads())
            using (new Cloud())
            {
                string output = Run("F");

                Assert.Contains("  Server Reached:  True", output);
                Assert.Contains("1 Detection Found!", output);
                Assert.Contains(" File:  " + testFile.Path, output);
                // Reports are written beside the console program's assembly, where earlier runs
                // may have left some, so the newest report_*.txt is read.
                string reports = Path.Combine(Path.GetDirectoryName(typeof(ixraRaCmd.Program).Assembly.Location), "Reports");
                string report = File.ReadAllText(new DirectoryInfo(reports).GetFiles("report_*.txt").OrderBy(f => f.LastWriteTime).Last().FullName);
                Assert.Contains("File:  " + testFile.Path, report);
                Assert.Contains("  [ESET] Eicar test file (MALWARE)", report);
            }
        }
    }
}
