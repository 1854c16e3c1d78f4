/*
 * Lets the user turn a recurring scan on or off, and choose its trigger, hour, idle and wake
 * options and whether to check for updates first. The constructor builds the form and reads the
 * current task through Common.getSch. It copies that task into the controls, then sets didLoad so
 * that later control events set madeChanges. The change handlers and setTime keep the option
 * controls in step with the master checkbox. Save has three outcomes: it closes the form
 * unchanged, removes the task through Common.delSch, or passes the selections to Common.addSch and
 * stores the update choice with Settings.
 */
using ixraRa.Utilities;
using Reason.mpEngine;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ixraRa
{
    /// <summary>
    /// Settings form for the recurring scan. Handlers only record a change once didLoad is set, so
    /// values filled in while loading do not count as user edits.
    /// </summary>
    internal class frmScheduleScan : frmBase
    {
        bool didLoad;
        /// <summary>
        /// Set by every change handler once didLoad is true, and never cleared in the shown code.
        /// Switching a control back to its first value still counts as a change, so Save then
        /// writes the task again.
        /// </summary>
        bool madeChanges;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, and released explicitly
        /// in Dispose.
        /// </summary>
        ctlButton btnSave;
        private IContainer components;
        private CheckBox ckRunScheduledScan;
        private ctlToolTip ctlToolTip1;
        private Label lblWhen;
        private ComboBox cmbWhen;
        private Label lblTime;
        private ComboBox cmbTime;
        private CheckBox ckRunOnlyIfIdle;
        private CheckBox ckWakeToRun;
        private CheckBox ckUpdate;

        /// <summary>Shows the scheduled scan as it is saved, with the Save button.</summary>
        internal frmScheduleScan()
        {
            // Must run first: it creates the controls, wires their handlers and sets ClientSize,
            // which the button position below depends on.
            InitializeComponent();
            btnSave = new ctlButton();
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Size = new Size(100, 30);
            // With ClientSize 472 x 392 from InitializeComponent, this puts the button at (352,
            // 347), 20 pixels from the right edge and 15 from the bottom. The anchor keeps those
            // margins if the form is resized.
            btnSave.Location = new Point(ClientSize.Width - 120, ClientSize.Height - 45);
            btnSave.Text = "Save";
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.Add(btnSave);

            // A null result means no scheduled task exists, and each control then falls back to
            // its first entry or to unchecked.
            Microsoft.Win32.TaskScheduler.TaskDefinition task = Common.getSch();
            ckRunScheduledScan.Checked = task != null;
            // The stored trigger is used directly as the list position, and the stored hour as the
            // time index, which spans 0 to 23.
            cmbWhen.SelectedIndex = task == null ? 0 : (int)task.Trigger;
            cmbTime.SelectedIndex = task == null ? 0 : task.Hour;
            ckRunOnlyIfIdle.Checked = task != null && task.RunOnlyIfIdle;
            ckWakeToRun.Checked = task != null && task.WakeToRun;
            // The update choice comes from settings, not from the task, so it is loaded even when
            // no task exists.
            ckUpdate.Checked = Settings.getSettingBool("scheduleScanUpdate");
            // Called directly because the master checkbox handler returns early while didLoad is
            // false, so it would not have enabled or disabled the options.
            setTime(ckRunScheduledScan.Checked);
            didLoad = true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected override void Dispose(bool disposing)
        {
            // Failures while disposing are logged instead of thrown, so closing the form does not
            // raise an error.
            try
            {
                // When disposing is false, only the base disposal runs.
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                    // The tooltip is never added to Controls, so it is disposed here on its own
                    // and the field is cleared.
                    if (ctlToolTip1 != null)
                    {
                        ctlToolTip1.Dispose();
                        ctlToolTip1 = null;
                    }
                    // The IsDisposed check and the nulling below keep a second Dispose call from
                    // touching the button again.
                    if (btnSave != null && !btnSave.IsDisposed)
                    {
                        // The handler is removed before disposal so no click can reach a disposed
                        // form.
                        btnSave.Click -= new EventHandler(btnSave_Click);
                        btnSave.Dispose();
                        btnSave = null;
                    }
                }
                // Runs after the fields are released and inside the try, so a failure in the base
                // class is also logged rather than thrown.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                LogManager.logError("ixraRa", "frmScheduleScan", "Dispose", "Error disposing form", ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void setTime(bool enabled)
        {
            // All five option controls share one enabled state; the master checkbox itself is
            // never disabled here.
            if (enabled)
            {
                cmbWhen.Enabled = true;
                cmbTime.Enabled = true;
                ckRunOnlyIfIdle.Enabled = true;
                ckWakeToRun.Enabled = true;
                ckUpdate.Enabled = true;
                return;
            }
            cmbWhen.Enabled = false;
            cmbTime.Enabled = false;
            ckRunOnlyIfIdle.Enabled = false;
            ckWakeToRun.Enabled = false;
            ckUpdate.Enabled = false;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ckRunScheduledScan_CheckedChanged(object sender, EventArgs e)
        {
            // Ignore events raised while the form is being populated; otherwise loading saved
            // values would mark the form dirty.
            if (!didLoad)
                return;
            madeChanges = true;
            // The option controls follow the master checkbox, so they are greyed out whenever no
            // scan is scheduled.
            setTime(ckRunScheduledScan.Checked);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbWhen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!didLoad)
                return;
            // Any selection change after loading counts as an edit.
            madeChanges = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void cmbTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!didLoad)
                return;
            madeChanges = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ckWakeToRun_CheckedChanged(object sender, EventArgs e)
        {
            if (!didLoad)
                return;
            // The idle and wake checkboxes follow the same pattern: only the dirty flag changes,
            // and nothing is written until Save.
            madeChanges = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ckRunOnlyIfIdle_CheckedChanged(object sender, EventArgs e)
        {
            if (!didLoad)
                return;
            madeChanges = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no edits, Save only closes the form and leaves the existing task and setting
            // untouched.
            if (madeChanges)
            {
                // save closes the form itself on success, so no Close follows here.
                save();
            }
            else
            {
                Close();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void save()
        {
            try
            {
                // Unticking the master box removes the task and skips every other option,
                // including the update setting.
                if (!ckRunScheduledScan.Checked)
                {
                    ixraRa.Utilities.Common.delSch();
                    Close();
                    return;
                }

                // Each list position maps to a single-bit code, e.g. index 3 (Weekly) gives 8, and
                // the last entry, Shutdown, gives 128. If the index matches no entry, whenType
                // stays 0.
                int whenType = 0;
                if (cmbWhen.SelectedIndex == 0)
                {
                    whenType = 1;
                }
                else if (cmbWhen.SelectedIndex == 1)
                {
                    whenType = 2;
                }
                else if (cmbWhen.SelectedIndex == 2)
                {
                    whenType = 4;
                }
                else if (cmbWhen.SelectedIndex == 3)
                {
                    whenType = 8;
                }
                else if (cmbWhen.SelectedIndex == 4)
                {
                    whenType = 16;
                }
                else if (cmbWhen.SelectedIndex == 5)
                {
                    whenType = 32;
                }
                else if (cmbWhen.SelectedIndex == 6)
                {
                    whenType = 64;
                }
                else if (cmbWhen.SelectedIndex == 7)
                {
                    whenType = 128;
                }

                // The time list runs from 12 am to 11 pm, so its index equals the hour on a
                // 24-hour clock, e.g. "3 pm" is index 15. With nothing selected the hour falls
                // back to 0.
                int which = 0;
                // SelectedIndex is -1 only when nothing is selected, since the DropDownList style
                // keeps free text out of the box.
                if (cmbTime.SelectedIndex > -1)
                {
                    which = cmbTime.SelectedIndex;
                }

                bool inact = ckRunOnlyIfIdle.Checked;
                bool atstart = ckWakeToRun.Checked;
                // Saving only creates the schedule; no scan is started now.
                bool runNow = false;

                // The arguments are positional: trigger code, hour, idle flag, wake flag, then the
                // run-now flag.
                ixraRa.Utilities.Common.addSch(whenType, which, inact, atstart, runNow);
                // The update option is stored as a setting, not passed to addSch, and is written
                // only after addSch returns without throwing.
                Settings.setSetting("scheduleScanUpdate", ckUpdate.Checked);
                Close();
            }
            catch (Exception ex)
            {
                // On failure the form stays open with the user's choices, so Save can be tried
                // again.
                LogManager.logError("ixraRa", "frmScheduleScan", "save", "Error saving schedule", ex);
            }
        }

        /// <summary>
        /// Wires every change handler before the constructor sets any value, which is why the
        /// handlers check didLoad. Each SetChildIndex call with 0 moves that control to the front,
        /// so ckUpdate, the control named last, ends at index 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ckRunScheduledScan = new CheckBox();
            ctlToolTip1 = new ctlToolTip();
            lblWhen = new Label();
            cmbWhen = new ComboBox();
            lblTime = new Label();
            cmbTime = new ComboBox();
            ckRunOnlyIfIdle = new CheckBox();
            ckWakeToRun = new CheckBox();
            ckUpdate = new CheckBox();
            SuspendLayout();
            // 
            // ckRunScheduledScan
            // 
            ckRunScheduledScan.ForeColor = Color.FromArgb(51, 51, 51);
            ckRunScheduledScan.Location = new Point(29, 47);
            ckRunScheduledScan.Name = "ckRunScheduledScan";
            ckRunScheduledScan.Size = new Size(326, 20);
            ckRunScheduledScan.TabIndex = 0;
            ckRunScheduledScan.Text = "Run a scheduled scan";
            ckRunScheduledScan.UseVisualStyleBackColor = true;
            ckRunScheduledScan.CheckedChanged += new EventHandler(ckRunScheduledScan_CheckedChanged);
            // 
            // ctlToolTip1
            // 
            ctlToolTip1.AutoPopDelay = 15000;
            ctlToolTip1.BackColor = Color.White;
            ctlToolTip1.ForeColor = Color.FromArgb(51, 51, 51);
            ctlToolTip1.InitialDelay = 500;
            ctlToolTip1.OwnerDraw = true;
            ctlToolTip1.ReshowDelay = 100;
            // 
            // lblWhen
            // 
            lblWhen.AutoSize = true;
            lblWhen.ForeColor = Color.FromArgb(51, 51, 51);
            lblWhen.Location = new Point(47, 83);
            lblWhen.Name = "lblWhen";
            lblWhen.Size = new Size(39, 13);
            lblWhen.TabIndex = 1;
            lblWhen.Text = "When:";
            // 
            // cmbWhen
            // 
            cmbWhen.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbWhen.ForeColor = Color.FromArgb(51, 51, 51);
            cmbWhen.FormattingEnabled = true;
            cmbWhen.Items.AddRange(new object[] {
                "Hourly",
                "Daily",
                "Every other day",
                "Weekly",
                "Monthly",
                "Startup",
                "Logon",
                "Shutdown"});
            cmbWhen.Location = new Point(107, 79);
            cmbWhen.Name = "cmbWhen";
            cmbWhen.Size = new Size(229, 21);
            cmbWhen.TabIndex = 2;
            cmbWhen.SelectedIndexChanged += new EventHandler(cmbWhen_SelectedIndexChanged);
            // 
            // lblTime
            // 
            lblTime.AutoSize = true;
            lblTime.ForeColor = Color.FromArgb(51, 51, 51);
            lblTime.Location = new Point(47, 118);
            lblTime.Name = "lblTime";
            lblTime.Size = new Size(44, 13);
            lblTime.TabIndex = 3;
            lblTime.Text = "Time:";
            // 
            // cmbTime
            // 
            cmbTime.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTime.ForeColor = Color.FromArgb(51, 51, 51);
            cmbTime.FormattingEnabled = true;
            cmbTime.Items.AddRange(new object[] {
                "12 am",
                "1 am",
                "2 am",
                "3 am",
                "4 am",
                "5 am",
                "6 am",
                "7 am",
                "8 am",
                "9 am",
                "10 am",
                "11 am",
                "12 pm",
                "1 pm",
                "2 pm",
                "3 pm",
                "4 pm",
                "5 pm",
                "6 pm",
                "7 pm",
                "8 pm",
                "9 pm",
                "10 pm",
                "11 pm"});
            cmbTime.Location = new Point(107, 114);
            cmbTime.MaxDropDownItems = 12;
            cmbTime.Name = "cmbTime";
            cmbTime.Size = new Size(126, 21);
            cmbTime.TabIndex = 4;
            cmbTime.SelectedIndexChanged += new EventHandler(cmbTime_SelectedIndexChanged);
            // 
            // ckRunOnlyIfIdle
            // 
            ckRunOnlyIfIdle.ForeColor = Color.FromArgb(51, 51, 51);
            ckRunOnlyIfIdle.Location = new Point(50, 152);
            ckRunOnlyIfIdle.Name = "ckRunOnlyIfIdle";
            ckRunOnlyIfIdle.Size = new Size(345, 20);
            ckRunOnlyIfIdle.TabIndex = 5;
            ckRunOnlyIfIdle.Text = "Run only if the computer is idle";
            ckRunOnlyIfIdle.UseVisualStyleBackColor = true;
            ckRunOnlyIfIdle.CheckedChanged += new EventHandler(ckRunOnlyIfIdle_CheckedChanged);
            // 
            // ckWakeToRun
            // 
            ckWakeToRun.ForeColor = Color.FromArgb(51, 51, 51);
            ckWakeToRun.Location = new Point(50, 183);
            ckWakeToRun.Name = "ckWakeToRun";
            ckWakeToRun.Size = new Size(305, 20);
            ckWakeToRun.TabIndex = 6;
            ckWakeToRun.Text = "Wake the computer to run the scan";
            ckWakeToRun.UseVisualStyleBackColor = true;
            ckWakeToRun.CheckedChanged += new EventHandler(ckWakeToRun_CheckedChanged);
            // 
            // ckUpdate
            // 
            ckUpdate.ForeColor = Color.FromArgb(51, 51, 51);
            ckUpdate.Location = new Point(50, 214);
            ckUpdate.Name = "ckUpdate";
            ckUpdate.Size = new Size(386, 20);
            ckUpdate.TabIndex = 7;
            ckUpdate.Text = "Check for updates before scanning";
            ckUpdate.UseVisualStyleBackColor = true;
            ckUpdate.CheckedChanged += new EventHandler(ckUpdate_CheckedChanged);
            // 
            // frmScheduleScan
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(472, 392);
            Controls.Add(ckUpdate);
            Controls.Add(ckWakeToRun);
            Controls.Add(ckRunOnlyIfIdle);
            Controls.Add(cmbTime);
            Controls.Add(lblTime);
            Controls.Add(cmbWhen);
            Controls.Add(lblWhen);
            Controls.Add(ckRunScheduledScan);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmScheduleScan";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Scheduled Scan";
            Controls.SetChildIndex(ckRunScheduledScan, 0);
            Controls.SetChildIndex(lblWhen, 0);
            Controls.SetChildIndex(cmbWhen, 0);
            Controls.SetChildIndex(lblTime, 0);
            Controls.SetChildIndex(cmbTime, 0);
            Controls.SetChildIndex(ckRunOnlyIfIdle, 0);
            Controls.SetChildIndex(ckWakeToRun, 0);
            Controls.SetChildIndex(ckUpdate, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ckUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (!didLoad)
                return;
            // The update box also only marks the form dirty. save writes its value to settings
            // only when the schedule is kept.
            madeChanges = true;
        }
    }
}
