/*
 * Drives the window program end to end through the Window helper. Each test opens a Cloud for its
 * whole run, often seeds files or settings through it, starts the program's Main with Window,
 * waits for the home view, and then clicks buttons, calls private handlers by reflection and
 * answers message boxes. Actions that open a modal window go through Post, so the test thread
 * stays free to find and answer that window with Open or Answer. Plain actions and reads go
 * through Do and Get on the window's thread. The using blocks dispose the Window before the Cloud
 * and any files, so the program closes before what it uses goes away.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Reason.mpEngine;
using Xunit;

namespace ixraRa.Tests
{
    /// <summary>
    /// xUnit runs the tests of one class one at a time by default. That matters here, since they
    /// share static state such as Program.ofrmMain, Settings and FileScanManager.cancelBulkScan,
    /// which each test sets as it needs.
    /// </summary>
    public class WindowTests
    {
        [Fact]
        public void LoadSequenceEndsOnTheHomeViewWithTheScanButton()
        {
            // The Cloud opens before the Window so the load sequence can reach it, and is disposed
            // after it.
            using (new Cloud())
            using (Window window = new Window())
            {
                // Waits for three things at once: the scan button shown, the loading panel hidden
                // and the cloud status Normal. UntilHome alone would not wait for the cloud check.
                window.Until(() => Window.Field<Button>(window.Main, "cmdScan").Visible && !Window.Field<Panel>(window.Main, "panelLoad").Visible && window.Main.currentCloudStatus == frmMain.CloudStatuses.Normal);

                // Read only after the wait has passed, so a failure here means the home view came
                // up without its info panel.
                Assert.True(window.Get(() => Window.Field<Panel>(window.Main, "panelInfo").Visible));
                Assert.Equal("Scan Now", window.Get(() => Window.Field<Button>(window.Main, "cmdScan").Text));
            }
        }
    
        /// <summary>An EICAR test file in the user's Downloads folder, for the bulk scan to find; deleted afterwards.</summary>
        internal sealed class TestFileInDownloads : IDisposable
        {
            /// <summary>
            /// The GUID in "N" format is 32 hex digits with no dashes, so each run gets its own
            /// name. The fixed prefix lets the constructor find files that an earlier run left
            /// behind when its Dispose never ran.
            /// </summary>
            internal readonly string Path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "ixraRa-test-" + Guid.NewGuid().ToString("N") + ".com");

            internal TestFileInDownloads()
            {
                // Creates Downloads when the profile lacks it, so the write below does not fail.
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
                // Clears every earlier test file first, so the bulk scan finds exactly this one
                // and the Single assertion in the scan test holds.
                foreach (string leftOver in Directory.GetFiles(System.IO.Path.GetDirectoryName(Path), "ixraRa-test-*"))
                {
                    File.Delete(leftOver);
                }
                // The EICAR text from ConsoleTests makes the engine flag the file.
                File.WriteAllText(Path, ConsoleTests.Eicar);
            }

            public void Dispose()
            {
                // File.Delete does nothing when the file is already gone, for example after a
                // quarantine has moved it.
                File.Delete(Path);
            }
        }

        [Fact]
        public void ScanButtonRunsTheBulkScanIntoTheResultsView()
        {
            // Made before the window opens and disposed after it, because using blocks dispose in
            // reverse order.
            using (TestFileInDownloads eicar = new TestFileInDownloads())
            using (new Cloud())
            using (Window window = new Window())
            {
                window.UntilHome();

                // Do returns once the click handler returns. The results view appears later, so
                // the wait below allows 600 seconds for the bulk scan.
                window.Do(() => Window.Field<Button>(window.Main, "cmdScan").PerformClick());
                window.Until(() => window.Main.octlScanResults != null, seconds: 600);
                // The results message box must be answered before the rows are read. Answer
                // returns its text, which must speak of threats found.
                Assert.Contains("Threats were found", window.Answer(DialogResult.OK));

                // Reads the rows from the results view's private panel on the window's thread and
                // copies them into an array there.
                ctlScanResults_Item[] items = window.Get(() => Window.Field<Control>(window.Main.octlScanResults, "flowPanelDeletections").Controls.OfType<ctlScanResults_Item>().ToArray());
                // Single fails on zero rows or on more than one, so the scan must flag the test
                // file and nothing else.
                Assert.Equal(eicar.Path, items.Single().detectedFileObject.FilePath);
                Assert.Equal("1 Threats", window.Get(() => Window.Field<Label>(window.Main, "lblStatusDetection").Text));

                // A second scan in the same window: "Start new scan" in the results view.
                ctlScanResults first = window.Main.octlScanResults;
                // Calls the link's private handler with null for both sender and event arguments.
                // That works only while the handler reads neither.
                window.Do(() => Window.Call(first, "lnkHeaderNewScan_LinkClicked", null, null));
                // Compares against the first view by reference, so the old view cannot pass the
                // wait. Only a new results view ends it.
                window.Until(() => window.Main.octlScanResults != first && window.Main.octlScanResults != null, seconds: 600);
                // The second scan must again find the one test file at the same path.
                Assert.Equal(eicar.Path, window.Get(() => Window.Field<Control>(window.Main.octlScanResults, "flowPanelDeletections").Controls.OfType<ctlScanResults_Item>().Single().detectedFileObject.FilePath));
            }
        }
    
        /// <summary>Scan results holding the EICAR test file, as the cloud judges it.</summary>
        internal static FileScanManager.resultsBulkScan ResultsWithTestFile(Cloud cloud, out string path)
        {
            // GetFullPath gives the absolute form that the tests compare with FilePath.
            path = Path.GetFullPath(ConsoleTests.MakeFile(cloud, "EICAR.COM", ConsoleTests.Eicar));
            FileScanManager.resultsBulkScan results = new FileScanManager.resultsBulkScan();
            // The file is scanned while the cloud is open, and the resulting FileObject becomes
            // the only detected entry.
            results.detectedFileObjects.Add(FileScanManager.scanFile(path, false));
            // Set so the results view opens with no message to answer. ShowResults calls
            // scanComplete through the blocking Do, which a modal box would hold up.
            Settings.setSetting("ScanResultsMessageShown", "1");
            return results;
        }

        /// <summary>Opens the results view on these results, as the end of a scan does.</summary>
        private static void ShowResults(Window window, FileScanManager.resultsBulkScan results)
        {
            // All three steps run as one call on the window's thread, so scanComplete sees the new
            // results and the cleared flag.
            window.Do(() =>
            {
                // The static flag can be left true by an earlier test: the update test sets it to
                // cancel its scan. Clearing it lets these results count as a finished scan.
                FileScanManager.cancelBulkScan = false;
                Window.SetField(window.Main, "oResultsBulkScan", results);
                // Call picks the method by name and argument count, so here the overload with no
                // parameters is used.
                Window.Call(window.Main, "scanComplete");
            });
        }

        [Fact]
        public void QuarantineMovesTheSelectedFilesAndCountsThemInTheHeader()
        {
            using (Cloud cloud = new Cloud())
            {
                string path;
                FileScanManager.resultsBulkScan results = ResultsWithTestFile(cloud, out path);
                using (Window window = new Window())
                {
                    window.UntilHome();
                    ShowResults(window, results);

                    // Post, not Do: the click opens a Yes/No confirmation modally. Do would block
                    // until that box closed, and nothing would be left to answer it.
                    window.Post(() => window.Main.octlScanResults.cmdQuarantine.PerformClick());
                    window.Answer(DialogResult.Yes);

                    // The header link shows the quarantine count. It reads "1 in quarantine" only
                    // once the move is done.
                    window.Until(() => Window.Field<LinkLabel>(window.Main, "lnkHeaderQuarantine").Text == "1 in quarantine");
                    Assert.False(File.Exists(path));
                    // The one quarantined entry must record the file's original full path.
                    Assert.Equal(path, Quarantine.getQuarantineASEPObject(Quarantine.getQuarantinedGUIDs().Single()).FilePath);
                    // Checked on the test thread (onThread false). The Exists test keeps GetFiles
                    // from throwing while the folder is not there yet. Exactly one removed_ file
                    // must appear.
                    window.Until(() => Directory.Exists(Path.Combine(cloud.DataFolder, "submissions")) && Directory.GetFiles(Path.Combine(cloud.DataFolder, "submissions"), "removed_*").Length == 1, false);

                    // A file gone by the time it is quarantined is named to the user.
                    results = ResultsWithTestFile(cloud, out path);
                    // Deleting the file after its scan leaves a detection whose file no longer
                    // exists.
                    File.Delete(path);
                    ShowResults(window, results);
                    window.Post(() => window.Main.octlScanResults.cmdQuarantine.PerformClick());
                    // The first box is the confirmation. The second lists the failed file by name
                    // after a line break, ending with a full stop.
                    window.Answer(DialogResult.Yes);
                    Assert.Contains("could not be removed:" + Environment.NewLine + "EICAR.COM.", window.Answer(DialogResult.OK));
                }
            }
        }

        [Fact]
        public void LastScanLinkReopensTheSavedResults()
        {
            using (Cloud cloud = new Cloud())
            {
                string path;
                // The results file lives in the Cloud's folder, so it goes away with the Cloud.
                string saved = Path.Combine(cloud.Folder, "LastScan.xml");
                // The XML written here is what the program reloads through the LastScanPath
                // setting.
                ResultsWithTestFile(cloud, out path).toXML().Save(saved);
                Settings.setSetting("LastScanPath", saved);
                // The round-trip "o" format lets the date be parsed back exactly.
                Settings.setSetting("LastBulkScanDate", DateTime.Now.ToString("o"));
                using (Window window = new Window())
                {
                    window.UntilHome();
                    // The last-scan link gets its own wait, since the home view can show before
                    // the link does.
                    window.Until(() => Window.Field<LinkLabel>(window.Main, "lnkInfoLastScan").Visible);

                    // Do is enough here because the handler opens no modal window.
                    window.Do(() => Window.Call(window.Main, "lnkInfoLastScan_LinkClicked", null, null));
                    window.Until(() => window.Main.octlScanResults != null);

                    ctlScanResults_Item item = window.Get(() => Window.Field<Control>(window.Main.octlScanResults, "flowPanelDeletections").Controls.OfType<ctlScanResults_Item>().Single());
                    Assert.Equal(path, item.detectedFileObject.FilePath);
                    // The detection count must survive the XML save and reload unchanged.
                    Assert.Equal(3, item.detectedFileObject.ScanObject.ScanDetections.Count);

                    // A damaged results file is logged, and the link and cursor come back.
                    File.WriteAllText(saved, "not xml");
                    window.Do(() => Window.Call(window.Main, "lnkInfoLastScan_LinkClicked", null, null));
                    // The log is read on the test thread, because Logged reads what the program
                    // wrote to the Cloud.
                    window.Until(() => cloud.Logged("Could not load the last scan's results"), false);
                    // Checks both Enabled and the default cursor, so a handler that failed before
                    // restoring either of them times out here.
                    window.Until(() => Window.Field<LinkLabel>(window.Main, "lnkInfoLastScan").Enabled && window.Main.Cursor == Cursors.Default);
                }
            }
        }

        [Fact]
        public void ResultsWithoutDetectionsSayNothingOfAStartNeverRecorded()
        {
            using (new Cloud())
            using (Window window = new Window())
            {
                // Set before the home view, so no results message is expected when the view opens.
                Settings.setSetting("ScanResultsMessageShown", "1");
                window.UntilHome();
                // default(DateTime) is DateTime.MinValue, the value of a start that was never
                // recorded. The no-detections text must then leave out how long the page has been
                // open.
                ShowResults(window, new FileScanManager.resultsBulkScan { statTimeStart = default(DateTime) });
                window.Until(() => window.Main.octlScanResults != null);
                Assert.DoesNotContain("This page has been open", window.Get(() => Window.Field<Label>(window.Main.octlScanResults, "lblNoDetectionsText").Text));
            }
        }

        [Fact]
        public void CloudDownShowsTheErrorAndRetryLoadsOnceItIsUp()
        {
            // The Cloud starts down, so the second load step fails.
            using (Cloud cloud = new Cloud(up: false))
            using (Window window = new Window())
            {
                // The second step's refresh button is what shows once that step has failed.
                window.Until(() => Window.Field<Button>(window.Main, "cmdLoadRefreshTwo").Visible);
                Assert.Equal(frmMain.CloudStatuses.Error, window.Get(() => window.Main.currentCloudStatus));
                Assert.True(window.Get(() => Window.Field<Panel>(window.Main, "panelLoadStatusTwoError").Visible));

                // Brings the server up before the retry, so the reload can reach it.
                cloud.Start();
                window.Do(() => Window.Field<Button>(window.Main, "cmdLoadRefreshTwo").PerformClick());
                window.UntilHome();
                window.Until(() => window.Main.currentCloudStatus == frmMain.CloudStatuses.Normal);
                // The tooltip begins with fixed text and a line break, followed by the time of the
                // check. Only that prefix is compared.
                Assert.StartsWith("Cloud is on." + Environment.NewLine + "Last time checked ", window.Get(() => Window.Field<ToolTip>(window.Main, "ctlToolTip1").GetToolTip(Window.Field<Control>(window.Main, "imgCloud"))));
            }
        }

        /// <summary>Opens the API status window from the cloud icon and returns its labels once its checks end.</summary>
        private static frmAPIStatus CheckApiStatus(Window window, bool confirm)
        {
            // Posted because the click can ask for confirmation first and then shows the status
            // window modally.
            window.Post(() => Window.Call(window.Main, "imgCloud_Click", null, EventArgs.Empty));
            // Callers pass true after setting the Error status, when the click asks first.
            // Answering Yes lets the status window open.
            if (confirm)
            {
                window.Answer(DialogResult.Yes);
            }
            frmAPIStatus status = window.Open<frmAPIStatus>();
            // The checks are treated as finished once lblIcons shows.
            window.Until(() => Window.Field<Label>(status, "lblIcons").Visible);
            return status;
        }

        [Fact]
        public void ApiStatusWindowChecksTheCloudAndReportsWhatFails()
        {
            using (Cloud cloud = new Cloud())
            using (Window window = new Window())
            {
                window.UntilHome();
                frmAPIStatus status = CheckApiStatus(window, false);
                // With the Cloud up, the DNS check must report success.
                Assert.Equal(Messages.guiConnectionDnsOk, window.Get(() => Window.Field<Label>(status, "lblCheckDNS").Text));
                window.Do(status.Close);

                cloud.Stop();
                // Setting the Error status by hand makes the next click ask before it opens the
                // status window.
                window.Do(() => window.Main.setCloudStatus(frmMain.CloudStatuses.Error));
                status = CheckApiStatus(window, true);
                // Either internet message is accepted, since whether the machine itself reaches
                // the internet lies outside the test.
                Assert.Contains(window.Get(() => Window.Field<Label>(status, "lblCheckInternet").Text), new[] { Messages.guiConnectionErrorInternetOk, Messages.guiConnectionErrorInternet });
                Assert.True(window.Get(() => Window.Field<Label>(status, "lblRecommendadtion").Visible));
                window.Do(status.Close);

                // Closed in the middle of its paced checks, the window leaves the program running.
                cloud.Start();
                window.Do(() => window.Main.setCloudStatus(frmMain.CloudStatuses.Normal));
                window.Post(() => Window.Call(window.Main, "imgCloud_Click", null, EventArgs.Empty));
                status = window.Open<frmAPIStatus>();
                // imgCheckProxy appears partway through the paced checks, so closing right after
                // it lands in the middle of them.
                window.Until(() => Window.Field<PictureBox>(status, "imgCheckProxy").Visible);
                window.Do(status.Close);
                // The test host lets a pool thread's uncaught exception pass silently; the program logs it where it would else end.
                window.Until(() => cloud.Logged("frmAPIStatus\tcheckConnection"), false);
            }
        }
    
        [Fact]
        public void QuarantineLinkCountsAndListsTheQuarantinedFiles()
        {
            using (Cloud cloud = new Cloud())
            {
                string path = Path.GetFullPath(ConsoleTests.MakeFile(cloud, "EICAR.COM", ConsoleTests.Eicar));
                string messages = "";
                bool reboot = false, safeMode = false;
                // Quarantines the file through the engine before the window opens, so the count is
                // read during startup. The ref arguments only collect messages and flags, which
                // are not checked here.
                Quarantine.quarantineFileObject(new FileObject(path), false, ref messages, ref reboot, ref safeMode, false);
                using (Window window = new Window())
                {
                    window.UntilHome();
                    // No wait is needed: the count is expected to be in place once the home view
                    // shows.
                    Assert.Equal("1 in quarantine", window.Get(() => Window.Field<LinkLabel>(window.Main, "lnkHeaderQuarantine").Text));

                    window.Post(() => Window.Call(window.Main, "lnkHeaderQuarantine_LinkClicked", null, null));
                    frmQuarantine list = window.Open<frmQuarantine>();
                    // The list shows the file's name, not its path.
                    Assert.Equal("EICAR.COM", window.Get(() => Window.Field<ListView>(list, "listViewQurantined").Items[0].Text));
                    window.Do(list.Close);
                }
            }
        }

        [Fact]
        public void ExclusionsListAndRemoveWhatTheEngineSkips()
        {
            using (Cloud cloud = new Cloud())
            {
                string path = Path.GetFullPath(ConsoleTests.MakeFile(cloud, "TRUSTED.EXE", "trusted"));
                Exclusions.addExclusion(path);
                using (Window window = new Window())
                {
                    window.UntilHome();
                    window.Post(() => Window.Call(window.Main, "menuItemTools_Exclusions_Click", null, EventArgs.Empty));
                    frmExclusions form = window.Open<frmExclusions>();
                    // The field is read from the test thread. Only the list's own reads and
                    // changes go through the window's thread.
                    ListView list = Window.Field<ListView>(form, "listViewExclusions");
                    // Each row's Tag holds the full path of the exclusion.
                    Assert.Equal(path, window.Get(() => (string)list.Items[0].Tag));

                    // Selecting the row and calling the handler happen in one posted action, so
                    // the handler sees the selection. Post is used because the handler asks for
                    // confirmation.
                    window.Post(() =>
                    {
                        list.Items[0].Selected = true;
                        Window.Call(form, "menuItemRemoveExclusion_Click", null, EventArgs.Empty);
                    });
                    Assert.Contains("TRUSTED.EXE", window.Answer(DialogResult.Yes));
                    // The row leaves the list only after Yes, so this waits for it.
                    window.Until(() => list.Items.Count == 0);
                    // Removal must reach the engine's exclusion store, not only the list.
                    Assert.Empty(Exclusions.getExclusions());
                    window.Do(form.Close);
                }
            }
        }
    
        private static frmScheduleScan OpenSchedule(Window window)
        {
            // Posted because the schedule window opens modally.
            window.Post(() => Window.Call(window.Main, "menuItemTools_ScheduleScan_Click", null, EventArgs.Empty));
            return window.Open<frmScheduleScan>();
        }

        [Fact]
        public void ScheduledScanIsSavedReopenedAndDeleted()
        {
            using (new Cloud())
            using (Window window = new Window())
            {
                window.UntilHome();
                frmScheduleScan schedule = OpenSchedule(window);
                window.Do(() =>
                {
                    Window.Field<CheckBox>(schedule, "ckRunScheduledScan").Checked = true;
                    // Picks entries by position in the combo boxes. The assertions below read them
                    // back: index 3 of cmbWhen as "Weekly", and index 15 of cmbTime as "3 pm",
                    // that is, hour 15.
                    Window.Field<ComboBox>(schedule, "cmbWhen").SelectedIndex = 3;
                    Window.Field<ComboBox>(schedule, "cmbTime").SelectedIndex = 15;
                    // Saved in the same Do, so the schedule exists before the assertions read it.
                    Window.Field<Button>(schedule, "btnSave").PerformClick();
                });
                Assert.Equal(Microsoft.Win32.TaskScheduler.TriggerKind.Weekly, Utilities.Common.getSch().Trigger);
                Assert.Equal(15, Utilities.Common.getSch().Hour);

                schedule = OpenSchedule(window);
                // Reopening shows that the saved schedule is read back into the form.
                Assert.Equal("3 pm", window.Get(() => Window.Field<ComboBox>(schedule, "cmbTime").Text));
                Assert.Equal("Weekly", window.Get(() => Window.Field<ComboBox>(schedule, "cmbWhen").Text));
                window.Do(() =>
                {
                    Window.Field<CheckBox>(schedule, "ckRunScheduledScan").Checked = false;
                    // Unchecking and saving deletes the schedule, so getSch then returns null.
                    Window.Field<Button>(schedule, "btnSave").PerformClick();
                });
                Assert.Null(Utilities.Common.getSch());
            }
        }

        [Fact]
        public void ProxySavedInSettingsIsTheOneTheCloudClientUses()
        {
            using (new Cloud())
            using (Window window = new Window())
            {
                window.UntilHome();
                window.Post(() => Window.Call(window.Main, "menuItemTools_Settings_Click", null, EventArgs.Empty));
                frmSettings settings = window.Open<frmSettings>();
                window.Do(() =>
                {
                    // Names under .invalid never resolve, so the saved proxy cannot reach
                    // anything.
                    settings.cmbProxyType.SelectedItem = "Manual";
                    settings.txtManualProxy.Text = "proxy.invalid:3128";
                    settings.btnSave.PerformClick();
                });

                Assert.Equal(APIManager.ProxyTypes.Manual, APIManager.getCurrentProxyType());
                Assert.Equal(new Uri("http://proxy.invalid:3128/"), APIManager.getManualProxy().Address);
            }
        }
    
        [Fact]
        public void FileDetailsShowTheCloudsReportOnTheFile()
        {
            using (Cloud cloud = new Cloud())
            using (Window window = new Window())
            {
                string path = Path.GetFullPath(ConsoleTests.MakeFile(cloud, "EICAR.COM", ConsoleTests.Eicar));
                window.UntilHome();
                window.Post(() =>
                {
                    // The using disposes the dialog once ShowDialog returns after it closes.
                    using (frmFileDetails details = new frmFileDetails(new FileObject(path), true))
                    {
                        details.ShowDialog(window.Main);
                    }
                });
                frmFileDetails shown = window.Open<frmFileDetails>();
                // The outer details panel shows once the report has loaded.
                window.Until(() => Window.Field<Panel>(shown, "panelDetailsOuter").Visible);

                // The report is the HTML built into the form's sbHTML builder.
                string html = window.Get(() => Window.Field<System.Text.StringBuilder>(shown, "sbHTML").ToString());
                Assert.Contains("EICAR.COM", html);
                Assert.Contains("Eicar-Test-Signature", html);
                Assert.Contains("Detected", html);
                window.Do(shown.Close);

                cloud.Stop();
                // With the Cloud stopped, the details window shows an error box instead of the
                // report.
                window.Post(() => new frmFileDetails(new FileObject(path), true).ShowDialog(window.Main));
                Assert.Contains("Unable to reach the cloud server", window.Answer(DialogResult.OK));

                // Closed before the cloud answers, the window's worker finds it gone and the program runs on.
                System.Net.Sockets.TcpListener silent = System.Net.Sockets.TcpListener.Create(new Uri("http://" + APIManager.APIHost_Primary).Port);
                silent.Start();
                window.Post(() =>
                {
                    using (frmFileDetails details = new frmFileDetails(new FileObject(path), true))
                    {
                        details.ShowDialog(window.Main);
                    }
                });
                frmFileDetails waiting = window.Open<frmFileDetails>();
                window.Do(waiting.Close);
                // The posted using disposes the form once its dialog ends, so this waits for that.
                window.Until(() => waiting.IsDisposed);
                silent.Stop();
                // Gives the worker two seconds to finish and reach the closed form. Window records
                // in Unhandled any exception no code caught.
                System.Threading.Thread.Sleep(2000);
                Assert.Null(window.Unhandled);
            }
        }
    
        [Fact]
        public void ProcessPickedFromTheListIsScannedIntoTheDetails()
        {
            // A sleep process running 60 seconds gives a known PID to pick. The second half kills
            // it early.
            using (new Cloud())
            using (System.Diagnostics.Process sleeper = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
            using (Window window = new Window())
            {
                window.UntilHome();
                window.Post(() => Window.Call(window.Main, "menuItemTools_ProcessDetails_Click", null, EventArgs.Empty));
                frmProcessSelectDialog dialog = window.Open<frmProcessSelectDialog>();
                ListView list = Window.Field<ListView>(dialog, "lvProcesses");
                // Rows are keyed "pid" plus the process id, so PID 4242 has the key "pid4242". The
                // wait covers the list filling in.
                window.Until(() => list.Items.ContainsKey("pid" + sleeper.Id));

                window.Do(() =>
                {
                    list.Items["pid" + sleeper.Id].Selected = true;
                    Window.Field<Button>(dialog, "cmdOK").PerformClick();
                });
                frmFileDetails details = window.Open<frmFileDetails>();
                window.Until(() => Window.Field<Panel>(details, "panelDetailsOuter").Visible);
                string html = window.Get(() => Window.Field<System.Text.StringBuilder>(details, "sbHTML").ToString());
                Assert.Contains("No engine flags this file.", html);
                // On Linux /proc/PID/exe points at the process's executable, so the hash must be
                // that of the sleep program.
                Assert.Contains("SHA1: " + Reason.mpEngine.Utilities.FileSystemUtils.fileSHA1("/proc/" + sleeper.Id + "/exe"), html);
                window.Do(details.Close);
                // The main window must show again once the details close.
                window.Until(() => window.Main.Visible);

                // A process that is gone by the time it is picked: the error shows over the main window again.
                window.Post(() => Window.Call(window.Main, "menuItemTools_ProcessDetails_Click", null, EventArgs.Empty));
                dialog = window.Open<frmProcessSelectDialog>();
                list = Window.Field<ListView>(dialog, "lvProcesses");
                window.Until(() => list.Items.ContainsKey("pid" + sleeper.Id));
                // Killed and waited for after its row is listed, so the row names a process that
                // is already gone.
                sleeper.Kill();
                sleeper.WaitForExit();
                window.Do(() =>
                {
                    list.Items["pid" + sleeper.Id].Selected = true;
                    Window.Field<Button>(dialog, "cmdOK").PerformClick();
                });
                Form error = null;
                // MessageBoxForm is the library's own message box, found by its type name rather
                // than as frmMessageBox.
                window.Until(() => (error = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null);
                Assert.True(window.Get(() => window.Main.Visible));
                window.Do(error.Close);
            }
        }
    
        [Fact]
        public void NewerVersionIsOfferedAndDownloaded()
        {
            using (Cloud cloud = new Cloud())
            {
                // The two lines give a version higher than any real one and the name of the setup
                // file to fetch.
                File.WriteAllLines(Path.Combine(cloud.DataFolder, "version.txt"), new[] { "99.0.0.0", "setup.sh" });
                string downloaded = Path.Combine(Path.GetTempPath(), "ixraRa-update-99.0.0.0");
                // Clears any download that an earlier run left.
                File.Delete(downloaded);
                using (Window window = new Window())
                {
                    window.UntilHome();
                    // The cloud fails to serve the update: the user is told, and nothing is run.
                    window.Post(window.Main.PerformUpdate);
                    // The first box offers the new version and the second reports the failed
                    // download, since setup.sh is not served yet.
                    Assert.Contains("99.0.0.0", window.Answer(DialogResult.Yes));
                    Assert.Contains("unexpected error", window.Answer(DialogResult.OK));
                    // Waits for the update window to close before the second try.
                    window.Until(() => !Application.OpenForms.OfType<frmUpdate>().Any());

                    // Now the Cloud can serve the setup file, so the update can succeed.
                    File.WriteAllText(Path.Combine(cloud.DataFolder, "setup.sh"), "#!/bin/sh\nexit 0\n");
                    Settings.setSetting("ScanResultsMessageShown", "1");
                    // Clicking Scan offers the update again before the scan starts.
                    window.Do(() => Window.Field<Button>(window.Main, "cmdScan").PerformClick());
                    Assert.Contains("99.0.0.0", window.Answer(DialogResult.Yes));
                    frmUpdate update = window.Open<frmUpdate>();
                    window.Until(() => update.IsDisposed || !update.Visible);

                    // The file must arrive in temp byte for byte.
                    Assert.Equal("#!/bin/sh\nexit 0\n", File.ReadAllText(downloaded));
                    // Checked on the test thread. The scan that starts after the update sets
                    // IsWorking.
                    window.Until(() => Program.IsWorking, false);
                    // The scan that follows is cut short, unless it ends first and opens its results.
                    FileScanManager.cancelBulkScan = true;
                    // Either ending is accepted, so a scan that finishes before the flag is read
                    // still passes.
                    window.Until(() => Window.Field<Label>(window.Main, "lblScanWelcome").Text == "Scan cancelled." || window.Main.octlScanResults != null, seconds: 600);
                }
            }
        }
    
        [Fact]
        public void ProtectionModeAlertsOnADetectionAndRemovesTheFile()
        {
            using (Cloud cloud = new Cloud())
            using (Window window = new Window("/protection"))
            {
                string path = Path.GetFullPath(ConsoleTests.MakeFile(cloud, "EICAR.COM", ConsoleTests.Eicar));
                // Scanned with the Cloud open, so the detection carries the cloud's verdict.
                FileObject detected = FileScanManager.scanFile(path, false);
                window.UntilHome();

                // ShowAlert runs on the window's thread and returns the alert control it shows.
                ctlProtectionAlert alert = window.Get(() => Program.ofrmProtectionTray.ShowAlert(new FileScanDetection(detected)));
                Assert.Equal("Eicar-Test-Signature", window.Get(() => Window.Field<Label>(alert, "lblHeader").Text));
                Assert.True(window.Get(() => Window.Field<Label>(alert, "lblDetectedByEngineMore").Visible));
                window.Post(() => Window.Call(alert, "menuItemRemove_Click", null, EventArgs.Empty));
                Assert.Contains("EICAR.COM", window.Answer(DialogResult.Yes));

                // The alert is disposed once the removal is done.
                window.Until(() => alert.IsDisposed);
                Assert.False(File.Exists(path));
                Assert.Equal(path, Quarantine.getQuarantineASEPObject(Quarantine.getQuarantinedGUIDs().Single()).FilePath);

                // A file that can't be quarantined, or deleted, is reported to the user.
                string gone = Path.GetFullPath(ConsoleTests.MakeFile(cloud, "GONE.COM", ConsoleTests.Eicar));
                FileScanDetection missing = new FileScanDetection(FileScanManager.scanFile(gone, false));
                // Deleted after its scan, so the quarantine and the delete both fail.
                File.Delete(gone);
                alert = window.Get(() => Program.ofrmProtectionTray.ShowAlert(missing));
                window.Post(() => Window.Call(alert, "menuItemRemove_Click", null, EventArgs.Empty));
                window.Answer(DialogResult.Yes);
                Assert.Contains("unable to remove this threat", window.Answer(DialogResult.OK));

                FileObject locked = FileScanManager.scanFile(Path.GetFullPath(ConsoleTests.MakeFile(cloud, "LOCKED.COM", ConsoleTests.Eicar)), false);
                // Points the detection at a kernel file that cannot be deleted.
                locked.FilePath = "/proc/version";
                alert = window.Get(() => Program.ofrmProtectionTray.ShowAlert(new FileScanDetection(locked)));
                window.Post(() => Window.Call(alert, "deleteToolStripMenuItem_Click", null, EventArgs.Empty));
                window.Answer(DialogResult.Yes);
                Assert.Contains("unable to delete this file", window.Answer(DialogResult.OK));
                // Either disposed or hidden counts as the alert going away.
                window.Until(() => alert.IsDisposed || !alert.Visible);
            }
        }

        [Fact]
        public void ProtectionModeHidesToTheTrayAndTurnsProtectionOffAndOn()
        {
            using (new Cloud())
            using (Window window = new Window("/protection"))
            {
                window.UntilHome();
                // In protection mode, Close hides the window instead of disposing it.
                window.Do(window.Main.Close);
                Assert.False(window.Get(() => window.Main.Visible || window.Main.IsDisposed));
                // Mono's own record of whether the window is on screen: Visible stays false when a rebuilt window shows again.
                Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
                BindingFlags any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                // Looks up Mono's internal Hwnd for the window's handle and reads its Mapped
                // property, which is false while the window is off screen.
                Assert.False(window.Get(() => (bool)hwnd.GetProperty("Mapped", any).GetValue(hwnd.GetMethod("ObjectFromHandle", any).Invoke(null, new object[] { window.Main.Handle }))));

                window.Post(() => Window.Call(window.Main, "menuItemTools_Protection_Click", null, EventArgs.Empty));
                // Turning protection off asks first, so the box is answered Yes.
                window.Answer(DialogResult.Yes);
                window.Until(() => !Program.IsProtectionEnabled());
                // Turning it back on asks nothing, so the blocking Do is enough.
                window.Do(() => Window.Call(window.Main, "menuItemTools_Protection_Click", null, EventArgs.Empty));
                Assert.True(Program.IsProtectionEnabled());
            }
        }
    
        [Fact]
        public void ClosingDuringAScanAsksAndNoStopsTheScan()
        {
            using (new Cloud())
            using (Window window = new Window())
            {
                window.UntilHome();
                window.Do(() => Window.Field<Button>(window.Main, "cmdScan").PerformClick());
                // The scan must be running before the close is tried.
                window.Until(() => Program.IsWorking);

                // Posted, since closing during a scan asks the user.
                window.Post(window.Main.Close);
                Assert.Contains("A scan is running.", window.Answer(DialogResult.No));
                // Answering No stops the scan but keeps the window open, with no results view.
                window.Until(() => Window.Field<Label>(window.Main, "lblScanWelcome").Text == "Scan cancelled.", seconds: 600);
                Assert.True(window.Get(() => window.Main.Visible && window.Main.octlScanResults == null));
            }
        }
    }
}
