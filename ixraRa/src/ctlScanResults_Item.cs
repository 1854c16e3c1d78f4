/*
 * Builds a result row entirely in code. The parameterless constructor adds and styles the labels
 * and wires clicks to expand and resizes to layout. The FileObject constructor fills the row from
 * a detection and adds a selection box only in multi-file quarantine mode. The dictionary
 * constructor makes a statistics row. Height alone holds the expanded state, and the status shown
 * comes from isRemoved, isPendingRemoval and isPendingSafeMode through refreshItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Reason.mpEngine;

namespace ixraRa
{
    /// <summary>
    /// One detected file in the scan results: its name, path and verdict, a check box that selects it for
    /// quarantine, and its removal status. A click expands it to one line per engine that flags it.
    /// </summary>
    internal class ctlScanResults_Item : UserControl
    {
        internal FileObject detectedFileObject;
        internal bool isRemoved;
        internal bool isPendingRemoval;
        internal bool isPendingSafeMode;
        /// <summary>
        /// Null unless both quarantine modes are on; IsSelected and refreshItem check for that.
        /// </summary>
        internal CheckBox ckSelect;
        private readonly Label lblName = new Label { AutoEllipsis = true, Location = new Point(30, 4), ForeColor = Color.FromArgb(51, 51, 51) };
        private readonly Label lblPath = new Label { AutoEllipsis = true, Location = new Point(30, 24), ForeColor = Color.FromArgb(120, 120, 120) };
        private readonly Label lblStatus = new Label { TextAlign = ContentAlignment.TopRight, ForeColor = Color.FromArgb(120, 120, 120) };
        private readonly Label lblDetections = new Label { Location = new Point(30, 46), ForeColor = Color.FromArgb(51, 51, 51) };

        /// <summary>
        /// Both the collapsed height and the limit IsExpanded tests against.
        /// </summary>
        internal readonly int HeighCollapsed = 46;

        public ctlScanResults_Item()
        {
            BackColor = Color.White;
            Margin = new Padding(0, 0, 0, 1);
            Size = new Size(480, HeighCollapsed);
            Controls.AddRange(new Control[] { lblName, lblPath, lblStatus, lblDetections });
            foreach (Control control in Controls)
            {
                // Clicking any label toggles the row; the check box is added later, outside this
                // loop, so ticking it does not.
                control.Click += delegate { ToggleExpanded(); };
            }
            Click += delegate { ToggleExpanded(); };
            Resize += delegate { layout(); };
        }

        internal ctlScanResults_Item(FileObject file) : this()
        {
            detectedFileObject = file;
            if (Program.QuarantineMode && Program.QuarantineModeMulti)
            {
                ckSelect = new CheckBox { Checked = true, Location = new Point(6, 4), Size = new Size(20, 20) };
                Controls.Add(ckSelect);
            }
            lblName.Font = Program.oResourceManager.Font_Default_Bold;
            lblName.Text = file.FileName;
            lblPath.Text = file.FilePath;
            lblDetections.Text = string.Join(Environment.NewLine, file.ScanObject.ScanDetections.Select(d => "[" + d.EngineName + "] " + d.DetectionName + " (" + d.Determination + ")"));
            refreshItem();
        }

        /// <summary>A row of the statistics view: each name and value on a line.</summary>
        internal ctlScanResults_Item(Dictionary<string, string> values) : this()
        {
            // The pairs go on one line, three spaces apart, in the dictionary's order: Files 10
            // and Clean 9 give "Files: 10   Clean: 9".
            lblName.Text = string.Join("   ", values.Select(v => v.Key + ": " + v.Value));
        }

        internal bool IsExpanded
        {
            get { return Height > HeighCollapsed; }
        }

        internal bool IsSelected
        {
            get { return ckSelect != null && ckSelect.Checked; }
            set
            {
                if (ckSelect != null)
                {
                    ckSelect.Checked = value;
                }
            }
        }

        internal void setCollapsed()
        {
            Height = HeighCollapsed;
        }

        /// <summary>Shows or hides the engines' detections.</summary>
        internal void ToggleExpanded()
        {
            // A PreferredHeight of 39 expands the row to 46 + 39 + 6 = 91; the next toggle returns
            // it to 46.
            Height = IsExpanded ? HeighCollapsed : HeighCollapsed + lblDetections.PreferredHeight + 6;
        }

        private void layout()
        {
            // At 480 wide the name gets 300, the path 440, and the status sits at x 330, ending at
            // 474.
            lblName.Width = Width - 180;
            lblPath.Width = Width - 40;
            lblStatus.SetBounds(Width - 150, 4, 144, 18);
            lblDetections.Size = new Size(Width - 40, lblDetections.PreferredHeight);
        }

        internal string getCurrentStatus()
        {
            // Safe Mode takes precedence over removal; an unremoved file shows its determination's
            // name, such as "Detected".
            if (isPendingSafeMode)
            {
                return "Removal needs Safe Mode";
            }
            if (isRemoved)
            {
                return isPendingRemoval ? "Removed after restart" : "Quarantined";
            }
            return detectedFileObject == null ? "" : detectedFileObject.ScanObject.ScanDetermination.ToString();
        }

        /// <summary>Shows the current status; from another thread it is shown through the control's own.</summary>
        internal void refreshItem()
        {
            // From another thread the call reposts itself to the control's thread and returns
            // without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(refreshItem));
                return;
            }
            lblStatus.Text = getCurrentStatus();
            if (ckSelect != null)
            {
                ckSelect.Enabled = !isRemoved;
                // Once removed, the box is disabled and unchecked, so the item cannot be selected
                // again; it is never re-checked here.
                ckSelect.Checked = ckSelect.Checked && !isRemoved;
            }
        }

        /// <summary>The file was quarantined; pending means the removal completes after a restart.</summary>
        internal void prepareForRemovalAttempt(bool pending)
        {
            // isPendingSafeMode is left as it was, so a row already flagged for Safe Mode keeps
            // that status.
            isRemoved = true;
            isPendingRemoval = pending;
            refreshItem();
        }

        internal void showHidePendingRemoval(bool safeMode)
        {
            // The two flags are set as opposites; "Removed after restart" appears only if
            // isRemoved is also set.
            isPendingSafeMode = safeMode;
            isPendingRemoval = !safeMode;
            refreshItem();
        }
    }
}
