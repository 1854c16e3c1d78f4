/*
 * Handles the main window's own events: opening file details for a chosen file or for a running
 * process's main module, hover images for the menu, close and cloud controls, and closing or
 * hiding the window. Both detail views hide Program.ofrmMain while a modal frmFileDetails is open
 * and show it again afterwards. Closing checks Program.IsWorking and protection mode, and may turn
 * a user close into SetUserMode, which hides the window to the tray. setCloudStatus stores the
 * cloud state that the cloud hover handlers later read, and updates the icon and tooltip on the UI
 * thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.mpEngine;
using ixraRa.Extensions;

namespace ixraRa
{
    partial class frmMain
    {
        private void ShowFileDetails_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays empty when the dialog is cancelled, so the Length check below skips the
                // details view without touching the file system.
                string path = string.Empty;
                using (OpenFileDialog diag = new OpenFileDialog())
                {
                    diag.Filter = @"All Files (*.*)|*.*";
                    diag.Title = @"Please select file to scan . . .";
                    if (diag.ShowDialog(this) == DialogResult.OK)
                    {
                        path = diag.FileName;
                    }
                }
                if (path.Length > 0 && System.IO.File.Exists(path))
                {
                    using (frmFileDetails diag2 = new frmFileDetails(new Reason.mpEngine.FileObject(path), true))
                    {
                        try
                        {
                            // The finally block shows the main window again even if the details
                            // dialog throws, so the app is never left with no visible window.
                            Program.ofrmMain.Hide();
                            diag2.ShowDialog(Program.ofrmMain);
                        }
                        finally
                        {
                            Program.ofrmMain.Show();
                        }
                    }
                }
            }
            catch (Exception x)
            {
                ErrorReporting.showErrorMessage(string.Concat(new string[]
				{
					"11223346\n",
					"Please check manually.\n",
					"\n",
					x.ToString()
				}), null, null, x);
            }
        }

        private void ShowProcessDetails_Click(object sender, EventArgs e)
        {
            try
            {
                string text = string.Empty;
                using (frmProcessSelectDialog diag = new frmProcessSelectDialog())
                {
                    // The main window is hidden before the process picker opens and shown again
                    // after both branches, so a cancelled pick also restores it.
                    Program.ofrmMain.Hide();
                    if (diag.ShowDialog(Program.ofrmMain) == DialogResult.OK)
                    {
                        // The ?? turns a null module file name into an empty string, which the
                        // Length check then skips.
                        text = (diag.selectedProcess.MainModule.FileName ?? "");
                    }
                    diag.Dispose();
                }
                if (text.Length > 0 && System.IO.File.Exists(text))
                {
                    using (frmFileDetails diag2 = new frmFileDetails(new Reason.mpEngine.FileObject(text), true))
                    {
                        diag2.ShowDialog(Program.ofrmMain);
                    }
                }
                Program.ofrmMain.Show();
            }
            catch (Exception x)
            {
                // A process whose main module can't be read throws after the window was hidden.
                Program.ofrmMain.Show();
                ErrorReporting.showErrorMessage(string.Concat(new string[]
				{
					"98734\n",
					"Please check manually.\n",
					"\n",
					x.ToString()
				}), null, null, x);
            }
        }

        private void imgClose_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                (sender as ToolStripMenuItem).ForeColor = Color.White;
            }
            catch
            {
            }
        }

        private void imgClose_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                (sender as ToolStripMenuItem).ForeColor = Color.FromArgb(51, 51, 51);
            }
            catch
            {
            }
        }

        private void imgMenuHome_Click(object sender, EventArgs e)
        {
            // The home menu image has three states, plain, hover and down, which the handlers
            // below switch between.
            this.imgMenuHome.Image = Properties.Resources.Dashboard_Menu_Home;
        }

        private void imgMenu_MouseLeave(object sender, MouseEventArgs e)
        {
            this.imgMenuHome.Image = Properties.Resources.Dashboard_Menu_Home_Down;
        }

        private void imgMenu_MouseEnter(object sender, EventArgs e)
        {
            this.imgMenuHome.Image = Properties.Resources.Dashboard_Menu_Home_Hover;
        }

        private void frmMain_MouseLeave(object sender, EventArgs e)
        {
            this.imgMenuHome.Image = Properties.Resources.Dashboard_Menu_Home;
        }

        private void imgClose_Click(object sender, EventArgs e)
        {
            // While a scan runs the close button only shows a busy notice; closing then goes
            // through frmMain_FormClosing.
            if (Program.IsWorking)
            {
                ShowMessageBox(DashboardTexts.cMessageBoxBusyText, DashboardTexts.cMessageBoxBusyTitle, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
                return;
            }
            this.imgMenuHome.Image = Properties.Resources.Dashboard_Menu_Home_Hover;
            Program.ofrmMain.Close();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only closes the user starts are checked; other close reasons, such as a Windows
                // shutdown, continue without prompting.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    if (Program.IsWorking)
                    {
                        // Both No and Cancel keep the window open; only Yes lets the close
                        // continue during a scan. Yes and No stop the scan.
                        DialogResult answer = ShowMessageBox(this.cUserClosing + Environment.NewLine + Environment.NewLine + this.cClosing, this.cWindowTitle, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question, false);
                        // Cancel writes false rather than leaving the flag as it was, so it also
                        // clears any earlier stop request.
                        FileScanManager.cancelBulkScan = answer != DialogResult.Cancel;
                        if (answer != DialogResult.Yes)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (Program.ProtectionMode && Program.notifyOnRiskFound())
                    {
                        // In protection mode with risk notices on, a user close becomes a hide to
                        // the tray; e.Cancel keeps the form and process alive.
                        this.SetUserMode();
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception x)
            {
                ErrorReporting.showErrorMessage("893279811227163347542\nPlease check manually.\n\n" + x.ToString());
            }
        }

        public void SetUserMode()
        {
            // The form is taken off the taskbar before hiding, so nothing is left to restore it
            // but the tray icon or ShowActivated.
            this.ShowInTaskbar = false;
            this.Hide();
            try
            {
                // The balloon, shown for 2000 ms, is only raised on Vista or later and only when
                // risk notices are on.
                if (Program.notifyOnRiskFound() && Program.IsWindowsVersionOrLater(Reason.mpEngine.Utilities.WindowsVersion.Vista))
                {
                    Program.ofrmProtectionTray.notifyIconMain.ShowBalloonTip(2000, DashboardTexts.cTitle, DashboardTexts.cDashboard_SetUserMode_YourPCMayBeAtRisk, ToolTipIcon.None);
                }
                // The window's working set is trimmed once the form is hidden.
                TrimWorkingSet(System.Diagnostics.Process.GetCurrentProcess().Handle);
            }
            catch (Exception ex)
            {
                ErrorReporting.showErrorMessage(
					"ERROR 302404\n",
					"\n",
					"Please enable the option to run scheduled operations in Task Scheduler.\n",
					"\n",
					ex);
            }
        }

		internal void ShowActivated()
		{
			try
			{
				this.ShowInTaskbar = true;
				// A minimized form is restored first; otherwise Show and Activate would leave it
				// minimized.
				if (WindowState == FormWindowState.Minimized)
				{
					WindowState = FormWindowState.Normal;
				}
				// Show, Activate, BringToFront and BringToForeground are called in turn to raise
				// the window; any failure is ignored, so the call can't throw.
				this.Show();
				Activate();
				this.BringToFront();
				BringToForeground(this.Handle);
			}
			catch
			{
			}
		}

		public void setCloudStatus(CloudStatuses newStatus, string message = null)
		{
			try
			{
				// Each delegate repeats a UI update for calls made off the UI thread; only the
				// ones the chosen status needs are used.
				MethodInvoker cloudOff = delegate ()
				{
					imgCloud.Image = Properties.Resources.Cloud_Off;
				};
				MethodInvoker cloudOn = delegate ()
				{
					imgCloud.Image = Properties.Resources.Cloud_On;
				};
				MethodInvoker cloudOnConnecting = delegate ()
				{
					imgCloud.Image = Properties.Resources.Cloud_On_Connecting;
				};
				MethodInvoker refreshCloud = delegate ()
				{
					imgCloud.Refresh();
				};
				MethodInvoker updateToolTip = delegate ()
				{
					ctlToolTip1.SetToolTip(imgCloud, currentCloudStatusMessage + "");
				};
				// The status is stored before the icon changes, so the hover handlers show the new
				// state as soon as the icon updates.
				this.lastCloudStatus = DateTime.Now;
				this.currentCloudStatus = newStatus;
				this.cloudStatusRawMessage = message;

				if (this.currentCloudStatus == CloudStatuses.TurnedOff)
				{
					if (!InvokeRequired)
					{
						imgCloud.Image = Properties.Resources.Cloud_Off;
					}
					else
					{
						imgCloud.IDMInvoke(cloudOff);
					}
					// A message of one character or fewer, or null, is replaced by a timestamp
					// line, e.g. a message of "x" gives "Cloud is turned off.", a newline, then
					// "Checked" with date and time; a longer message is appended after two spaces.
					this.currentCloudStatusMessage = "Cloud is turned off." +
							(message?.Length > 1 ? "  " + message : (Environment.NewLine + "Checked " + Format.Instance.ToDateString(lastCloudStatus, true) + " " + Format.Instance.ToTimeString(lastCloudStatus)));
				}
				else if (this.currentCloudStatus == CloudStatuses.Connecting)
				{
					if (!InvokeRequired)
					{
						imgCloud.Image = Properties.Resources.Cloud_On_Connecting;
					}
					else
					{
						imgCloud.IDMInvoke(cloudOnConnecting);
					}
					currentCloudStatusMessage = "Attempting to connect to the cloud.";
				}
				else
				{
					if (!InvokeRequired)
					{
						imgCloud.Image = Properties.Resources.Cloud_On;
					}
					else
					{
						imgCloud.IDMInvoke(cloudOn);
					}
					// Unlike the off case, a message longer than one character goes on its own
					// line here.
					currentCloudStatusMessage = "Cloud is on." +
							(message?.Length > 1 ? Environment.NewLine + message : (Environment.NewLine + "Last time checked " + Format.Instance.ToDateString(lastCloudStatus, true) + " " + Format.Instance.ToTimeString(lastCloudStatus)));
				}

				if (!InvokeRequired)
				{
					imgCloud.Refresh();
				}
				else
				{
					imgCloud.IDMInvoke(refreshCloud);
				}
				// The tooltip delegate reads currentCloudStatusMessage when it runs, which was
				// already set above; the + "" turns a null message into an empty string.
				if (InvokeRequired)
				{
					imgCloud.IDMInvoke(updateToolTip);
				}
				else
				{
					ctlToolTip1.SetToolTip(imgCloud, currentCloudStatusMessage + "");
				}
			}
			catch
			{
			}
		}

		private void imgCloud_MouseEnter(object sender, EventArgs e)
		{
			try
			{
				// The hover images follow the same three-way status split as setCloudStatus, so a
				// new status has to be added to all three methods.
				if (currentCloudStatus == CloudStatuses.TurnedOff)
				{
					imgCloud.Image = Properties.Resources.Cloud_Off_Hover;
				}
				else if (currentCloudStatus == CloudStatuses.Connecting)
				{
					imgCloud.Image = Properties.Resources.Cloud_On_Connecting_Hover;
				}
				else
				{
					imgCloud.Image = Properties.Resources.Cloud_Hover;
				}
			}
			catch
			{
			}
		}

		private void imgCloud_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				// Restores the same non-hover image that setCloudStatus sets for each status.
				if (currentCloudStatus == CloudStatuses.TurnedOff)
				{
					imgCloud.Image = Properties.Resources.Cloud_Off;
				}
				else if (currentCloudStatus == CloudStatuses.Connecting)
				{
					imgCloud.Image = Properties.Resources.Cloud_On_Connecting;
				}
				else
				{
					imgCloud.Image = Properties.Resources.Cloud_On;
				}
			}
			catch
			{
			}
		}
	}
}
