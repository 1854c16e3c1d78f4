/*
 * Button handlers for a protection alert, all working from the shared malwareDetection object: its
 * oFileObject and its suspendedPIDs list. One handler terminates the suspended processes, one
 * shows a file-details dialog over the main form, and two copy text summaries of the detection to
 * the clipboard. Another opens Explorer at the detected file, and one passes mouse-down to the
 * tray form. Four handlers catch any exception and log it with App.LogException, so the alert
 * stays open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using mpse;

namespace ixraRa
{
    public partial class ctlProtectionAlert : UserControl
    {
        /// <summary>
        /// Every PID in suspendedPIDs is passed to the termination call in turn; with no try block
        /// here, an exception from that call leaves this method.
        /// </summary>
        private void ApplyThreadActionButton_Click()
        {
            foreach (var pid in malwareDetection.suspendedPIDs)
            {
                 ThreatResponseManager.killProcessBoostSafeWithTermination(pid);

            }
        }

        private void ApplyLicenseBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog once ShowDialog returns.
                using (frmFileDetails fileDetails = new frmFileDetails(malwareDetection.oFileObject, false))
                {
                    // The main form is made visible first so it can own the modal dialog; Activate
                    // afterwards returns focus to it.
                    if (!Program.ofrmMain.Visible)
                    {
                        Program.ofrmMain.Show();
                    }
                    Program.ofrmMain.BringToFront();
                    fileDetails.ShowDialog(Program.ofrmMain);
                    Program.ofrmMain.Activate();
                }

            }
            catch (Exception ex)
            {
                App.LogException(Strings.mySource, Strings.myLogName, Strings.myMethod, Strings.myCategory, ex);

            }
        }

        private void ReportFileBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // Labels begin with \n, so each value joined by CombineStrings starts on its own
                // line.
                string[] fileData = new string[7];
                fileData[0] = $"Malware Detection for {Strings.myCompanyName} Antivirus or Malware Research\n";
                fileData[1] = GetFileName(malwareDetection.oFileObject);
                fileData[2] = $"\n{Strings.myCompanyName} Version: ";
                fileData[3] = GetProductVersionFull();
                fileData[4] = $"\nDetection Date: ";
                fileData[5] = GetUTCTime().ToString();
                // Reads "True" when at least one PID was suspended; otherwise the label is left
                // with an empty value.
                fileData[6] = $"\nProcess Boosting Thread Induced Termination: {(malwareDetection.suspendedPIDs.Count > 0 ? "True" : "")}";
                
                CommonUtils.CopyToClipboard(CommonUtils.CombineStrings(fileData), true);

            }
            catch (Exception ex)
            {
                App.LogException(Strings.mySource, Strings.myLogName, Strings.myMethod, Strings.myCategory, ex);

            }
        }

        private void IntelligenceBtn_Click(object sender, EventArgs e)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(malwareDetection.oFileObject.FilePath);

                // The path is quoted so that spaces keep it one argument to /select, which opens
                // the folder with the file highlighted.
                CommonUtils.ExecuteCommandAsync("explorer.exe", "/select,\"" + malwareDetection.oFileObject.FilePath + "\"", ProcessWindowStyle.Normal);
            }
            catch (Exception ex)
            {
                App.LogException(Strings.mySource, Strings.myLogName, Strings.myMethod, Strings.myCategory, ex);

            }
        }

        private void YaraBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // A shorter summary than the report: it has no heading line and no termination
                // flag.
                string[] sData = new string[6];
                sData[0] = "FILE: ";
                sData[1] = GetFileName(malwareDetection.oFileObject);
                sData[2] = "\nVERSION: ";
                sData[3] = GetProductVersionFull();
                sData[4] = "\nDETECTION DATE: ";
                sData[5] = GetUTCTime().ToString();

                CommonUtils.CopyToClipboard(CommonUtils.CombineStrings(sData), true);
            }
            catch (Exception ex)
            {
                App.LogException(Strings.mySource, Strings.myLogName, Strings.myMethod, Strings.myCategory, ex);

            }
        }
        private void btnProceedFalsePositve_MouseDown(object sender, MouseEventArgs e)
        {
            // Passes this control's sender and event args unchanged to the tray form's
            // DragForm_MouseDown.
            Program.ofrmProtectionTray.DragForm_MouseDown(sender, e);
        }
    }
}
