/*
 * Quarantines detected files one at a time and records the results for the scan results control.
 * removeFile_DoWork finds the result item whose file path matches, passes its file object to the
 * engine's quarantine routine, and sorts the returned string into failure, partial and success
 * outcomes. It records each outcome in shared collections: quarantinedFiles, quarantineFailures,
 * and the SHA1 success and failure lists. It also sets the control-wide reboot and safe-mode
 * flags. sendQurantineStatus later submits those SHA1 lists, so it only has something to send
 * after removals have run. The remaining members toggle panels and buttons, fill the header and
 * summary text, and supply sort keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using static Reason.mpEngine.FileScanManager;

namespace ixraRa
{
    internal partial class ctlScanResults : UserControl

    {
        #region Removal Logic

        /// <summary>
        /// Does nothing visible when no item matches FilePath. Any exception that escapes the inner
        /// handling is logged here with the path. Some item updates go through this.Invoke, which
        /// runs them on the thread that owns this control.
        /// </summary>
        private void removeFile_DoWork(string FilePath)
        {
            try
            {
                String quarantineReturn = "";
                String quarantineError = "";
                Boolean quarantineRebootRequired = false;
                Boolean quarantineSafeModeRequired = false;

                ctlScanResults_Item item = null;

                //The file path of the file to remove passed by the caller... Find the control with this path
                foreach (Control i in flowPanelDeletections.Controls)
                {
                    if (i is ctlScanResults_Item)
                    {
                        // The match ignores case, so "C:\A.exe" and "c:\a.exe" find the same item,
                        // and the search stops at the first match.
                        if (((ctlScanResults_Item)i).detectedFileObject.FilePath.Equals(FilePath, StringComparison.OrdinalIgnoreCase))
                        {
                            item = (ctlScanResults_Item)i;
                            break;
                        }
                    }
                }

                //If we found a match...
                if (item != null && item.detectedFileObject != null)
                {
                     //Get info about the file to show it in the removal progress scan
                    currentFileName = item.detectedFileObject.FileName;
                    String f = item.detectedFileObject.FilePath;
                    showRemovalProgress(Globalization.activeScanErrorTryingToRemoveFile + item.detectedFileObject.FileName);

                    //Try to quarantine it

                    quarantineReturn = "";
                    quarantineError = "";
                    quarantineRebootRequired = false;
                    quarantineSafeModeRequired = false;
                    // The ref arguments come back filled by the quarantine call. The code treats a
                    // null or empty return as failure, one specific error code as a partial
                    // result, and any other return as success.
                    quarantineReturn = Reason.mpEngine.Quarantine.quarantineFileObject(item.detectedFileObject, false, ref quarantineError, ref quarantineRebootRequired, ref quarantineSafeModeRequired, true, 0, "");

                    //Check to see if the file was actually removed.
                    try
                    {
                        // Failure path: the error text is stored against the path, and the reboot
                        // flag is not acted on here.
                        if (String.IsNullOrEmpty(quarantineReturn))
                        {
                            showRemovalProgress("Quarantined: ");
                            quarantineFailures.Add(FilePath, quarantineError);
                            if (quarantineSafeModeRequired == true)
                            {
                                //If we need it, mark this for later
                                this.quarantineSafeModeRequired = true;

                                item.isPendingSafeMode = true;

                                this.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                                {
                                    item.showHidePendingRemoval(true);
                                }));
                            }
                            // The hash is added only if absent, so repeated attempts on one file
                            // are reported once. Errors are swallowed so that list trouble cannot
                            // abort the removal.
                            try { if (!qurantinedSHA1s_Failures.Contains(item.detectedFileObject.ScanObjectSHA1)) { qurantinedSHA1s_Failures.Add(item.detectedFileObject.ScanObjectSHA1); } } catch { }
                        }
                        else if (quarantineReturn == "E_0006_MP_FILE_QUARANTINE_FAILED_SET_LAST_STATE")
                        {
                            // For this code the item is still marked removed and pending removal,
                            // but the problem is logged first.
                            Logging.logAPIProgress("ctlScanResults", "setLastState", "fail", "Error setting last state for quarrantined file", new Exception(quarantineReturn + "::" + currentFileName));
                            item.prepareForRemovalAttempt(true);
                            item.isRemoved = true;
                            item.isPendingRemoval = true;
                            showRemovalProgress(Globalization.activeScanErrorTryingToRemoveFile);
                        }
                        else
                        {
                            // Success path: the path and hash are recorded before the UI updates,
                            // so a later UI exception still leaves them counted.
                            quarantinedFiles.Add(f);

                            try { if (!qurantinedSHA1s_Successes.Contains(item.detectedFileObject.ScanObjectSHA1)) { qurantinedSHA1s_Successes.Add(item.detectedFileObject.ScanObjectSHA1); } } catch { }

                            // The per-file flags are copied to the control's fields. Those fields
                            // only ever go from false to true here, so they collect needs across
                            // all removed files.
                            if (quarantineRebootRequired == true)
                            {
                                this.quarantineRebootRequired = true;
                            }

                            if (quarantineSafeModeRequired == true)
                            {
                                this.quarantineSafeModeRequired = true;
                            }

                            try
                            {
                                // When a reboot is needed, the item counts as removed but still
                                // pending. prepareForRemovalAttempt(true) runs on the control's
                                // thread through Invoke.
                                if (quarantineRebootRequired)
                                {
                                    showRemovalProgress(Globalization.activeScanFileCouldNotBeRemoved);
                                    item.isRemoved = true;
                                    item.isPendingRemoval = true;

                                    this.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                                    {
                                        item.prepareForRemovalAttempt(true);
                                    }));

                                    item.showHidePendingRemoval(false);
                                }
                                else
                                {
                                    // Without a reboot the item is simply marked removed and
                                    // prepared with false.
                                    showRemovalProgress(Globalization.activeScanErrorReleaseAfterRemovalAction);
                                    item.isRemoved = true;
                                    item.prepareForRemovalAttempt(false);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logging.logAPIProgress("ctlScanResults", "setLastState", "fail", Globalization.activeScanErrorSettingAfterRemovalAction + f, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.logAPIProgress("ctlScanResults", "RemoveFileFunct", "removeFiles_Final", Globalization.activeScanErrorDetermingIfFileWasRemovedFully + f, ex);
                    }
                    // Reached after any branch, including when the inner catch has logged an
                    // error.
                    showRemovalProgress(Globalization.activeScanFinishedAttemptingToRemoveFile);
                }
            }
            catch (Exception ex)
            {
                Logging.logAPIProgress("ctlScanResults", "RemoveFileFunct", "removeFiles", Globalization.activeScanErrorAttemptingToRemoveFile + FilePath, ex);
            }
        }

        /// <summary>
        /// Only forwards the path as progress text, and ignores any error from showing it.
        /// </summary>
        private void updateStatusFromRemoval(string FilePath)
        {
            try
            {
                showRemovalProgress(FilePath);
            }
            catch { }
        }

        /// <summary>
        /// Updates every item whose scan determination equals the given one. Each item has its own
        /// try block, so one failing item does not stop the rest.
        /// </summary>
        internal void updateDetectionStatusForDetermination(bool isPendingSafeMode, Reason.mpEngine.ScanObject.ScanDeterminations determination)
        {
            try
            {
                foreach (Control i in flowPanelDeletections.Controls)
                {
                    try
                    {
                        if (i is ctlScanResults_Item)
                        {
                            if (((ctlScanResults_Item)i).detectedFileObject.ScanObject.ScanDetermination.Equals(determination))
                            {
                                ((ctlScanResults_Item)i).showHidePendingRemoval(isPendingSafeMode);
                            }
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ef)
            {
                Logging.logAPIProgress("ctlScanResults", "FileObject[ctlScanResults]", "showHideAll", "Error updating detection status", ef);
            }
        }


        #endregion Removal Logic

        /// <summary>
        /// Returns the status of the first item whose path matches ignoring case. Returns "" when
        /// there is no match or when an error is logged.
        /// </summary>
        private string getCurrentStatusByFilePath(string FilePath)
        {
            string r = "";

            try
            {
                foreach (Control i in flowPanelDeletections.Controls)
                {
                    if (i is ctlScanResults_Item)
                    {
                        if (((ctlScanResults_Item)i).detectedFileObject.FilePath.Equals(FilePath, StringComparison.OrdinalIgnoreCase))
                        {
                            r = ((ctlScanResults_Item)i).getCurrentStatus();
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logging.logAPIProgress("ctlScanResults", "FileObject[ctlScanResults]", "getCurrentStatusByFilePath", "Error getting Current Status: " + FilePath, e);
            }

            return r;
        }

        #region my user drawn sort and sort by group header

        /// <summary>
        /// These key selectors feed ordering. The object overloads cast to FileObject and throw for
        /// any other type. sortByCompany returns FilePublisher, the same key as sortByPublisher.
        /// </summary>
        private static Reason.mpEngine.ScanObject.ScanDeterminations sortByDeterminationSeverity(KeyValuePair<Reason.mpEngine.ScanObject.ScanDeterminations, List<Reason.mpEngine.FileObject>> f) { return f.Key; }

        private static int sortByDetectionCount(object fileObject) { return ((Reason.mpEngine.FileObject)fileObject).ScanObject.ScanDetections.Count; }

        private static string sortByPublisher(object fileObject) { return ((Reason.mpEngine.FileObject)fileObject).FilePublisher; }

        private static string sortByCompany(object fileObject) { return ((Reason.mpEngine.FileObject)fileObject).FilePublisher; }

        #endregion my user drawn sort and sort by group header

        /// <summary>
        /// Picks the header suffix and summary text from statSendFilesCount. For example, with
        /// count 1 the summary uses the singular verb form and an empty indicator suffix, while
        /// with count 3 it uses the plural forms. The time shown is the current time plus 75
        /// minutes. Afterwards the detections panel is hidden, the no-detections panel is shown,
        /// and the quarantine button is hidden if it exists.
        /// </summary>
        private void setStatus()
        {
            lblNoDetectionsHeader.Text = Globalization.ScanPage_Header + (oResultsBulkScan.statSendFilesCount > 0 ? Globalization.ScanPage_Header_existingDetections : Globalization.ScanPage_Header_noDetections);
            if (oResultsBulkScan.statSendFilesCount > 0)
            {
                lblNoDetectionsText.Text = string.Format(Globalization.ScanPage_findingsListed,
                    oResultsBulkScan.statSendFilesCount == 1 ? Globalization.ScanPage_isAndThe : Globalization.ScanPage_are,
                    oResultsBulkScan.statSendFilesCount,
                    oResultsBulkScan.statSendFilesCount == 1 ? "" : Globalization.ScanPage_Indicators,
                    Environment.NewLine,
                    Environment.NewLine,
                    DateTime.Now.AddMinutes(75d).ToShortTimeString(),
                    Environment.NewLine);
            }
            else
            {
                lblNoDetectionsText.Text = Globalization.ScanPage_NoIndicators;
            }

            panelDetectionsOuter.Visible = false;
            panelNoDetections.Visible = true;
            if (cmdQuarantine != null)
            {
                cmdQuarantine.Visible = false;
            }
        }

        /// <summary>
        /// Disabling the panel also disables every item control inside it until enableDetections
        /// runs.
        /// </summary>
        private void disableDetections()
        {
            flowPanelDeletections.Enabled = false;
        }

        /// <summary>
        /// Only shows the removal progress panel; showHideRemoveHide is the call that hides it.
        /// </summary>
        private void showHideRemove()
        {
            panelRemovingProgress.Visible = true;
        }

        /// <summary>
        /// Only hides the actions panel; showHideActionsDisplay shows it again.
        /// </summary>
        private void showHideActions()
        {
            panelActions.Visible = false;
        }

        /// <summary>
        /// Assumes cmdQuarantine is set, unlike setStatus, which checks it for null first.
        /// </summary>
        private void disableQuarantine()
        {
            cmdQuarantine.Enabled = false;
        }

        private void enableDetections()
        {
            flowPanelDeletections.Enabled = true;
        }

        private void showHideRemoveHide()
        {
            panelRemovingProgress.Visible = false;
        }

        private void showHideActionsDisplay()
        {
            panelActions.Visible = true;
        }

        private void enableQuarantine()
        {
            cmdQuarantine.Enabled = true;
        }

        /// <summary>
        /// Static because it only reaches the main form through Program.ofrmMain.
        /// </summary>
        private static void showDown()
        {
            Program.ofrmMain.showScanActiveMenu();
        }

        #region Passive Submission Service

        /// <summary>
        /// The parameter state is not used. The successes and failures are sent in separate try blocks
        /// so that an error in one submission does not stop the other. An empty list is not sent at
        /// all.
        /// </summary>
        private void sendQurantineStatus(object state)
        {
            try
            {
                if (qurantinedSHA1s_Successes.Count > 0)
                {
                    // The true argument marks these hashes as successes. The lists are not cleared
                    // afterwards, so a second call sends the same hashes again.
                    Reason.mpEngine.APIManager.sendRemovalResultsMulti(qurantinedSHA1s_Successes, true);
                }
            }
            catch (Exception e)
            {
                Logging.logAPIProgress("ctlScanResults", "finished_network_submit", "sendSuccesses", "Unexpected error submitting quaratine results", e);
            }

            try
            {
                if (qurantinedSHA1s_Failures.Count > 0)
                {
                    // The false argument marks these hashes as failures, and this block runs even
                    // if the success submission threw.
                    Reason.mpEngine.APIManager.sendRemovalResultsMulti(qurantinedSHA1s_Failures, false);
                }
            }
            catch (Exception e)
            {
                Logging.logAPIProgress("ctlScanResults", "finished_network_submit", "sendFailures", "Unexpected error submitting quaratine results", e);
            }
        }

        #endregion Passive Submission Service
    }
}
