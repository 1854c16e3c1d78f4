/*
 * Menu actions and look of a protection alert control: the action button opens a context menu
 * whose items remove the alert, send the user to the main window, delete the flagged file or
 * whitelist it. Every action reads the shared malwareDetection object and asks for confirmation
 * through the tray form before it acts. Whitelisting runs WhitelistWorker on a thread-pool thread,
 * and UpdateRemovingProgress passes its status text back to the UI thread. Hover handlers recolour
 * the items, and the ignoreDropDownOpen flag keeps the ignore item highlighted while the pointer
 * moves into its submenu.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using tt = ixraRa.Program;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;

namespace ixraRa
{
    public partial class ctlProtectionAlert : UserControl
    {
        /// <summary>
        /// Picks one detection to show for the recommendation text reco. Keywords are tried in a
        /// fixed order, and the first keyword found in reco that also matches a detection name
        /// decides the result. For example, reco "Trojan:Win32/X" contains "troja", so a detection
        /// containing "bot" is tried first; if none exists, the "trojan" test picks one containing
        /// "trojan". ScanDetections must not be empty, because First() and Last() throw
        /// InvalidOperationException on an empty list.
        /// </summary>
        private Reason.mpEngine.ScanDetection GetBestDetection(string reco)
        {
            Reason.mpEngine.ScanDetection LeBestDetection = null;

            if ((LeBestDetection == null) && reco.ToLower().Contains("pua"))
                //recommendation by - potentially unwanted application
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("pua"));

            if ((LeBestDetection == null) && reco.ToLower().Contains("hack"))
                //recommendation by hacktool
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("hacktool"));

            if ((LeBestDetection == null) && reco.ToLower().Contains("virus"))
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("virus"));

            if ((LeBestDetection == null) && reco.ToLower().Contains("pws"))
                //password stealing and is a trojan
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("pws"));

            if ((LeBestDetection == null) && reco.ToLower().Contains("adware"))
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("adware"));

            if ((LeBestDetection == null) && reco.ToLower().Contains("troja"))
            {//is a trojan
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("bot"));
            }

            if ((LeBestDetection == null) && reco.ToLower().Contains("trojan"))
            { //is it a trojan?
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("trojan"));
            }

            if ((LeBestDetection == null) && reco.ToLower().Contains("backd"))
            {
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("backd"));

            }


            if ((LeBestDetection == null) && reco.ToLower().Contains("gen"))
            {
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("gen"));
            }

            if ((LeBestDetection == null) && reco.ToLower().Contains("heur"))
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("heur"));

            if ((LeBestDetection == null) && reco.ToLower().Contains("suspic"))
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Find(ti => ti.DetectionName.ToLower().Contains("suspic"));

            // Fallback when no keyword matched: take the first detection unless reco equals its
            // Engine, ignoring case, in which case take the last. With a single detection both
            // give the same item.
            if ((LeBestDetection == null) && !string.Equals(reco,malwareDetection.oFileObject.ScanObject.ScanDetections.First().Engine,StringComparison.OrdinalIgnoreCase))
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.First();

            if (LeBestDetection == null)
                LeBestDetection = malwareDetection.oFileObject.ScanObject.ScanDetections.Last();


            return LeBestDetection;
        }

        /// <summary>
        /// Return a Bitmap from bitmap 
        /// </summary>
        public static Bitmap generateBitmap(Bitmap srcBitmap, Rectangle section)
        {
            //create a graphics from new bitmap
            Bitmap bmp = new Bitmap(24, 24);

            // DrawImage with a source rectangle copies that section unscaled to the origin, so any
            // part of the section beyond 24x24 is cut off at the right and bottom, and a smaller
            // section leaves the rest of the bitmap empty.
            Graphics G = Graphics.FromImage(bmp);
            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            G.DrawImage(srcBitmap, 0, 0, section, GraphicsUnit.Pixel);
            // The Graphics object is released here; the returned bitmap belongs to the caller.
            G.Save();
            G.Dispose();
            return bmp;
        }

        private void cmdAction_Click(object sender, EventArgs e)
        {
            // A negative y offset of the menu height plus 4 opens the menu above the button, with
            // its bottom edge 4 pixels over the button's top.
            menuActions.Show(cmdAction, 0,  - menuActions.Height - 4);
        }

        private void menuActions_Opening(object sender, CancelEventArgs e)
        {
            // Each opening starts with the ignore submenu treated as closed, so no stale highlight
            // carries over from the last time.
            ignoreDropDownOpen = false;
            Program.ofrmProtectionTray.ReCoincileCurrentMessageDisplayTimeout();
        }

        private void removeThisToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            // Recolouring a sender that is not a ToolStripMenuItem throws, and the empty catch
            // drops that error.
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = Color.White;
            }
            catch
            { }
        }

        private void removeThisToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                ((ToolStripMenuItem)sender).ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);

                // If the pointer last hovered over the ignore item, leaving this item keeps the
                // ignore item white instead of returning it to grey.
                if (!ignoreDropDownOpen)
                    return;

                //only case that would require an event
                this.ignoreToolStripMenuItem.ForeColor = Color.White;
            }
            catch
            { }
        }

        private void ignoreToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            try
            {
                this.ignoreToolStripMenuItem.ForeColor = Color.White;
                // Marks the ignore item's submenu as open, so the remove item's MouseLeave handler
                // keeps the highlight.
                ignoreDropDownOpen = true;
            }
            catch
            { }
        }

        private void ignoreToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.ignoreToolStripMenuItem.ForeColor = Color.FromArgb(51, 51, 51);
                // Leaving the ignore item clears both its highlight and the flag.
                ignoreDropDownOpen = false;
            }
            catch
            { }
        }

        private void ignoreAllThreatsExplicitlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a Yes continues. No and Cancel both return, and Cancel (Button3) is the
            // default.
            if (tt.ofrmProtectionTray.AlertMessages(string.Concat(new string[] { "This item '", malwareDetection.oFileObject.FileName, "' is considered a threat to your system.", Environment.NewLine, Environment.NewLine, "Ignoring it is very dangerous and may cause permenant damage to your system, OS or your personal data. Because of the risks, you must be certain that the file has been verified or else further action is STRONGLY RECOMMENDED. To exlude this exact file, use hash detection instead.", Environment.NewLine, Environment.NewLine, "Are you sure you want to remove this file from your Protection List?" }), string.Concat("Warning about '", malwareDetection.oFileObject.FileName, "'"), MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button3, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // A second Yes is needed only when the scan calls the file safe or trusted, or its
            // result is Unknown or Error.
            if (malwareDetection.oFileObject.ScanObject.IsSafe || malwareDetection.oFileObject.IsTrusted || malwareDetection.oFileObject.ScanObject.ScanDetermination == Reason.mpEngine.ScanObject.ScanDeterminations.Unknown || malwareDetection.oFileObject.ScanObject.ScanDetermination == Reason.mpEngine.ScanObject.ScanDeterminations.Error)
            {
                if (tt.ofrmProtectionTray.AlertMessages(string.Concat("Do you want to whitelist '", malwareDetection.oFileObject.FileName, "' from future scans?\r\n You can undo this later in the protection tab."), string.Concat("Whitelist '", malwareDetection.oFileObject.FileName, "'"), MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button3, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }

            //begin whitelisting - defaults to exact match
            panelRemovingProgress.BringToFront();
            // The progress panel covers the alert, and the action button is hidden, so no further
            // menu action can start while the worker runs.
            panelRemovingProgress.Visible = true;
            menuActions.Close();
            cmdAction.Visible = false;
            // WhitelistWorker runs on a thread-pool thread, not the UI thread, so it must report
            // through UpdateRemovingProgress and not touch controls directly.
            ThreadPool.QueueUserWorkItem(new WaitCallback(WhitelistWorker));
        }

        private void UpdateRemovingProgress(string details)
        {
            try
            {
                // Invoke runs the label update on the UI thread and blocks the calling worker
                // until it is done; any failure, such as a missing window handle, is dropped.
                lblRemovingProgressSubHeader.Invoke(new MethodInvoker(() => lblRemovingProgressSubHeader.Text = details));
            }
            catch
            { }
        }

        private void removeThisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // RecommendationRemove decides between naming the file and a generic question. Button2
            // (No) is the default, so pressing Enter does not remove anything.
            if (Program.ofrmProtectionTray.AlertMessages(RecommendationRemove ? string.Concat("Remove '", malwareDetection.oFileObject.FileName, "' from your system?") : "Remove this threat from your system?", "Remove threat", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The alert is dismissed before the tray removes this control.
                DismissAlert();
                Program.ofrmProtectionTray.RemoveAlert(this);
            }
        }

        private void showMainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.ofrmProtectionTray.AlertMessages(RecommendationRemove ? string.Concat("Review '", malwareDetection.oFileObject.FileName, "' in the main window?") : "Review this threat in the main window?", "Review threat", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            DismissAlert();
            Program.ofrmProtectionTray.RemoveAlert(this);
            // The main window is shown only after this alert has been taken off the tray.
            Program.ofrmMain.Show();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same confirmation pattern as removal. The alert is dismissed before the delete is
            // tried.
            if (Program.ofrmProtectionTray.AlertMessages(RecommendationRemove ? string.Concat("Delete '", malwareDetection.oFileObject.FileName, "' permanently?") : "Delete this file permanently?", "Delete file", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DismissAlert();
                try
                {
                    File.Delete(malwareDetection.oFileObject.FilePath);
                    // The balloon stays for 10000 milliseconds and names the file by the last part
                    // of FilePath, not by FileName.
                    Program.ofrmProtectionTray.notifyIconMain.ShowBalloonTip(10000, "File deleted", string.Concat("'", Path.GetFileName(malwareDetection.oFileObject.FilePath), "' was deleted."), ToolTipIcon.None);
                }
                catch (Exception ex)
                {
                    // A locked or protected file stays: the user is told so, and the alert goes all the same.
                    Program.ofrmProtectionTray.ShowMessageBox("We were unable to delete this file. " + ex.Message, "Error Deleting File", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand);
                }
                Program.ofrmProtectionTray.RemoveAlert(this);
            }
        }
    }
}
