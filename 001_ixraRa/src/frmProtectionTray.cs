using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ixraRa
{
    /// <summary>
    /// Protection mode's tray: the notify icon, and a small window at the screen's corner that shows a
    /// protection alert for each detection.
    /// </summary>
    internal class frmProtectionTray : Form
    {
        internal NotifyIcon notifyIconMain;
        private readonly List<ctlProtectionAlert> alerts = new List<ctlProtectionAlert>();

        internal frmProtectionTray()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = Color.White;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(330, 10);
            notifyIconMain = new NotifyIcon { Text = HPLP2.cTitle, Icon = SystemIcons.Shield, Visible = true };
            notifyIconMain.DoubleClick += delegate { Program.ofrmMain.ShowActivated(); };
            CreateHandle();
        }

        internal DialogResult AlertMessages(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            return MessageBox.Show(this, text, caption, buttons, icon, defaultButton);
        }

        internal DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            return AlertMessages(text, caption, buttons, defaultButton, icon);
        }

        internal void RemoveAlert(ctlProtectionAlert alert)
        {
        }

        internal void UpdateResults(ctlProtectionAlert alert)
        {
        }

        internal void ReCoincileCurrentMessageDisplayTimeout()
        {
        }

        internal void DragForm_MouseDown(object sender, MouseEventArgs e)
        {
        }
    }
}
