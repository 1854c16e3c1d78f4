/*
 * Fills the scan results control from the bulk scan results held in oResultsBulkScan. It sets the
 * summary count labels, then the new-scan link text and tooltip according to the rescan queue, and
 * finally shows either a grouped list of detections or a no-detections panel. displayScanResults
 * builds the list by adding a header through addDetectionResultsGroupHeader for each determination
 * group and then one item per file through addDetectionComplaint. Item controls are named with
 * GUID strings, and findDetectionCtlAndCollapse relies on those 36-character names to tell items
 * apart from group headers when it collapses every item but one. Program.IsWorking is cleared
 * after the main try block, so an error that is caught and logged there still clears it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ixraRa.BaseControls;
using Reason.mpEngine;

namespace ixraRa
{
    internal partial class ctlScanResults : UserControl
    {
        /// <summary>
        /// Rebuilds every label, tooltip and panel from the current results and queue state, so
        /// calling it again refreshes the display; a failure anywhere in the main block is logged
        /// and leaves the display partly updated.
        /// </summary>
        internal void displayScanResults(bool allowRescan)
        {
            try
            {
                DateTime startScanDate;
                int countRescansPending;
                int numberGroups;
                int numberFiles;
                var countRescansReady = default(int);
                startScanDate = oResultsBulkScan.statTimeStart;
                // The current time is taken once, so both ten-year checks here and before the
                // open-hours note compare against the same instant.
                DateTime now = DateTime.Now;
                // Only the header text depends on this check; the count labels below are filled
                // either way.
                if (startScanDate < now.AddYears(-10))
                {
                    lblHeader.Text = "Threat protection started";
                }

                // The "###,###,##0" format groups the thousands and still shows a zero count as "0".
                lblFilesScanned.Text = "  " + oResultsBulkScan.statFilesCount.ToString("###,###,##0");
                lblProcessesScanned.Text = "  " + oResultsBulkScan.statProcessesCount.ToString("###,###,##0") + " processes, and " + oResultsBulkScan.statModulesCount.ToString("###,###,##0") + " process modules";
                lblStartupsScanned.Text = "  " + oResultsBulkScan.statASEPsCount.ToString("###,###,##0");

                // Pending counts the whole rescan queue, while ready counts only the entries that
                // can be rescanned now.
                countRescansPending = FileScanManager.getRescanQueue().Count();
                countRescansReady = FileScanManager.readyRescanQueue().Count;

                // When every queued rescan is ready, the files label adds "+ N rescans"; otherwise
                // it shows the pending total, e.g. 5 pending with 2 ready gives "+ 5 rescans
                // pending". With nothing pending the label is left as the plain count.
                if (countRescansPending > 0)
                {
                    if (countRescansReady == countRescansPending)
                    {
                        lblFilesScanned.Text = lblFilesScanned.Text + " + " + countRescansReady.ToString() + " rescans";
                    }
                    else
                    {
                        lblFilesScanned.Text = lblFilesScanned.Text + " + " + countRescansPending.ToString() + " rescans pending";
                    }
                }

                // A ready rescan takes priority over a pending one for the link text. In both
                // messages a count of 1 gives "file" and any other count gives "files", and the
                // "&" makes "n" the link's access key.
                if (countRescansReady > 0)
                {
                    lnkHeaderNewScan.Text = "Start &new scan (" + countRescansReady.ToString() + " previously detected file" + (countRescansReady == 1 ? "" : "s") + " are ready for a rescan)";
                    ctlToolTip1.SetToolTip(lnkHeaderNewScan, @"
<p class=""toolTipHeader"">" + countRescansReady.ToString() + " previously detected file" + (countRescansReady == 1 ? "" : "s") + @":</p>" + Environment.NewLine + @"<p class=""toolTip"">
Most files reported as previously detected will need to be rescanned in order to accurately determine whether they are still considered malicious.
<br /><br />
Threat Protection will do this <b>automatically</b>, but you may <i>start a new scan immediately</i> if you wish.
</p>");
                }
                else if (countRescansPending > 0)
                {
                    // The tooltip shows the current time and asks to check back in 30 minutes.
                    lnkHeaderNewScan.Text = "Start &new scan (" + countRescansPending.ToString() + " previously detected file" + (countRescansPending == 1 ? "" : "s") + " will be rescanned soon)";
                    // The time is written into the tooltip text when it is built, so it stays
                    // fixed until this method runs again.
                    ctlToolTip1.SetToolTip(lnkHeaderNewScan, @"
<p class=""toolTipHeader"">" + countRescansPending.ToString() + " previously detected file" + (countRescansPending == 1 ? "" : "s") + @":</p>" + Environment.NewLine + @"<p class=""toolTip"">
Most files reported as previously detected will need to be rescanned in order to accurately determine whether they are still considered malicious.
<br /><br />
Threat protection will do this automatically, but <b>you may start a new scan immediately</b> if you wish.
<br /><br />
It is currently " + DateTime.Now.ToString("h:mm tt") + @". 
<br />
Please check back in 30 minutes for automatic rescan.
</p>");
                }
                else
                {
                    lnkHeaderNewScan.Text = "Start &new scan";
                    ctlToolTip1.SetToolTip(lnkHeaderNewScan, @"
<p class=""toolTipHeader"">Start new scan:</p>
<p class=""toolTip"">Click to start a new scan now</p>");
                }

                // The save tooltip does not depend on the results and is set to the same text on
                // every call.
                ctlToolTip1.SetToolTip(lnkHeaderSave, @"
<p class=""toolTipHeader"">Save scan results:</p>
<p class=""toolTip"">Click to save a hypertext file containing information regarding successful and unsuccessful objective completion.</p>");

                // Detections and no-detections are shown as two panels, and exactly one of them is
                // made visible in each branch.
                if (oResultsBulkScan.detectedFileObjects_byScanDetermination.Count() > 0)
                {
                    panelDetectionsOuter.Visible = true;
                    panelNoDetections.Visible = false;

                    if (cmdQuarantine != null)
                    {
                        cmdQuarantine.Visible = true;
                    }

                    numberGroups = 0;
                    numberFiles = 0;
                    // Groups are listed in descending order of their determination value.
                    // numberGroups counts only the groups that are actually shown, so the first
                    // displayed header is the one passed isFirst.
                    foreach (var thisDetFoundGroup in oResultsBulkScan.detectedFileObjects_byScanDetermination.OrderByDescending(sd => sd.Key))
                    {
                        // Each group has its own try, so an error stops only the rest of that
                        // group and the following groups are still listed.
                        try
                        {
                            // Worrisome groups get no header and add nothing to the count.
                            if (thisDetFoundGroup.Key == ScanObject.ScanDeterminations.Worrisome)
                                continue;

                            numberGroups++;
                            addDetectionResultsGroupHeader(thisDetFoundGroup.Key, (numberGroups == 1));

                            // Files are ordered by scan source (descending), then display path,
                            // then file name. Null entries and system paths are skipped here,
                            // which matches the count that addDetectionResultsGroupHeader puts on
                            // each header.
                            foreach (FileObject f in thisDetFoundGroup.Value.OrderByDescending(fo => fo.ScanSource).ThenBy(fo => fo.DisplayPath).ThenBy(fo => fo.FileName))
                            {
                                if (f == null)
                                    continue;

                                if (!CommonStatic.IsSystemPath(f.FilePath))
                                {
                                    numberFiles++;
                                    addDetectionComplaint(f);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // After all items are added, the selection is cleared and the panel is laid
                    // out once to place the new controls.
                    clearDetectionSelection();
                    flowPanelDeletections.PerformLayout();

                    try
                    {
                        if (countRescansReady > 0)
                        {
                            if (allowRescan == true)
                            {
                                ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object state)
                                {
                                    try
                                    {
                                        Thread.Sleep(500);
                                    }
                                    catch
                                    {
                                    }
                                }));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // These two empty bullets stay in place only when nothing is pending and
                    // statSendFilesCount is zero; the branches below replace them.
                    lblNoDetectionsText.Text = @"• " + Environment.NewLine + @"• ";

                    if (countRescansPending > 0)
                    {
                        lblNoDetectionsHeader.Text = "No detections in previous scan results";
                        // The number shown is statSendFilesCount, not the queue count, e.g. 1
                        // gives "There is 1 previously detected file ... if it is still considered
                        // malicious".
                        lblNoDetectionsText.Text = $@"• There {(oResultsBulkScan.statSendFilesCount == 1 ? "is" : "are")} {oResultsBulkScan.statSendFilesCount.ToString()} previously detected file{(oResultsBulkScan.statSendFilesCount == 1 ? "" : "s")} currently being rescanned, to determine if {(oResultsBulkScan.statSendFilesCount == 1 ? "it is" : "they are")} still considered malicious{Environment.NewLine}";
                    }
                    else if (oResultsBulkScan.statSendFilesCount > 0)
                    {
                        lblNoDetectionsHeader.Text = "No new detections found";
                        lblNoDetectionsText.Text = $@"• There {(oResultsBulkScan.statSendFilesCount == 1 ? "is" : "are")} {oResultsBulkScan.statSendFilesCount.ToString()} previously detected file{(oResultsBulkScan.statSendFilesCount == 1 ? "" : "s")} currently being rescanned, to determine if still considered malicious{Environment.NewLine}{Environment.NewLine}
It is currently {DateTime.Now.ToShortTimeString()}. Please check back in 45 minutes for results of the scan in-processing.{Environment.NewLine}{Environment.NewLine}";
                    }

                    // This is the time since the recorded scan start. A start time more than ten
                    // years back was never recorded, as for the header above, and gets no note.
                    var scanTime = new TimeSpan(DateTime.Now.Ticks - startScanDate.Ticks);
                    // Example: a start 4.6 hours ago passes the three-hour test and is rounded to
                    // "open for 5 hours". Math.Round rounds halves to even, so 2.5 would become 2.
                    if (scanTime.TotalHours > 3 && startScanDate >= now.AddYears(-10))
                    {
                        lblNoDetectionsText.Text = lblNoDetectionsText.Text + $"{Environment.NewLine}{Environment.NewLine}- Note:  This page has been open for {Math.Round(scanTime.TotalHours, 0).ToString()} hours.  To start a new scan, close this window and click on the herdProtect short-cut icon on the desktop.";
                    }

                    // Hiding the detections panel also hides the quarantine button when one
                    // exists.
                    panelDetectionsOuter.Visible = false;
                    panelNoDetections.Visible = true;

                    if (cmdQuarantine != null)
                    {
                        cmdQuarantine.Visible = false;
                    }
                }
            }
            catch (Exception err)
            {
                CommonStatic.LogError("UI", "displayScanResults()", "Failed to display scan results", "", err);
            }

            Program.IsWorking = false;
        }

        /// <summary>
        /// Collapses every expanded detection item except the one named, then scrolls that one into
        /// view. Layout is suspended during the loop so that all collapses are laid out in a single
        /// pass.
        /// </summary>
        internal void findDetectionCtlAndCollapse(string controlName)
        {
            Control thisControl = default;
            try
            {               
                flowPanelDeletections.SuspendLayout();

                foreach (var thisControl_ in flowPanelDeletections.Controls)
                {
                    thisControl = (Control)thisControl_;
                    if (thisControl.Name == controlName)
                        continue;

                    // Only item controls carry 36-character GUID names; header names such as
                    // "detectionHeaderItem_3" are shorter, so the cast below is reached only for
                    // items.
                    if (thisControl.Name.Length != 36)
                        continue;

                    if (((ctlScanResults_Item)thisControl).IsExpanded)
                        ((ctlScanResults_Item)thisControl).setCollapsed();
                }

                // ResumeLayout(false) skips the pending layout because PerformLayout on the next
                // line runs it explicitly.
                flowPanelDeletections.ResumeLayout(false);
                flowPanelDeletections.PerformLayout();
                // If no control has the given name, Find returns an empty array and indexing it
                // throws, which the catch logs.
                flowPanelDeletections.ScrollControlIntoView(flowPanelDeletections.Controls.Find(controlName, false)[0]);
            }
            catch (Exception err)
            {
                CommonStatic.LogError("UI", "findDetectionCtlAndCollapse()", "Failed to proceed with quarantine", "", err);
            }
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so it appears under its own name in
        /// stack traces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addDetectionComplaint(FileObject fileObject)
        {
            try
            {
                ctlScanResults_Item oDetection = new ctlScanResults_Item(fileObject);
                // Guid.ToString() gives a 36-character hyphenated string, and
                // findDetectionCtlAndCollapse uses that length to recognize items.
                oDetection.Name = Guid.NewGuid().ToString();
                flowPanelDeletections.Controls.Add(oDetection);
                // The height is set only after the item is added to the panel, so each new item
                // starts collapsed.
                oDetection.Height = oDetection.HeighCollapsed;
            }
            catch (Exception err)
            {
                CommonStatic.LogError("clsScannerForm", "addDetectionComplaint()", "Failed", "", err);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void addDetectionResultsGroupHeader(ScanObject.ScanDeterminations determination, bool isFirst)
        {
            try
            {
                // The header counts the items listed under it: the display loop skips null entries
                // and system paths.
                ctlScanResults_ItemsHeader oDeterminationHeader = new ctlScanResults_ItemsHeader(determination, oResultsBulkScan.detectedFileObjects_byScanDetermination[determination].Count(f => f != null && !CommonStatic.IsSystemPath(f.FilePath)));

                // The name is built from the determination's integer value, so each group header
                // gets a distinct name that is never 36 characters long.
                oDeterminationHeader.Name = "detectionHeaderItem_" + ((int)determination).ToString();

                // Only the first header loses its margin, so the list starts flush with the top of
                // the panel while later headers keep their spacing.
                if (isFirst == true)
                    oDeterminationHeader.Margin = new Padding(0, 0, 0, 0);

                flowPanelDeletections.Controls.Add(oDeterminationHeader);
            }
            catch (Exception err)
            {
                CommonStatic.LogError("clsScannerForm", "addDetectionResultsGroupHeader()", "Failed", "", err);
            }
        }
    }
}
