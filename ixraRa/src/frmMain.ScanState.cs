/*
 * Drives the main form's scan view and the running detection count shown during a scan.
 * ScanStateChanged picks one of three screens: the welcome or cancelled panel, an error summary
 * when the critical count exceeds five, or a freshly built results control. ResetScan and
 * RefreshScanView both end up calling it, and ResetScan disposes the results control held in
 * octlScanResults. AllowedToExit reads that same control to decide whether the form may close,
 * while CloudStateChanged adds to totalDetections and updates the threat label through Invoke.
 */
using Reason.mpEngine;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Security.Principal;

namespace ixraRa
{
    internal partial class frmMain : frmBase 
    {
        /// <summary>
        /// The static FileScanManager.cancelBulkScan flag is checked before the critical count, so
        /// a cancelled scan shows the welcome panel even when showWelcome is false. The results
        /// control is built only when neither of the first two branches applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanStateChanged(bool showWelcome, bool canCancel)
        {
            try
            {
                panelScan.Visible = false;

                // RefreshScanView(false) still lands here after a cancel, because the cancel flag
                // alone is enough to select this branch.
                if (showWelcome || Reason.mpEngine.FileScanManager.cancelBulkScan)
                {
                    cmdScan.Text = Program.oResourceManager.GetString("cmdScanNow");
                    cmdScan.Enabled = true;
                    cmdScan.Visible = true;
                    cmdScan.Font = Program.oResourceManager.ButtonFont;
                    UpdateLastScanInfo();
                    UpdateStatusCloud();
                    panelInfo.Visible = true;
                    panelInfo.BringToFront();
                    imgCloud.Visible = true;
                    imgMenuHome.Visible = false;

                    // The label text changes only on cancel. Otherwise it keeps whatever text it
                    // already had.
                    if (Reason.mpEngine.FileScanManager.cancelBulkScan)
                    {
                        lblScanWelcome.Text = "Scan cancelled.";
                    }
                    lblScanWelcome.ForeColor = Color.FromArgb(220, 220, 220);
                    // For a form 600 pixels high, the panel starts at Top 330.
                    panelScanWelcome.Top = this.Height - 270;
                    panelScanWelcome.Visible = true;
                    panelScan.Visible = false;

                    // The label fades from light gray to dark gray over 150 ms. At the same time
                    // the panel slides from Height-270 to Height-232, 38 pixels down over 200 ms,
                    // so a 600-pixel form ends at Top 368.
                    animationManager1.Add(new PropertyAnimation("ForeColor", lblScanWelcome, Color.FromArgb(51, 51, 51), new TimeSpan(0, 0, 0, 0, 150), new ColorAnimator()));
                    animationManager1.Add(new PropertyAnimation("Top", panelScanWelcome, this.Height - 232, new TimeSpan(0, 0, 0, 0, 200), new IntegerAnimator()));
                }
                else if (Convert.ToInt32(oResultsBulkScan.errorCritical) > 5)
                {
                    // This branch runs when errorCritical converts to more than 5. A value of 6
                    // gives the error summary, while 5 falls through to the results view.
                    cmdScan.Text = Program.oResourceManager.GetString("cmdScanNow");
                    cmdScan.Enabled = true;
                    cmdScan.Visible = true;
                    cmdScan.Font = Program.oResourceManager.ButtonFont;

                    lblScanWelcome.Text = Program.oResourceManager.GetString("lblCompleteBulkScanTitle") + Environment.NewLine + Environment.NewLine +
                        Program.oResourceManager.GetString("lblScanCompleteFilesScanned") + oResultsBulkScan.errorCritical + Program.oResourceManager.GetString("lblScanCompleteFileScansFoundMalicious");
                    lblScanWelcome.ForeColor = Color.FromArgb(220, 220, 220);
                    panelScanWelcome.Top = this.Height - 270;
                    panelScanWelcome.Visible = true;
                    panelScan.Visible = false;

                    animationManager1.Add(new PropertyAnimation("ForeColor", lblScanWelcome, Color.FromArgb(51, 51, 51), new TimeSpan(0, 0, 0, 0, 150), new ColorAnimator()));
                    animationManager1.Add(new PropertyAnimation("Top", panelScanWelcome, this.Height - 232, new TimeSpan(0, 0, 0, 0, 200), new IntegerAnimator()));

                    // This repeats the critical count from the label and adds GetScanSummary and
                    // an issue notice in a Hand-icon box.
                    ShowMessageBox(Program.oResourceManager.GetString("lblScanCompleteFilesScanned") + oResultsBulkScan.errorCritical + Program.oResourceManager.GetString("lblCompleteMessage") +
                        GetScanSummary() + Environment.NewLine + Environment.NewLine + Program.oResourceManager.GetString("lblScanErrHadIssue"),
                        Program.oResourceManager.GetString("lblCompleteBulkScanTitle"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand, false);
                }
                else
                {
                    cmdScan.Visible = false;

                    // Each call creates a new results control for oResultsBulkScan. canCancel is
                    // passed straight to it.
                    octlScanResults = new ctlScanResults(oResultsBulkScan, canCancel);
                    octlScanResults.Location = new Point(14, 64);
                    //For some reason if you set this before the other stuff happens, the anchor doesn't happen
                    octlScanResults.Size = new Size(this.Width - 28, this.Height - 78);
                    octlScanResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    this.Controls.Add(octlScanResults);
                    octlScanResults.BringToFront();
                    octlScanResults.MouseClick += new MouseEventHandler(octlScanResults_MouseClick);

                    // imgCloud is null-checked here but used directly in the other branches.
                    if (imgCloud != null)
                    {
                        imgCloud.Visible = false;
                    }
                    imgMenuHome.Visible = true;

                    // This message appears only while the ScanResultsMessageShown setting converts
                    // to 0. Writing "1" afterwards stops it from showing again.
                    if (Convert.ToInt32(Program.ReadSetting("ScanResultsMessageShown")) == 0)
                    {
                        // The behaviors sentence is appended only when detectedFileObjects has at
                        // least one entry.
                        ShowMessageBox(Program.oResourceManager.GetString("lblScanCompleteFileScansFoundMalicious") +
                            (oResultsBulkScan.detectedFileObjects.Count > 0 ? Environment.NewLine + Environment.NewLine + Program.oResourceManager.GetString("lblScanCompleteFileScansBehaviorsDetected") : ""),
                            Program.oResourceManager.GetString("lblScanCompleteFileScansFoundMaliciousTitle"), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
                        Program.WriteSetting("ScanResultsMessageShown", "1");
                    }
                }
            }
            catch (Exception oEx)
            {
                // panelScan is hidden first, so a failure partway through can leave neither panel
                // visible.
                MessageHandler.HandleException("frmMain", "ScanStateChanged", "function ScanStateChanged", "EXCEPTION", oEx);
            }
        }

        /// <summary>
        /// The welcome state is redrawn before the old results control is disposed.
        /// ScanStateChanged(true, ...) also calls UpdateLastScanInfo a second time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ResetScan()
        {
            try
            {
                HideScanPanels();
                UpdateLastScanInfo();

                ScanStateChanged(true, true);

                if (octlScanResults != null)
                {
                    // The disposed control stays referenced in octlScanResults, so AllowedToExit
                    // still reads it afterwards.
                    octlScanResults.Dispose();
                }
                imgCloud.Visible = true;
                imgMenuHome.Visible = false;
            }
            catch (Exception oEx)
            {
                MessageHandler.HandleException("frmMain", "ResetScan", "function ResetScan", "EXCEPTION", oEx);
            }
        }

        /// <summary>
        /// This returns true only when a results control exists, is not Busy and HasLogs. Every
        /// other path, including an exception, returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool AllowedToExit()
        {
            try
            {
                if (octlScanResults != null)
                {
                    if (octlScanResults.Busy)
                    {
                        return false;
                    }
                    else if (octlScanResults.HasLogs)
                    {
                        return true;
                    }

                    return false;
                }
                return false;
            }
            catch (Exception oEx)
            {
                MessageHandler.HandleException("frmMain", "AllowedToExit", "function AllowedToExit", "EXCEPTION", oEx);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RefreshScanView(bool showWelcome)
        {
            try
            {
                // ResetScan runs first, so the view passes through the welcome state and loses the
                // old results control before either branch runs.
                ResetScan();

                if (showWelcome)
                {
                    // The last-scan link is set to white in all three link states before the
                    // welcome screen is shown.
                    lnkInfoLastScan.ForeColor = Color.White;
                    lnkInfoLastScan.LinkColor = Color.White;
                    lnkInfoLastScan.ActiveLinkColor = Color.White;
                    ShowScanWelcome();
                }
                else
                {
                    // Unless the cancel flag is set, this builds a new results control or shows
                    // the error summary.
                    ScanStateChanged(false, true);
                }
            }
            catch (Exception oEx)
            {
                MessageHandler.HandleException("frmMain", "RefreshScanView", "function RefreshScanView", "EXCEPTION", oEx);
            }
        }

        /// <summary>
        /// The result is counted only when the cast ScanDetermination value is above 0. Low-risk
        /// objects are left out unless ReportLowRiskDetections is enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloudStateChanged(FileObject oFileObject)
        {
            bool FileDetected;

            try
            {
                if ((int)oFileObject.ScanObject.ScanDetermination > 0)
                {
                    FileDetected = true;
                    if (!Program.IsSettingEnabled("ReportLowRiskDetections") && oFileObject.IsLowRisk)
                    {
                        FileDetected = false;
                    }

                    if (FileDetected)
                    {
                        // The counter is incremented on the calling thread. Only the label update
                        // is marshalled to the thread that owns the label.
                        totalDetections += 1;
                        lblStatusDetection.Invoke(new MethodInvoker(() =>
                        {
                            lblStatusDetection.Visible = true;
                            // With totalDetections at 3, the label reads "3 Threats".
                            lblStatusDetection.Text = totalDetections + " Threats";
                        }));
                    }
                }
            }
            catch (Exception oEx)
            {
                // A failed Invoke, for example after the label is disposed, lands here after
                // totalDetections has already been incremented.
                MessageHandler.HandleException("frmMain", "CloudStateChanged", "function CloudStateChanged", "EXCEPTION", oEx);
            }
        }
    }
}
