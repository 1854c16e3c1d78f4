/*
 * Shows a borderless, topmost window at the bottom-right corner of the screen that stacks one
 * alert control per detection the engine reports while protection is on. It also owns the tray
 * icon and its menu. Engine detections arrive through a static event and are marshalled to the UI
 * thread, where each one becomes an alert. Layout resizes and repositions the window after every
 * add or removal and restarts a shared 30-second timer that hides it. Alerts leave in two steps:
 * they are hidden and unlisted first, and removed and disposed only once their results are in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
    /// <summary>
    /// Protection mode's tray: the notify icon, and a window at the screen's corner that shows a protection
    /// alert for each detection the engine reports while protection is on. The window hides itself when
    /// left alone for its display time.
    /// </summary>
    internal class frmProtectionTray : Form
    {
        internal NotifyIcon notifyIconMain;
        /// <summary>
        /// Holds only the alerts that are laid out. Alerts that were taken off but are unfinished
        /// stay in Controls, hidden.
        /// </summary>
        internal readonly List<ctlProtectionAlert> alerts = new List<ctlProtectionAlert>();
        private readonly Timer displayTimeout = new Timer { Interval = 30000 };

        internal frmProtectionTray()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(51, 51, 51);
            notifyIconMain = new NotifyIcon { Text = DashboardTexts.cTitle, Icon = SystemIcons.Shield, Visible = true };
            notifyIconMain.ContextMenuStrip = new ContextMenuStrip();
            notifyIconMain.ContextMenuStrip.Items.Add("Open ixraRa", null, delegate { Program.ofrmMain.ShowActivated(); });
            notifyIconMain.ContextMenuStrip.Items.Add("Exit", null, delegate { notifyIconMain.Visible = false; Application.Exit(); });
            notifyIconMain.DoubleClick += delegate { Program.ofrmMain.ShowActivated(); };
            // Hiding leaves the alerts in the list, so the next layout shows them again.
            displayTimeout.Tick += delegate { displayTimeout.Stop(); Hide(); };
            // The handle is created now so BeginInvoke works before the window has ever been
            // shown.
            CreateHandle();
            FileScanManager.BulkScanDetection += engineDetection;
        }

        private void engineDetection(object fileObject)
        {
            // Detections are dropped while protection is off or once the form is gone, since
            // BeginInvoke needs a live handle.
            if (Program.IsProtectionEnabled() && IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new MethodInvoker(delegate { ShowAlert(new FileScanDetection((FileObject)fileObject)); }));
            }
        }

        /// <summary>Adds an alert for the detection and shows the window.</summary>
        internal ctlProtectionAlert ShowAlert(FileScanDetection detection)
        {
            ctlProtectionAlert alert = new ctlProtectionAlert(detection);
            detection.IsDisplayed = true;
            alerts.Add(alert);
            Controls.Add(alert);
            layoutAlerts();
            return alert;
        }

        private void layoutAlerts()
        {
            // Alerts stack top to bottom. Two alerts 80 high sit at 0 and 80, giving a window 160
            // high.
            int top = 0;
            foreach (ctlProtectionAlert alert in alerts)
            {
                alert.Location = new Point(0, top);
                top += alert.Height;
            }
            if (alerts.Count == 0)
            {
                // Returns before the timer is restarted, so an empty window stays hidden.
                Hide();
                return;
            }
            // The width comes from the first alert only.
            Size = new Size(alerts[0].Width, top);
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(screen.Right - Width - 10, screen.Bottom - Height - 10);
            Show();
            ReCoincileCurrentMessageDisplayTimeout();
        }

        internal DialogResult AlertMessages(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            // The timer is paused so the window cannot hide while the modal box is open. It
            // restarts once the box is answered.
            displayTimeout.Stop();
            using (frmMessageBox box = new frmMessageBox(text, caption, buttons, defaultButton, icon) { AboveOwner = true })
            {
                DialogResult answer = box.ShowDialog(this);
                ReCoincileCurrentMessageDisplayTimeout();
                return answer;
            }
        }

        internal DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            return AlertMessages(text, caption, buttons, defaultButton, icon);
        }

        /// <summary>Takes the alert off the window; it keeps working (a removal it started goes on) until its results are in.</summary>
        internal void RemoveAlert(ctlProtectionAlert alert)
        {
            alert.Visible = false;
            alerts.Remove(alert);
            layoutAlerts();
        }

        /// <summary>The alert's action finished: it leaves the window for good.</summary>
        internal void UpdateResults(ctlProtectionAlert alert)
        {
            // The alert may already be unlisted by RemoveAlert. The check skips a second removal
            // and relayout.
            if (alerts.Contains(alert))
            {
                RemoveAlert(alert);
            }
            Controls.Remove(alert);
            alert.Dispose();
        }

        /// <summary>Starts the display time again, as the user is working with an alert.</summary>
        internal void ReCoincileCurrentMessageDisplayTimeout()
        {
            // Stopping before starting resets the full 30-second countdown.
            displayTimeout.Stop();
            displayTimeout.Start();
        }

        internal void DragForm_MouseDown(object sender, MouseEventArgs e)
        {
            NativeMethods.ReleaseCapture();
            NativeMethods.SendMessage(Handle, 161u, new IntPtr(2), IntPtr.Zero);
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing from the static event stops it from keeping this form alive and from
            // calling into it after disposal.
            FileScanManager.BulkScanDetection -= engineDetection;
            notifyIconMain.Dispose();
            displayTimeout.Dispose();
            base.Dispose(disposing);
        }
    }
}
