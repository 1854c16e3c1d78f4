/*
 * Builds the alert for one FileScanDetection and routes its menu. The constructor fills the labels
 * from the detection's FileObject and ScanObject, adds a code-built Actions button and two extra
 * menu items, and fixes the remove or review advice once. Most menu handlers only forward to
 * methods of other names. The detection's IsDisplayed flag is the state the handlers share:
 * DismissAlert clears it, and menuItemRemove_Click reads it after the forwarded click to decide
 * whether removal goes ahead. WhitelistWorker takes a state object, adds the exclusion, reports
 * progress, then hands the tray refresh to the tray form's thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
    /// <summary>
    /// The protection alert's fields, constructor and the handlers its menu is wired to, each handing on
    /// to the body that does the work.
    /// </summary>
    public partial class ctlProtectionAlert : UserControl
    {
        private IContainer components;
        private ctlToolTip ctlToolTip1;
        private Panel panel1;
        private PictureBox pictureBox1;
        private Label lblFilePath;
        private Label lblFileDetails;
        private Label lblDetectedByEngine2;
        private Label lblDetectedByEngine1;
        private Label lblHeader;
        private Label lblRemovingProgressSubHeader;
        private Label lblRemovingProgressHeader;
        private PictureBox pictureBox2;
        private Label lblRecommendation;
        private Label lblDetectedByEngineMore;
        private Label lblDetails;
        private Panel panelHeaderSeparator;
        private Panel panelRemovingProgress;
        private Panel panelRemovingProgressInner;
        private PictureBox pictDetectedByEngine1;
        private PictureBox pictDetectedByEngine2;
        private ContextMenuStrip menuActions;
        private ToolStripMenuItem menuItemRemove;
        private ToolStripMenuItem ignoreToolStripMenuItem;
        private ToolStripMenuItem menuItemIgnoreOnce;
        private ToolStripMenuItem menuItemIgnoreOnceScan;
        private ToolStripMenuItem menuItemIgnoreAlways;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem menuItemViewDetails;
        private ToolStripMenuItem menuItemViewDetailsWeb;
        private ToolStripMenuItem menuItemView;
        private ToolStripMenuItem menuItemFalsePostive;
        /// <summary>
        /// Created here rather than by InitializeComponent, so the constructor sizes, places and
        /// wires it itself.
        /// </summary>
        private readonly ctlButton cmdAction = new ctlButton();

        /// <summary>
        /// Its IsDisplayed flag is cleared by DismissAlert and read by menuItemRemove_Click.
        /// </summary>
        internal readonly FileScanDetection malwareDetection;
        private readonly Icon oIcon = SystemIcons.Warning;
        /// <summary>
        /// Set once in the constructor; RecommendationWarning is always its opposite.
        /// </summary>
        private readonly bool RecommendationRemove;
        private readonly bool RecommendationWarning;
        private bool ignoreDropDownOpen;
        private MethodInvoker refreshMainFormInvoker;

        /// <summary>The alert for one detection: the file, the engines that flag it, the best detection name and the advice.</summary>
        internal ctlProtectionAlert(FileScanDetection detection)
        {
            // Runs first because the steps below set properties on designer fields such as the
            // labels and menuActions.
            InitializeComponent();
            malwareDetection = detection;
            FileObject file = detection.oFileObject;

            cmdAction.Text = "Actions";
            cmdAction.Size = new Size(100, 28);
            cmdAction.BackColor = Color.White;
            // Places the button's right edge 15 pixels in and its top 40 pixels up, taken from the
            // size at this moment; at 400 by 150 it lands at (285, 110).
            cmdAction.Location = new Point(Width - 115, Height - 40);
            cmdAction.Click += cmdAction_Click;
            Controls.Add(cmdAction);
            // Puts the button above any designer control covering the same corner.
            cmdAction.BringToFront();
            Paint += ctlProtectionAlert_Paint;
            // Appended after the designer's items, so these two come at the end of the menu.
            menuActions.Items.Add(new ToolStripMenuItem("Review in Main Window", null, showMainToolStripMenuItem_Click));
            menuActions.Items.Add(new ToolStripMenuItem("Delete Permanently", null, deleteToolStripMenuItem_Click));

            // Only a Detected determination gives the remove advice; any other, such as
            // Suspicious, gives review.
            RecommendationRemove = file.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Detected;
            RecommendationWarning = !RecommendationRemove;
            // Every engine's detection name is joined with spaces into one string, and the header
            // shows the name GetBestDetection picks from it.
            ScanDetection best = GetBestDetection(string.Join(" ", file.ScanObject.ScanDetections.Select(d => d.DetectionName)));
            lblHeader.Text = best.DetectionName;
            lblDetails.Text = file.FileName + " is " + (RecommendationRemove ? "a threat" : "suspicious");
            lblFilePath.Text = file.FilePath;
            lblFileDetails.Text = "SHA1 " + file.SHA1;
            // Copied once so the count and both indexes below read the same set.
            ScanDetection[] detections = file.ScanObject.ScanDetections.ToArray();
            // With 4 detections this shows the first two engines and "and 2 more"; with 1 only the
            // first label has text.
            lblDetectedByEngine1.Text = detections.Length > 0 ? detections[0].EngineName : "";
            lblDetectedByEngine2.Text = detections.Length > 1 ? detections[1].EngineName : "";
            lblDetectedByEngineMore.Text = detections.Length > 2 ? "and " + (detections.Length - 2) + " more" : "";
            // Visibility follows the text, so an empty engine name also hides its label.
            lblDetectedByEngine1.Visible = lblDetectedByEngine1.Text.Length > 0;
            lblDetectedByEngine2.Visible = lblDetectedByEngine2.Text.Length > 0;
            lblDetectedByEngineMore.Visible = lblDetectedByEngineMore.Text.Length > 0;
            lblRecommendation.Text = RecommendationRemove ? "Recommended: remove" : "Recommended: review";
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>The alert is dealt with; the tray no longer shows it.</summary>
        private void DismissAlert()
        {
            // Only clears the flag; taking the control off the tray is done separately, as in
            // menuItemIgnoreOnce_Click.
            malwareDetection.IsDisplayed = false;
        }

        private void ctlProtectionAlert_MouseDown(object sender, MouseEventArgs e)
        {
            Program.ofrmProtectionTray.DragForm_MouseDown(sender, e);
        }

        private void menuItem_MouseEnter(object sender, EventArgs e)
        {
            removeThisToolStripMenuItem_MouseEnter(sender, e);
        }

        private void menuItem_MouseLeave(object sender, EventArgs e)
        {
            removeThisToolStripMenuItem_MouseLeave(sender, e);
        }

        /// <summary>
        /// The Ignore submenu opening and closing are handled like hovering over and leaving that
        /// item.
        /// </summary>
        private void ignoreToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            ignoreToolStripMenuItem_MouseHover(sender, e);
        }

        private void ignoreToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            ignoreToolStripMenuItem_MouseLeave(sender, e);
        }

        /// <summary>Asks, then quarantines the file through the engine (RemoveMalwareThread) while the alert shows the progress.</summary>
        private void menuItemRemove_Click(object sender, EventArgs e)
        {
            // The forwarded handler runs first; removal starts only if the detection is no longer
            // displayed afterwards, and here it runs on the calling thread with null state.
            removeThisToolStripMenuItem_Click(sender, e);
            if (!malwareDetection.IsDisplayed)
            {
                RemoveMalwareThread(null);
            }
        }

        /// <summary>Lets the file be this time: the alert goes away.</summary>
        private void menuItemIgnoreOnce_Click(object sender, EventArgs e)
        {
            // The flag is cleared before the tray drops the control.
            DismissAlert();
            Program.ofrmProtectionTray.RemoveAlert(this);
        }

        private void menuItemIgnoreOnceScan_Click(object sender, EventArgs e)
        {
            // Ignore for this scan does exactly what ignore once does.
            menuItemIgnoreOnce_Click(sender, e);
        }

        private void menuItemIgnoreAlways_Click(object sender, EventArgs e)
        {
            ignoreAllThreatsExplicitlyToolStripMenuItem_Click(sender, e);
        }

        /// <summary>Whitelists the file: an exclusion, so scans skip it from now on.</summary>
        private void WhitelistWorker(object state)
        {
            // The exclusion is added by the file's path.
            Exclusions.addExclusion(malwareDetection.oFileObject.FilePath);
            UpdateRemovingProgress("'" + malwareDetection.oFileObject.FileName + "' is whitelisted.");
            DismissAlert();
            // Invoke runs UpdateTrayResults on the thread that owns the tray form and waits for it
            // to finish, since the tray's controls may be changed only there.
            Program.ofrmProtectionTray.Invoke(new MethodInvoker(UpdateTrayResults));
        }

        private void menuItemViewDetails_Click(object sender, EventArgs e)
        {
            ApplyLicenseBtn_Click(sender, e);
        }

        private void menuItemViewDetailsWeb_Click(object sender, EventArgs e)
        {
            ApplyLicenseBtn_Click(sender, e);
        }

        private void menuItemView_Click(object sender, EventArgs e)
        {
            IntelligenceBtn_Click(sender, e);
        }

        private void menuItemFalsePostive_Click(object sender, EventArgs e)
        {
            ReportFileBtn_Click(sender, e);
        }

        private void quarantineFileObject_QuarantineProgressEvent(object sender, QuarantineDetailEventArgs e)
        {
            // Shows the engine's message and the file name only: "Moving" with C:\Temp\a.exe
            // becomes "Moving a.exe".
            UpdateRemovingProgress(e.Message + " " + System.IO.Path.GetFileName(e.FilePath));
        }

        private static void logQuarantine(string sha1, bool quarantined, string error)
        {
            // Both outcomes go through logError; a success is written as "quarantined" in place of
            // the error text.
            LogManager.logError("ctlProtectionAlert", "Quarantine", sha1, quarantined ? "quarantined" : error, null);
        }

        private static bool IsWindowsVersion(WindowsVersion version)
        {
            return WindowsUtils.isWindowsVersion(version);
        }

        private static string GetFileName(FileObject file)
        {
            return file.FilePath;
        }

        private static string GetProductVersionFull()
        {
            return Application.ProductVersion;
        }

        /// <summary>
        /// UTC keeps the time independent of the machine's time zone.
        /// </summary>
        private static DateTime GetUTCTime()
        {
            return DateTime.UtcNow;
        }

        private sealed partial class RemovingProgressUpdate
        {
            /// <summary>
            /// Carries one progress update: the alert to change and the text to show on it.
            /// </summary>
            internal ctlProtectionAlert alert;
            internal string details;
        }
    }
}
