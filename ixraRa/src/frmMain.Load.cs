/*
 * Runs the main form's startup work and touches controls only through Invoke or BeginInvoke. It
 * first tests the API connection. If that fails, it shows the welcome panel and a message, then
 * stops. Otherwise it clears the status text and runs the update check. It then builds the bulk
 * scan results and queues scanComplete on the form's thread.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason;
using Reason.mpEngine;

namespace ixraRa
{
    partial class frmMain : frmBase
    {
        // -------------------------------------------------------------------------------
        // Form methods
        private void frmMain_Load(object state)
        {
            Reason.mpEngine.APIManager.canConnectToAPI_Errors connectError = new Reason.mpEngine.APIManager.canConnectToAPI_Errors();
            bool connected;

            // Update network spinners
            try
            {
                this.loadStatusSpinnerConnect.Invoke((MethodInvoker)delegate { this.loadStatusSpinnerConnect.Visible = true; });

                Reason.mpEngine.APIManager.resetAPI_URL();

                // Reset before the call because the value is passed by ref and is logged when the
                // connection fails.
                connectError = default(Reason.mpEngine.APIManager.canConnectToAPI_Errors);
                connected = Reason.mpEngine.APIManager.canConnectToAPI(ref connectError, true);

                this.loadStatusSpinnerConnect.Invoke((MethodInvoker)delegate { this.loadStatusSpinnerConnect.Visible = false; });

                // On failure, the update check and scan are skipped entirely because of the return
                // below.
                if (!connected)
                {
                    MethodInvoker oMethdInvoker = delegate
                    {
                        lblScanWelcome.ForeColor = Color.FromArgb(51, 51, 51);
                        cmdScan.Text = Program.oResourceManager["Home.Scan"];
                        cmdScan.Enabled = true;
                        cmdScan.Visible = true;
                        cmdScan.Font = Program.oResourceManager.Font;
                        lblScanWelcome.Text =
                            "HERD Protect is now" + Environment.NewLine + Environment.NewLine + "continuously watching your\nsystem for threats";

                        // Sets the panel 232 pixels up from the form's bottom edge, so a Height of
                        // 600 gives a Top of 368.
                        panelScanWelcome.Top = Height - 232;

                        panelScanWelcome.Visible = true;
                        panelScan.Visible = false;
                    };

                    // BeginInvoke only queues the panel change, so logging and the message box go
                    // ahead without waiting for it.
                    BeginInvoke(oMethdInvoker);

                    Program.oLogger.writeToLog("frmMain_Load(): ", "Unable to connect to the API", true, new Exception("canConnectToAPI returned: " + connectError.ToString()));

                    showMessageBox(string.Concat(new string[] {
                        "herd protect cannot get on the internet. ",
                        getConnectionErrorDetails(),
                        Environment.NewLine,
                        Environment.NewLine,
                        "herd protect requires an active internet connection to operate." }),
                        "No Internet!", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand, false);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so execution falls through to the update
                // check and scan even when the connection state is unknown.
                Program.oLogger.writeToLog("frmMain__Load(): ", "Logging exception (don't really need to do anything with this)", true, ex);
            }

            try
            {
                // Invoke needs a window handle, so the status reset and update check are skipped
                // until the handle exists.
                if (this.IsHandleCreated)
                {
                    this.lblStatus.Invoke((MethodInvoker)delegate { this.lblStatus.Text = ""; });
                    canUpdate(false, false);
                    frmMain.CheckForUpdate updateCheck = new frmMain.CheckForUpdate();
                    updateCheck.version = APIManager.getClientVersion();
                    updateCheck.form = this;
                    // Invoke waits until SelfRun finishes on the control's thread, then the sleep
                    // adds a one-second pause.
                    this.lblStatus.Invoke(new MethodInvoker(updateCheck.SelfRun));
                    System.Threading.Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                Program.oLogger.writeToLog("frmMain_Load(): ", "Logging exception (don't really need to do anything with this)", true, ex);
            }

            // The flag stays set only while resultsBulkScan is being constructed.
            Program.IsWorking = true;
            oResultsBulkScan = new FileScanManager.resultsBulkScan(false, true, true, true, false, true, true, true, true);
            Program.IsWorking = false;

            // Stops if the form was disposed during the scan, because BeginInvoke on a disposed
            // form would fail.
            if (this.IsDisposed)
            {
                return;
            }

            BeginInvoke(new DelegateScanComplete(scanComplete));
        }
    }
}
