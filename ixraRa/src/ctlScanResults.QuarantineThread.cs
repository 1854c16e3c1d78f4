/*
 * Runs the quarantine of a batch of detections on a worker thread and then reports the results to
 * the user. It resets the shared result fields, kills any processes running the detected files,
 * calls removeThreat for each detection, and retries deleting files still on disk. Failures,
 * reboot needs and Safe Mode needs collect in fields of the control during the run. They then
 * drive the summary dialogs, the log entries and the Program flags. The UI is locked for the run,
 * and the quarantine status event is subscribed only between those two points.
 */
using Reason.mpEngine;
using Reason.mpEngine.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using quarantine = Reason.mpEngine.Quarantine;




namespace ixraRa
{
    internal partial class ctlScanResults: UserControl
    {
        /// <summary>
        /// Runs on a worker thread; detectionNames must be a List&lt;string&gt; of detection names matching item
        /// control Names, or the cast throws into the outer catch. An empty list does nothing at
        /// all, not even clearing IsWorking.
        /// </summary>
        void quarantineThread(object detectionNames)
        {
            int fileCounter = 0;
            int totalCnt = 0;
            List<int> PIDs;

            try
            {
                // These shared results are reset so that nothing from an earlier run reaches the
                // retry, the failure report or the reboot decisions below.
                quarantinedFiles = new List<string>();
                quarantineFailures = new Dictionary<string, string>();
                qurantinedSHA1s_Successes = new List<string>();
                qurantinedSHA1s_Failures = new List<string>();
                currentFileName = "";
                quarantineRebootRequired = false;
                quarantineSafeModeRequired = false;

                // The whole list is processed in order. Its count is kept as totalCnt for the
                // progress text, e.g. "Processing 2 of 5...".
                List<string> SHA1s = (List<string>)detectionNames;
                totalCnt = SHA1s.Count;

                // log
                if (SHA1s.Count > 0)
                {
                    // The plural suffix is chosen from the count, so 1 gives "detection" and 3
                    // gives "detections".
                    VBFileUtils.appendToFile(logFile, Environment.NewLine + Environment.NewLine + "Performing threaded actions on " + SHA1s.Count + " detection" + (SHA1s.Count == 1 ? "" : "s" ) + "... [" + DateTime.Now.ToString() + "]", true);
                    Program.IsWorking = true;

                    logit("Performing actions on " + SHA1s.Count + " detection" + (SHA1s.Count == 1 ? "" : "s" ) + "...");
                    setStatus("Performing actions in background...");
                    lockdown(true);
                    
                    // The handler stays attached for the length of the removal work and is
                    // detached again before the final dialogs.
                    quarantine.SHA1forDetectionLog += UIquarantineStatus;
                    
                    // create a restore point
                    if (quarantinerestorepoint)
                    {
                        setStatus("Creating restore point.");
                        createRestorePoint("Pre-quarantine restore point for " + SHA1s.Count.ToString() + " detection" + (SHA1s.Count == 1 ? "" : "s" ));
                    }

                    // kill the running processes of the detected files
                    try
                    {
                        // PIDs are gathered for every selected detection before any process is
                        // killed. Each name is matched case-insensitively against the Name of
                        // every result item control in the panel.
                        PIDs = new List<int>();

                        foreach (var S in SHA1s)
                        {
                            foreach (Control C in flowPanelDeletections.Controls)
                            {
                                if (C is ctlScanResults_Item && string.Equals(C.Name, S, StringComparison.OrdinalIgnoreCase))
                                {
                                    List<int> PIDs_tmpList;

                                    PIDs_tmpList = ProcessesUtils.getPIDsFromFilePath(((ctlScanResults_Item)C).detectedFileObject.FilePath);
                                    // Only non-empty lookups are added. A file with no running
                                    // process adds nothing.
                                    if (PIDs_tmpList.Count > 0)
                                        PIDs.AddRange(PIDs_tmpList);
                                }
                            }
                        }

                        if (PIDs.Count > 0)
                        {
                            // The count logged here is taken before de-duplication. Two detections
                            // loaded by the same process log "2 processes" but cause one kill.
                            VBFileUtils.appendToFile(logFile, "File(s) are running. Killing " + PIDs.Count.ToString() + " processes.", true);
                            setStatus("Killing running processes...");

                            // Distinct keeps a PID shared by several files from being killed more
                            // than once.
                            foreach (int I in PIDs.Distinct())
                            {
                                VBFileUtils.appendToFile(logFile, "* PID " + I.ToString(), true);

                                ProcessesUtils.killProcess(I);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure here is logged and the run goes on. Removal is still attempted
                        // even if some processes could not be killed.
                        eLog("Kill", "Could not kill processes", "RC000454", "quarantineThread", ex);
                    }

                    try
                    {
                        foreach (string S in SHA1s)
                        {
                            // Each detection has its own try, so one throwing removeThreat call is
                            // logged with its SHA1 and the loop moves on to the next.
                            try
                            {
                                // The counter is advanced before the attempt, so failed items
                                // still use up a number in the "n of total" text.
                                fileCounter++;

                                logit("Processing " + fileCounter.ToString() + " of " + totalCnt.ToString() + "...");

                                // attempt to remove threat
                                removeThreat(S);

                                // Reached only when removeThreat returns without throwing.
                                logit("* Success: " + fileCounter.ToString() + " of " + totalCnt.ToString() + " !!!");
                            }
                            catch (Exception ex)
                            {
                                eLog("quarantineThread.threat", "Could not perform threat action", "RC000455", "SHA1: " + S, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        eLog("quarantineThread.threat", "Could not perform threat actions", "RC000456", "quarantineThread", ex);
                    }

                    // The current file name is cleared so that no stale name shows once all items
                    // are done.
                    currentFileName = "";
                    logit("Actions completed");
                    setStatus(totalCnt.ToString() + " actions performed.");

                    // retry files that are still present
                    try
                    {
                        if (quarantinedFiles != null && quarantinedFiles.Count > 0)
                        {
                            bool rebootNeeded;

                            // Only paths that still exist after removal are retried. Paths already
                            // gone are skipped without any log entry.
                            foreach (string FilePath in quarantinedFiles)
                            {
                                string cleanFilePath = "";

                                if (FileSystemUtils.fileExists(FilePath))
                                {
                                    // This is reset for each file because fileDelete reports
                                    // through the ref argument. A true value from an earlier file
                                    // must not carry over.
                                    rebootNeeded = false;

                                    FileSystemUtils.fileDelete(FilePath, false, ref rebootNeeded, true, false);

                                    if (rebootNeeded)
                                    {
                                        // One file needing a reboot is enough to set the flag for
                                        // the whole run. This leads to the restart dialog further
                                        // down.
                                        quarantineRebootRequired = true;
                                        VBFileUtils.appendToFile(logFile, "- Retry Quarantine: " + FilePath + " > Scheduling Reboot.", true);
                                    }
                                    else
                                    {
                                        // The file is checked again after a 150 ms pause. Only if
                                        // it is still present does it go further toward the
                                        // failure list.
                                        Thread.Sleep(150);

                                        if (FileSystemUtils.fileExists(FilePath))
                                        {
                                            cleanFilePath = cleanFile(FilePath);

                                            // The key is the value returned by cleanFile. An empty
                                            // result or a key already present is skipped, so each
                                            // key is recorded at most once with the first raw
                                            // path.
                                            if (cleanFilePath.Length > 0 && quarantineFailures.ContainsKey(cleanFilePath) == false)
                                            {
                                                quarantineFailures.Add(cleanFilePath, "File: " + FilePath);
                                                VBFileUtils.appendToFile(logFile, "- Retry Quarantine failed: " + FilePath + ".", true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        eLog("quarantineThread.retry", "Could not perform quarantine actions on files", "RC000457", "quarantineThread", ex);
                    }

                    // The busy flag and the status event are released before any dialog, so they
                    // are cleared while the messages wait for the user.
                    Program.IsWorking = false;

                    quarantine.SHA1forDetectionLog -= UIquarantineStatus;

                    lockdown(false);
                    // Invoke runs these updates on the main form's thread and blocks the worker
                    // until they finish.
                    Program.ofrmMain.Invoke((MethodInvoker)delegate
                    {
                        setStatus("");
                        setDetections(flowPanelDeletections.Controls.Count - 1);
                        setProgress("", "");
                    });

                    killRemainingItems();

                    // clear the update list
                    try
                    {
                        // The update list is emptied by writing empty contents, not by deleting
                        // the file. This is done only when a path is set.
                        if (!string.IsNullOrEmpty(updateFiles))
                        {
                            VBFileUtils.setFileContents(updateFiles, "");
                            VBFileUtils.appendToFile(logFile, "- Update list cleared.", true);
                        }
                    }
                    catch (Exception ex)
                    {
                        eLog("quarantineThread.update", "Could not clear update todo list.", "RC000463", "quarantineThread", ex);
                    }

                    if (quarantineFailures.Count > 0)
                    {
                        string FailedFiles = "";
                        int FailedCounter;

                        #region "-> Log Failures to GUI"

                        try
                        {
                            // GUI summary is capped: FailedCounter is tested before it is
                            // incremented, so up to nine failures are looked at. The break comes
                            // when it was 8, which leaves it at 9; the "more" line counts the
                            // rest, e.g. 12 failures print nine names and " and 3 more.", while
                            // 9 failures print nine names and no extra line.
                            FailedCounter = 0;

                            // Each failure key is compared with the FilePath of every result item.
                            // A key with no matching item adds no name but still counts toward the
                            // cap.
                            foreach (string S in quarantineFailures.Keys)
                            {
                                foreach (Control C in flowPanelDeletections.Controls)
                                {
                                    // Failures are keyed by file path. The ContainsKey check is
                                    // always true here, since S comes from the dictionary's own keys.
                                    if ((C is ctlScanResults_Item) && string.Equals(((ctlScanResults_Item)C).detectedFileObject.FilePath, S, StringComparison.OrdinalIgnoreCase) && quarantineFailures.ContainsKey(S))
                                    {
                                        // An extra line is added for each item whose path matches.
                                        // Two items sharing one path would list the file name
                                        // twice.
                                        FailedFiles += Environment.NewLine + ((ctlScanResults_Item)C).detectedFileObject.FileName + ".";
                                    }
                                }

                                if (FailedCounter++ >= 8)
                                {
                                    if (FailedCounter < quarantineFailures.Count)
                                    {
                                        FailedFiles += Environment.NewLine + ((char)187) + " and " + (quarantineFailures.Count - FailedCounter).ToString() + " more.";
                                    }

                                    break;
                                }
                            }

                            // The dialog is shown even if no key matched an item. In that case it
                            // holds only the heading line.
                            UIMessage.Show(Program.ofrmMain, "The following files could not be removed:" + FailedFiles, "Error Removing Files", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand, false);
                        }
                        catch (Exception ex)
                        {
                            eLog("quarantineThread.failures", "Could not calculate failed files", "RC000458", "quarantineThread", ex);
                        }

                        #endregion


                        #region "-> Log Failures to the Log file"

                        try
                        {
                            string FailedFilesList = "";

                            // The log gets every failure value, with no cap, unlike the dialog
                            // above.
                            foreach (string S in quarantineFailures.Values)
                            {
                                FailedFilesList += S + Environment.NewLine;
                            }

                            // Failure values are never empty in practice, since each one starts
                            // with "File: ". This check guards the write anyway.
                            if (FailedFilesList.Length > 0)
                            {
                                VBFileUtils.appendToFile(logFile, Environment.NewLine + "Failed Actions" + Environment.NewLine + "Time: " + DateTime.Now.ToString() + Environment.NewLine + FailedFilesList, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            eLog("quarantineThread.failures", "Could not log threat history", "RC000459", "quarantineThread", ex);
                        }

                        #endregion
                    }

                    // A Safe Mode need takes precedence. In that case the restart dialog and
                    // RebootRequired are skipped even if a reboot was also flagged.
                    if (quarantineSafeModeRequired)
                    {
                        UIMessage.Show(Program.ofrmMain, "Some of the files or viruses detected require Safe Mode to remove. Please follow the instructions below to prepare the system for Safe Mode and reboot into Safe Mode." +
                                                  Environment.NewLine + Environment.NewLine + "1) A HerdProtect Quickscan will occur as soon as you press OK on this message box." +
                                                  Environment.NewLine + Environment.NewLine + "2) You will then be taken to the Windows Security Center. Please press Fullscan on the Security Center UI to remove most viruses." +
                                                  Environment.NewLine + Environment.NewLine + "3) The Security Center will detect infections in the system, and ask you restart the system after the scan. Please restart the system and press Fullscan again to remove any remaining infections." +
                                                  Environment.NewLine + Environment.NewLine + "4) To clean stubborn viruses, prepare the software for Safe Mode by pressing 'Prepare Virus Removal' and confirming the notifications that appear. Then restart the computer and HerdProtect will automatically start in Safe Mode." +
                                                  Environment.NewLine + Environment.NewLine + "5) In Safe Mode, Start a Custom Scan and scan the system to complete removal.",
                                                  "Prepare for Safe Mode: System Action Required", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand, false);

                        Program.RebootSafeModeRequired = true;
                    }
                    else if (quarantineRebootRequired)
                    {
                        string optionalNotifier = "";
                        // Both version checks run in order. If both were true, the Windows 10 text
                        // would win because it is assigned last.
                        if (WindowsUtils.isWindowsVersion(WindowsVersion.Windows8))
                        {
                            optionalNotifier = "(Click here to access Advanced Options.)";
                        }
                        if (WindowsUtils.isWindowsVersion(WindowsVersion.Windows10))
                        {
                            optionalNotifier = "To access these options, press the Start Button > Settings Icon > Update and Security > Recovery.";
                        }

                        // When no version-specific text was set, the length test fails on the
                        // empty string, and the two generic SHIFT-restart steps are shown instead.
                        UIMessage.Show(Program.ofrmMain, "The files could not be quarantined because they are already running on your system. " +
                                                    "Please restart into Windows Recovery Mode to remove these files:" +
                                                    (optionalNotifier.Length > 10 ? Environment.NewLine + Environment.NewLine + optionalNotifier :
                                                    "\r\n\r\n1) Hold down the SHIFT key on your keyboard while selecting Restart from the Start menu.\r\n" +
                                                    "2) Select Troubleshoot on the Choose an Option Screen."),
                                                    "Restart Required to Remove Files", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);

                        Program.RebootRequired = true;
                    }

                    // The background pass is queued only if at least one SHA1 was recorded as a
                    // success or a failure during the run.
                    if (qurantinedSHA1s_Successes.Count > 0 || qurantinedSHA1s_Failures.Count > 0)
                    {
                        ThreadPool.QueueUserWorkItem(killRemainingItemsThread);
                    }

                    // This runs on the worker right after the pass is queued, so the two may run
                    // at the same time.
                    killRemainingItems();

                    // log
                    VBFileUtils.appendToFile(logFile, Environment.NewLine + "- Thread Complete: [" + DateTime.Now.ToString() + "]", true);
                }
            }
            catch (Exception ex)
            {
                // Any exception not caught by the inner handlers lands here, for example a bad
                // cast of the argument. Only IsWorking is reset on this path.
                eLog("quarantineThread", "Could not perform quarantine actions", "RC000462", "quarantineThread", ex);

                // quarantine process failed
                Program.IsWorking = false;
            }
        }
    }
}
