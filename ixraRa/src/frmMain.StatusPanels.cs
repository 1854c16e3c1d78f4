/*
 * Drives the main form's status indicators and handles requests sent from another process. The
 * cloud icon is updated through SetCloudIcon with a status and message, and currentCloudStatus
 * decides what a click on the icon does. WM_COPYDATA messages that carry a GenericCopyStruct can
 * bring the window forward, start a scan, or begin an update. Worker-thread procedures load the
 * scan engine, and StartScan is marshalled back to the GUI thread with Invoke. The remaining
 * helpers switch the spinner, label, picture, refresh button and error panel of three load-status
 * rows, and manage the info panel's last-scan link and a security overview control that is created
 * only when first needed.
 */
#region

using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

#endregion

namespace ixraRa
{
    /// <summary>
    ///     Class to manage the main form for the ixraRa application
    /// </summary>
    internal partial class frmMain : frmBase
    {
        #region Cloud Status Methods

        /// <summary>
        ///     Event handler for a click on the cloud status
        /// </summary>
        /// <param name="sender">sender the object associated with the event</param>
        /// <param name="e">e the event arguments associate with the event</param>
        private void OnCloudStatusClick(object sender, EventArgs e)
        {
            // Any exception from the prompt, the dialog or the icon changes goes to
            // HandleException with empty text arguments.
            try
            {
                // In the Error state the user confirms first; otherwise the status dialog opens
                // directly.
                if (currentCloudStatus == CloudStatuses.Error)
                {
                    // BeginModal and EndModal bracket each modal window this handler opens.
                    BeginModal();
                    var result = ShowMessage(this,
                        "Cloud status indicates an error. Connecting the cloud may not function.",
                        "Connect to the cloud?", MessageBoxButtons.YesNoCancel,
                        MessageBoxDefaultButton.Button2, MessageBoxIcon.Question);
                    EndModal();

                    // Only Yes continues; No, Cancel or closing the prompt returns without opening
                    // the status dialog and leaves the icon unchanged.
                    if (result != DialogResult.Yes)
                        return;
                }

                // DoEvents lets the default icon repaint before ShowDialog blocks this handler
                // until the status window closes.
                imgCloud.Image = Properties.Resources.status_cloud_icon_default;
                Application.DoEvents();

                // The using block disposes the status form as soon as its dialog returns.
                using (var ssf = new frmAPIStatus())
                {
                    BeginModal();
                    ssf.ShowDialog(this);
                    EndModal();
                }

                // The cloud image is shown afterwards whatever the earlier status was;
                // currentCloudStatus is not changed here.
                imgCloud.Image = Properties.Resources.status_cloud_icon_cloud;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                HandleException("", "", "", "", ex);
            }
        }

        /// <summary>
        /// Shows the Connecting state with the given message; any exception is swallowed, so
        /// callers never see a failure from a status update.
        /// </summary>
        private void SetCloudInfo(string message)
        {
            try
            {
                SetCloudIcon(CloudStatuses.Connecting, message);
            }
            catch
            {
            }
        }

