/*
 * Reacts to callbacks from the scanning engine by updating the main form. Stage changes swap which
 * animated stage label is shown and toggle a spinner; progress reports set a status label and a
 * clamped percentage; per-file reports feed file sizes to a graph and show or hide the per-file
 * panel. setFileInformation and clearAnalysisArea share the isFileAnalyzing flag, so the panel is
 * hidden only after it was shown. The remaining members keep the quarantine header link in step
 * with the quarantine count, open the quarantine dialog, and paint the footer of panelMain.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Reason.mpEngine;
using Reason.mpEngine.Utilities;
using stageBulkScan = Reason.mpEngine.FileScanManager.stageBulkScan;

namespace ixraRa
{
    partial class frmMain : frmBase
    {
        #region Callback functions from mpEngine.dll
        /// <summary>
        /// Walks the stage labels in the order Scanning, ScanningRegistry, Heuristics, CloudLookup,
        /// Processing. Each branch fades the previous stage's label to white over 100 ms and hides
        /// it, then shows the next label and fades it to dark gray over 150 ms. A branch therefore
        /// expects the label of the stage before it to be the visible one. Any other stage value
        /// only records the stage and updates the progress control. The spinner is shown for
        /// Heuristics and Processing and hidden for the other three stages.
        /// </summary>
        private void BulkScan_StageUpdate(stageBulkScan stage)
        {
            try
            {
                // Recorded before any UI work, so the stage is saved even if the progress or
                // animation calls below throw.
                currentStageBulkScan = stage;

                updateFileProgress(ctlProgress1, stage);

                if(stage == stageBulkScan.Scanning)
                {
                    // With a window handle the spinner is changed through the invoke helper;
                    // without one setControlVisible is used instead. The same pattern repeats in
                    // every branch.
                    if(isControlHandleCreated(loadStatusSpinnerConnect))
                        invokeControlFromThread(loadStatusSpinnerConnect, (MethodInvoker)delegate { loadStatusSpinnerConnect.Visible = false; });
                    else
                        setControlVisible(loadStatusSpinnerConnect, false);

                    // show scanning label for scan of files
                    animationManager1.RunAsync(new AnimationSequence(
                                                                    new Animation[] {
                                                                                    new PropertyAnimation("Visible", lblStageScan, true),
                                                                                    new PropertyAnimation("ForeColor", lblStageScan, Color.FromArgb(51, 51, 51), TimeSpan.FromMilliseconds(150), new ColorAnimator())
                                                                                    }));
                }
                else if(stage == stageBulkScan.ScanningRegistry)
                {
                    if(isControlHandleCreated(loadStatusSpinnerConnect))
                        invokeControlFromThread(loadStatusSpinnerConnect, (MethodInvoker)delegate { loadStatusSpinnerConnect.Visible = false; });
                    else
                        setControlVisible(loadStatusSpinnerConnect, false);

                    // animate out scanning label for scan of registry keys
                    animationManager1.RunAsync(new AnimationSequence(new Animation[] {
                                                                                     new PropertyAnimation("ForeColor", lblStageScan, Color.FromArgb(255, 255, 255), TimeSpan.FromMilliseconds(100), new ColorAnimator()),
                                                                                     new PropertyAnimation("Visible", lblStageScan, false),
                                                                                    
                                                                                     new PropertyAnimation("Visible", lblStageScanASEPs, true),
                                                                                     new PropertyAnimation("ForeColor", lblStageScanASEPs, Color.FromArgb(51, 51, 51), TimeSpan.FromMilliseconds(150), new ColorAnimator())
                                                                                    }));
                }
                else if(stage == stageBulkScan.Heuristics)
                {
                    if(isControlHandleCreated(loadStatusSpinnerConnect))
                        invokeControlFromThread(loadStatusSpinnerConnect, (MethodInvoker)delegate { loadStatusSpinnerConnect.Visible = true; });
                    else
                        setControlVisible(loadStatusSpinnerConnect, true);

                    // animate out scanning label for registry and show connecting label
                    animationManager1.RunAsync(new AnimationSequence(new Animation[] {
                                                                                     new PropertyAnimation("ForeColor", lblStageScanASEPs, Color.FromArgb(255, 255, 255), TimeSpan.FromMilliseconds(100), new ColorAnimator()),
                                                                                     new PropertyAnimation("Visible", lblStageScanASEPs, false),

                                                                                     new PropertyAnimation("Visible", lblStageConnect, true), 
                                                                                     new PropertyAnimation("ForeColor", lblStageConnect, Color.FromArgb(51, 51, 51), TimeSpan.FromMilliseconds(150), new ColorAnimator())
                                                                                    }));
                }
                else if(stage == stageBulkScan.CloudLookup)
                {
                    if(isControlHandleCreated(loadStatusSpinnerConnect))
                        invokeControlFromThread(loadStatusSpinnerConnect, (MethodInvoker)delegate { loadStatusSpinnerConnect.Visible = false; });
                    else
                        setControlVisible(loadStatusSpinnerConnect, false);

                    // animate out connecting and show verdicts
                    animationManager1.RunAsync(new AnimationSequence(new Animation[] {
                                                                                     new PropertyAnimation("ForeColor", lblStageConnect, Color.FromArgb(255, 255, 255), TimeSpan.FromMilliseconds(100), new ColorAnimator()),
                                                                                     new PropertyAnimation("Visible", lblStageConnect, false),

                                                                                     new PropertyAnimation("Visible", lblStageAnalysis, true),
                                                                                     new PropertyAnimation("ForeColor", lblStageAnalysis, Color.FromArgb(51, 51, 51), TimeSpan.FromMilliseconds(150), new ColorAnimator())
                                                                                    }));
                }
                else if(stage == stageBulkScan.Processing)
                {
                    if(isControlHandleCreated(loadStatusSpinnerConnect))
                        invokeControlFromThread(loadStatusSpinnerConnect, (MethodInvoker)delegate { loadStatusSpinnerConnect.Visible = true; });
                    else
                        setControlVisible(loadStatusSpinnerConnect, true);

                    // show last label and colorize progress
                    animationManager1.RunAsync(new AnimationSequence(new Animation[] {
                                                                                     new PropertyAnimation("ForeColor", lblStageAnalysis, Color.FromArgb(255, 255, 255), TimeSpan.FromMilliseconds(100), new ColorAnimator()),
                                                                                     new PropertyAnimation("Visible", lblStageAnalysis, false),

                                                                                     new PropertyAnimation("Visible", lblStagePost, true),
                                                                                     new PropertyAnimation("ForeColor", lblStagePost, Color.FromArgb(51, 51, 51), TimeSpan.FromMilliseconds(150), new ColorAnimator())
                                                                                    }));

                    // Only the Processing stage touches panelScanFile. It gets a light gray
                    // background when its handle exists, and is hidden otherwise. Errors here are
                    // swallowed so they never reach the outer log.
                    try
                    {
                        if(isControlHandleCreated(panelScanFile))
                            invokeControlFromThread(panelScanFile, (MethodInvoker)delegate { panelScanFile.BackColor = Color.FromArgb(224, 224, 224); });
                        else
                            setControlVisible(panelScanFile, false);
                    }
                    catch { }
                }
            }
            catch(Exception ex)
            {
                // stage.ToString() writes the enum member's name into the log text.
                writeError("FileScan Callback", "BulkScan_StageUpdate", "", "Stage Provided (uint): " + stage.ToString(), ex);
            }
        }

        /// <summary>
        /// Sets the status text to details unchanged, then pushes the percentage to the progress
        /// control.
        /// </summary>
        private void BulkScan_ScanProgressUpdate(int percent, string details)
        {
            try
            {
                invokeControlFromThread(lblStatus, (MethodInvoker)delegate { lblStatus.Text = details; });

                // Clamps into 0..100 before the delegate is created, so the delegate sees the
                // clamped value: 130 becomes 100 and -5 becomes 0.
                if(percent < 0)
                    percent = 0;
                else if(percent > 100)
                    percent = 100;

                invokeControlFromThread(ctlProgress1, (MethodInvoker)delegate
                {
                    ctlProgress1.Percent = percent;
                });
            }
            catch(Exception ex)
            {
                // Because the clamp runs first, a failure after it logs the clamped percent, not
                // the one passed in.
                writeError("FileScan Callback", "BulkScan_ScanProgressUpdate", "", "percentCompleted: " + percent.ToString() + "details: " + details, ex);
            }
        }

        private void BulkScan_SomeFilesMalicious()
        {
        }

        /// <summary>
        /// The reset flag selects between two paths. With reset set, the file's size goes to the
        /// graph and the file's icon and panel are shown. Without it, any panel from the previous
        /// file is cleared, a lingering Connecting cloud status is set back to Normal, and the
        /// graph is updated only on some calls.
        /// </summary>
        private void BulkScan_OnProcessFile(FileObject fileObject, bool reset)
        {
            long fileSizeLong;
            int fileSizeInt;

            long allFileSizeLong;
            int allFileSizeInt;

            try
            {
                if(!reset)
                {
                    clearAnalysisArea();

                    if(currentCloudStatus == CloudStatuses.Connecting)
                        cloudStatusChanged(CloudStatuses.Normal, "");
                }

                if(reset)
                {
                    // add file size to progress bar
                    fileSizeLong = 0;
                    // TryParse leaves fileSizeLong at 0 when FileSize is not a number, so a bad
                    // size reaches the graph as 0 and does not throw.
                    long.TryParse(fileObject.FileSize, out fileSizeLong);
                    // Integer division truncates: a FileSize of "5120" passes 5 to KB, and "1023"
                    // passes 0.
                    fileSizeInt = KB(fileSizeLong / 1024);
                    // Writes to the graph counter named "Process". The other path below uses the
                    // same counter.
                    graphScan.setSpecificCounterInKBytes(fileSizeInt, "Process");
                    graphScan.StopConnectionSpinner();

                    // Update the GUI with the current file being scanned
                    setFileInformation(fileObject);
                }
                else if(DateTime.Now.Millisecond % 9 == 0)
                {
                    allFileSizeLong = 0;
                    long.TryParse(fileObject.FileSize, out allFileSizeLong);
                    allFileSizeInt = KB(allFileSizeLong / 1024);
                    graphScan.setSpecificCounterInKBytes(allFileSizeInt, "Process");
                    graphScan.StopConnectionSpinner();
                }
            }
            catch(Exception ex)
            {
                writeError("FileScan Callback", "callback_OnProcessFile", "", "", ex);
            }
        }

        /// <summary>
        /// Puts the cloud status into Connecting, with the localized prefix followed by the file
        /// path, and marks a file as being analyzed. It then loads the shell icon into the picture
        /// box and shows the panel. If anything throws, isFileAnalyzing is reset so that
        /// clearAnalysisArea will not try to hide a panel that may never have been shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setFileInformation(FileObject fileObject)
        {
            try
            {
                cloudStatusChanged(CloudStatuses.Connecting, String.Concat(Program.oResourceManager.GetString("StatusConnecting"), fileObject.FilePath));

                // Set before the control updates. clearAnalysisArea hides the panel only while
                // this flag is true.
                isFileAnalyzing = true;

                invokeControlFromThread(pictFileScanIcon, (MethodInvoker)delegate
                {
                    // Store the file icon
                    using(System.Drawing.Icon fileIcon = WinShell.GetIconForFile(fileObject.FilePath, IconSize.Large, IconState.Normal))
                    {
                        // No icon may be available for the path, so the picture is cleared rather
                        // than left showing the previous file's icon, whose bitmap is released.
                        System.Drawing.Image previousIcon = pictFileScanIcon.Image;
                        // ToBitmap produces a separate Bitmap. The using block can therefore
                        // dispose the Icon while the picture box keeps the bitmap.
                        if(fileIcon == null)
                            pictFileScanIcon.Image = null;
                        else
                            pictFileScanIcon.Image = fileIcon.ToBitmap();
                        if(previousIcon != null)
                            previousIcon.Dispose();
                    }
                });
                invokeControlFromThread(panelScanFile, (MethodInvoker)delegate
                {
                    try
                    {
                        // show file scanning status
                        panelScanFile.Visible = true;
                    }
                    catch
                    {
                        // could be the form isn't loaded (we don't care)
                    }
                });
            }
            catch
            {
                // the control is disposed or for some reason wasn't loaded when we tried to modify it
                isFileAnalyzing = false;
            }
        }

        /// <summary>
        /// Hides the per-file panel only when setFileInformation marked a file as being analyzed.
        /// The flag is cleared before the hide is requested, so repeated calls after one file
        /// request the hide once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clearAnalysisArea()
        {
            try
            {
                if(isFileAnalyzing)
                {
                    isFileAnalyzing = false;

                    invokeControlFromThread(panelScanFile, (MethodInvoker)delegate { panelScanFile.Visible = false; });
                }
            }
            catch
            {
                // file is probably not done being analyzed
            }
        }
        #endregion

        #region Quarantine file features
        /// <summary>
        /// Counts the quarantined GUIDs. With zero or fewer the link is hidden; otherwise it gets
        /// the count in its text, is made visible, and gets a tooltip. Any error is swallowed and
        /// the link is left as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void setQuarantineHeaderCount()
        {
            try
            {
                int quarantineCount = Quarantine.getQuarantinedGUIDs().Count;

                if(quarantineCount <= 0)
                    setControlVisible(lnkHeaderQuarantine, false);
                else
                {
                    setControlText(lnkHeaderQuarantine, string.Format(Program.oResourceManager.GetString("HeaderQuarantine"), quarantineCount));
                    setControlVisible(lnkHeaderQuarantine, true);
                    // The last argument adds the plural suffix: a count of 1 yields "", a count of
                    // 3 yields "s".
                    setControlToolTip(ctlToolTip1, lnkHeaderQuarantine, string.Format(Program.oResourceManager.GetString("QuarantineLinkToolTip"), quarantineCount, quarantineCount == 1 ? "" : "s"));
                }
            }
            catch 
            { }
        }

        #endregion

        #region Background Image showing File Scanning progress
        /// <summary>
        /// Hides the per-file panel without checking or clearing isFileAnalyzing. A later
        /// clearAnalysisArea call may therefore request the hide again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearFileScanProgress()
        {
            try
            {
                invokeControlFromThread(panelScanFile, (MethodInvoker)delegate
                {
                    try
                    {
                        // hide our loading controls
                        panelScanFile.Visible = false;
                    }
                    catch {}
                });
            }
            catch
            { }
        }
        #endregion

        #region Click/MouseActions
        /// <summary>
        /// Switches the quarantine link to its unvisited colours, opens the quarantine dialog
        /// modally, refreshes the link after it closes, and then switches it to visited colours.
        /// </summary>
        private void lblHeaderQuarantine_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // style the quarantine link to have an unvisited link color
                setLinkColors(lnkHeaderQuarantine, getUnVistedLinkColors());
                // DoEvents processes pending messages, so the colour change can be painted before
                // the modal dialog starts blocking this handler.
                Application.DoEvents();

                // show quarantine dialog
                using(frmQuarantine frmq = new frmQuarantine())
                {
                    // Called after the dialog form is constructed and before it is shown.
                    prepareQuarantineDialog();
                    // Execution stays here until the dialog closes, so the header link is
                    // refreshed only after the user has finished with quarantine.
                    frmq.ShowDialog(this);

                    // update the tooltip on the quarantine link
                    updateQuarantineHeaderLink();
                }

                // style the quarantine link to have a visited link color
                setLinkColors(lnkHeaderQuarantine, getVistedLinkColors());
                // Lets the visited colours repaint straight away, as with the earlier call.
                Application.DoEvents();
            }
            catch { }
        }
        #endregion

        #region GUI Drawing functions
        /// <summary>
        /// Paints a footer 59 pixels high along the bottom of panelMain. It uses a vertical
        /// gradient from near white to pale blue-gray, with the bottom two corners rounded and 9
        /// passed as the corner size. A one-pixel divider line is then drawn near the footer's top
        /// edge.
        /// </summary>
        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // set drawing options
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // The smoothing mode is set to antialiasing for the rounded path. It is put back
                // to default before the divider is drawn, so the one-pixel line is not blurred
                // across two rows.
                e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                // going to paint the footer border
                Rectangle drawArea = new Rectangle(1, panelMain.Height - 59, panelMain.Width - 1, 59);
                using(GraphicsPath gpTarget = (GraphicsPath)GraphicUtils.getRoundedRectangle(drawArea, 9, GraphicUtils.Corners.BottomLeft | GraphicUtils.Corners.BottomRight))
                using(LinearGradientBrush gbrushFooter = new LinearGradientBrush(

                                                                        drawArea,
                                                                        Color.FromArgb(252, 252, 252),
                                                                        Color.FromArgb(234, 238, 243),
                                                                        LinearGradientMode.Vertical
                                                                      ))
                {
                    e.Graphics.FillPath(gbrushFooter, gpTarget);
                }

                // set drawing options
                e.Graphics.SmoothingMode = SmoothingMode.Default;

                // drawing our dividing lines
                using(Pen borderPenLines = new Pen(Color.FromArgb(223, 230, 235), 1))
                {
                    // In the 400 x 300 example the line runs at y = 242, from x = 1 to x = 399,
                    // one pixel below the footer's top.
                    e.Graphics.DrawLine(borderPenLines, drawArea.Left, drawArea.Top + 1, drawArea.Width, drawArea.Top + 1);
                }
            }
            catch { }
        }
        #endregion
    }
}