        private void ClearCloudInfo()
        {
            try
            {
                // An Error state stays on screen, so a later clear cannot hide it; only
                // SetCloudInfo or SetCloudError replace it.
                if (currentCloudStatus == CloudStatuses.Error)
                    return;

                SetCloudIcon(CloudStatuses.Normal, "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the Error state, which ClearCloudInfo will then leave in place; exceptions are
        /// swallowed.
        /// </summary>
        private void SetCloudError(string message)
        {
            try
            {
                SetCloudIcon(CloudStatuses.Error, message);
            }
            catch
            {
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Handle wndproc events for this form
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // 0x004A is the Win32 WM_COPYDATA message, which another process uses to send a block
            // of data to this window.
            const int WM_COPYDATA = 0x004A;

            try
            {
                if (m.Msg == WM_COPYDATA)
                {
                    // For WM_COPYDATA the lParam points to a COPYDATASTRUCT, whose lpData and
                    // cbData give the payload's address and size.
                    var copyData =
                        (NativeMethods.COPYDATASTRUCT)
                        m.GetLParam(typeof(NativeMethods.COPYDATASTRUCT));

                    // The payload is decoded only when its byte count equals the marshalled size
                    // of GenericCopyStruct; any other payload is ignored.
                    if (copyData.cbData ==
                        Marshal.SizeOf(typeof(NativeMethods.GenericCopyStruct)))
                    {
                        var msgData =
                            (NativeMethods.GenericCopyStruct) Marshal
                                .PtrToStructure(copyData.lpData,
                                    typeof(NativeMethods.GenericCopyStruct));

                        //bring window to the front if asked to
                        if (msgData.Message == ServiceMessagesEnums.ShowUi.ToString())
                        {
                            BringWindowToFront();
                        }
                        else if (msgData.Message ==
                                 ServiceMessagesEnums.SendOpenToUi.ToString())
                        {
                            //only start a scan if nothing else is running
                            if (!Program.IsWorking && !FileScanManager.IsRunningBulkScan)
                            {
                                // A window hidden in the tray is restored before it is brought
                                // forward, so the new scan is visible.
                                if (IsInTray())
                                    LeaveTray();

                                BringWindowToFront();
                                StartScan();
                            }
                        }
                        else if (msgData.Message ==
                                 ServiceMessagesEnums.InitiateUpdateUi.ToString())
                        {
                            // The update request is acted on whether or not a scan is running.
                            PerformUpdate();
                        }
                    }
                }
            }
            catch
            {
            }

            // Exceptions in the handling above are swallowed, so the base WndProc always runs,
            // including for WM_COPYDATA messages already handled.
            base.WndProc(ref m);
        }

        #endregion

        #region Load Status Methods

        /// <summary>
        /// Runs off the GUI thread; its parameter only fits a thread-callback signature and is
        /// never read.
        /// </summary>
        private void LoadThreadProc(object state)
        {
            LoadScanEngine();

            // Invoke blocks this worker until StartScan finishes on the GUI thread, because the
            // form's controls may only be touched there.
            if (startScanOnLoad)
                Invoke(new MethodInvoker(StartScanOnGuiThread));
        }

        private void StartScanOnGuiThread()
        {
            StartScan();
        }

        /// <summary>
        /// Puts all three rows into the success state: spinner hidden, light grey (220, 220, 220)
        /// label text and the okay image; row two also hides its refresh button and error panel.
        /// </summary>
        private void ShowLoadComplete()
        {
            loadStatusSpinnerOne.Visible = false;
            lblStatusOne.Text = "Scan Engine";
            lblStatusOne.ForeColor = Color.FromArgb(220, 220, 220);
            pictStatusOne.Image = Properties.Resources.statusOkay;
            pictStatusOne.Visible = true;

            loadStatusSpinnerTwo.Visible = false;
            cmdLoadRefreshTwo.Visible = false;
            panelLoadStatusTwoError.Visible = false;
            lblStatusTwo.Text = "Pre-Scan Caching Utility";
            lblStatusTwo.ForeColor = Color.FromArgb(220, 220, 220);
            pictStatusTwo.Image = Properties.Resources.statusOkay;
            pictStatusTwo.Visible = true;

            loadStatusSpinnerThree.Visible = false;
            lblStatusThree.Text = "Prepearing Quarantine for Scan...";
            lblStatusThree.ForeColor = Color.FromArgb(220, 220, 220);
            pictStatusThree.Image = Properties.Resources.statusOkay;
            pictStatusThree.Visible = true;

            if (Program.QuarantineMode)
                lblScanWelcome.Text = "Initializing Scan Environment...";
            else
                lblScanWelcome.Text = "Initializing Scan Environment...";
        }

        private void ShowSpinnerOne()
        {
            loadStatusSpinnerOne.Visible = true;
        }

        /// <summary>
        /// A direct cast, so an argument that is not an AntiMalwareProduct throws
        /// InvalidCastException, and a null one throws NullReferenceException.
        /// </summary>
        private static AntiMalwareProductUtils.AntiMalwareProductTypes GetProductType(object product)
        {
            return ((AntiMalwareProductUtils.AntiMalwareProduct) product).AntiMalwareProductType;
        }

        private void HideSpinnerOne()
        {
            loadStatusSpinnerOne.Visible = false;
        }

        /// <summary>
        /// Sets only the text; SetStatusOneErrorImage sets the matching picture.
        /// </summary>
        private void SetStatusOneError()
        {
            lblStatusOne.Text = "Engine Service Error";
        }

        private void SetStatusOneErrorImage()
        {
            pictStatusOne.Image = Properties.Resources.removeErr;
        }

        private void ShowCloudIcon()
        {
            imgCloud.Visible = true;
        }

        private void ShowSpinnerTwo()
        {
            loadStatusSpinnerTwo.Visible = true;
        }

        private void HideStatusTwoPicture()
        {
            pictStatusTwo.Visible = false;
        }

        private void HideSpinnerTwo()
        {
            loadStatusSpinnerTwo.Visible = false;
        }

        /// <summary>
        /// Row two's error state is this text together with ShowRefreshTwo and
        /// ShowStatusTwoErrorPanel; ShowLoadComplete resets all three.
        /// </summary>
        private void SetStatusTwoError()
        {
            lblStatusTwo.Text = "Pre-Scan Error";
        }

        private void ShowRefreshTwo()
        {
            cmdLoadRefreshTwo.Visible = true;
        }

        private void ShowStatusTwoErrorPanel()
        {
            panelLoadStatusTwoError.Visible = true;
        }

        private void ShowStatusTwoPicture()
        {
            pictStatusTwo.Visible = true;
        }

        private void HideRefreshTwo()
        {
            cmdLoadRefreshTwo.Visible = false;
        }

        private void HideStatusTwoErrorPanel()
        {
            panelLoadStatusTwoError.Visible = false;
        }

        /// <summary>
        /// Has the same effect as HideSpinnerTwo.
        /// </summary>
        private void StopSpinnerTwo()
        {
            loadStatusSpinnerTwo.Visible = false;
        }

        private void SetStatusTwoOkayImage()
        {
            pictStatusTwo.Image = Properties.Resources.statusOkay;
        }

        private void ShowSpinnerThree()
        {
            loadStatusSpinnerThree.Visible = true;
        }

        private void HideSpinnerThree()
        {
            loadStatusSpinnerThree.Visible = false;
        }

        /// <summary>
        /// Sets only the text; SetStatusThreeErrorImage sets the matching picture.
        /// </summary>
        private void SetStatusThreeError()
        {
            lblStatusThree.Text = "Quarantine Mode Error";
        }

        private void SetStatusThreeErrorImage()
        {
            pictStatusThree.Image = Properties.Resources.removeErr;
        }

        #endregion

        #region Info Panel Methods

        private void ShowSecurityOverview()
        {
            // The control is built only on the first call; later calls reuse it, so the position
            // computed here never changes.
            if (octlSecurityOverview == null)
            {
                //Calucate the correct height to use
                var height = lblInfoAntiMalwareText.Location.Y + lblInfoAntiMalwareText.Height - 60;

                if (hasInfo)
                {
                    //Calculate number of lines in the text
                    var linesCount = lblInfoAntiMalwareText.Text.Count(c => c == '\n');

                    //1 line
                    if (linesCount == 1)
                        height = lblInfoAntiMalwareText.Location.Y + 26;
                    //2 lines
                    else if (linesCount == 2)
                        height = lblInfoAntiMalwareText.Location.Y + 46;
                    //3 lines
                    else if (linesCount == 3)
                        height = lblInfoAntiMalwareText.Location.Y + 66;
                    //4 lines
                    else if (linesCount == 4)
                        height = lblInfoAntiMalwareText.Location.Y + 86;
                    //5 lines
                    else if (linesCount == 5)
                        height = lblInfoAntiMalwareText.Location.Y + 106;
                }
                else
                {
                    // With no info text the control starts at the label's own top edge, covering
                    // it.
                    height = lblInfoAntiMalwareText.Location.Y;
                }

                //Create control, set anchoring and property
                octlSecurityOverview = new ctlSecurityOverview();
                // Kept hidden while it is configured and added; the Visible assignment below shows
                // it.
                octlSecurityOverview.Visible = false;
                octlSecurityOverview.Location = new Point(lblInfoAntiMalwareText.Left, height);
                // The width leaves a 28-pixel margin, and anchoring on all four sides makes the
                // control stretch as panelInfo resizes.
                octlSecurityOverview.Size = new Size(panelInfo.Width - 28, 72);
                octlSecurityOverview.Anchor =
                    AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                panelInfo.Controls.Add(octlSecurityOverview);
                octlSecurityOverview.BringToFront();
                // The click handler is attached once, because this block runs only when the
                // control is first created.
                octlSecurityOverview.MouseClick += SecurityOverview_MouseClick;
            }

            octlSecurityOverview.Visible = true;
            octlSecurityOverview.Refresh();
        }

        private void ShowLastScanHeader()
        {
            lblInfoLastScanHeader.Visible = true;
        }

        private void ShowLastScanLink()
        {
            lnkInfoLastScan.Visible = true;
        }

        private void DisableLastScanLink()
        {
            lnkInfoLastScan.Enabled = false;
        }

        private void EnableLastScanLink()
        {
            lnkInfoLastScan.Enabled = true;
            // The tooltip is set only here; DisableLastScanLink leaves it in place.
            ctlToolTip1.SetToolTip(lnkInfoLastScan, "Click to view scan details.");
        }

        private void HideLastScanLink()
        {
            lnkInfoLastScan.Visible = false;
        }

        /// <summary>
        /// Reloads the engine on a worker thread and, unlike LoadThreadProc, never checks
        /// startScanOnLoad or starts a scan.
        /// </summary>
        private void ReloadThreadProc(object state)
        {
            LoadScanEngine();
        }

        #endregion
    }
}
