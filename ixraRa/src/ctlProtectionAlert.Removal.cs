/*
 * Removes a detected file on a worker thread and reports the outcome to the user.
 * RemoveMalwareThread attaches a handler to the shared quarantine progress event and sets the
 * label and panel texts on the UI thread through Invoke. It holds the global working flag while
 * the quarantine runs, then logs the result and picks a success or failure message from the
 * returned path. The small instance methods are the delegates it invokes, and the static helpers
 * test a detection's engine string.
 */
using System;
using System.Windows.Forms;
using Reason;
using mpEngine = Reason.mpEngine;

namespace ixraRa
{
    public partial class ctlProtectionAlert : UserControl
    {
        /// <summary>
        /// Each engine test casts its argument to ScanDetection, so any other type throws
        /// InvalidCastException, then does a case-insensitive substring match on Engine; an Engine
        /// string holding two tokens makes two tests return true.
        /// </summary>
        static bool IsBit9Engine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("BIT9", StringComparison.OrdinalIgnoreCase) >= 0; }
        /// <summary>
        /// Reads EngineName, a different property from the Engine string the tests match on.
        /// </summary>
        static string GetEngineName(object detection) { 
            return ((mpEngine.ScanDetection)detection).EngineName; }
        static bool IsGoogleEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("google", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsClamAvEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("clamav", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsPlibomEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("plibom", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsUssbkEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("USSBK", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsEsetEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("ESET", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsCbloEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("CBLO", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsAvastLEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("AVASTL", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsAvastHEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("AVASTH", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsHerd9801Engine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("HERD9801", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsStopzcEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("STOPZC", StringComparison.OrdinalIgnoreCase) >= 0; }
        static bool IsStopznEngine(object detection) { 
            return ((mpEngine.ScanDetection)detection).Engine.IndexOf("STOPZN", StringComparison.OrdinalIgnoreCase) >= 0; }

        /// <summary>
        /// Each Invoke blocks until its delegate has run on the thread that owns the control, so
        /// the header texts are set before the quarantine starts.
        /// </summary>
        void RemoveMalwareThread(object state)
        {
            try
            {
                // The event is static, so the subscription holds a reference to this control until
                // it is removed; both the normal path and the catch remove it.
                Reason.mpEngine.Quarantine.onQuarantineProgressEvent += this.quarantineFileObject_QuarantineProgressEvent; 
                lblRemovingProgressHeader.Invoke(new MethodInvoker(ShowRemovingHeader));
                lblRemovingProgressSubHeader.Invoke(new MethodInvoker(ShowRemovingSubHeader));
                // Cleared again once the quarantine call returns and in the catch.
                Program.IsWorking = true;
                string str = "";
                string QuarantinedPath = "";
                bool IsSafe = true;
                bool IsProbablySafe = true;
                bool IsProbablyUnsafe = false;

                // The call returns the quarantine path, empty on failure, and fills str, IsSafe
                // and IsProbablySafe through ref; both flags start true and stay true unless the
                // call changes them.
                QuarantinedPath = Reason.mpEngine.Quarantine.quarantineFileObject(malwareDetection.oFileObject, false, ref str, ref IsSafe, ref IsProbablySafe, false, 0, "");
                if (!QuarantinedPath.Equals(""))
                {
                    // Only reached with a non-empty path. A path longer than 5 characters is
                    // logged as success, with the quarantine's messages when they say anything.
                    logQuarantine(malwareDetection.oFileObject.SHA1, QuarantinedPath.Length > 5, str.Length > 20 ? str : "");
                }
                panelRemovingProgress.Invoke(new MethodInvoker(ShowRemovingPanel));
                Program.IsWorking = false;

                // An empty path is logged as an error together with the file path; the block
                // below then tells the user that the removal failed.
                if (QuarantinedPath.Equals(""))
                {
                    Reason.mpEngine.LogManager.logError("", "", "", "", new Exception(QuarantinedPath + "" + malwareDetection.oFileObject.FilePath));
                }
                {
                    // Uses the same emptiness test as the logging step but not its 5-character
                    // limit: a path of length 3 is logged as a failure yet still takes the success
                    // branch here.
                    if (QuarantinedPath.Length > 0)
                    {
                        // IsProbablyUnsafe is never changed in this method, so only the IsSafe
                        // value left by the quarantine call decides whether the success box
                        // appears.
                        if (IsSafe || IsProbablyUnsafe)
                        {
                            try
                            {
                                string restartMessage = "";
                                // Vista is checked after Win8, so if both checks pass the Vista
                                // text replaces the Win8 one.
                                if (IsWindowsVersion(Reason.mpEngine.Utilities.WindowsVersion.Win8))
                                {
                                    restartMessage = "Your system needs to be restarted to finish the disinfection process.";
                                }
                                if (IsWindowsVersion(Reason.mpEngine.Utilities.WindowsVersion.Vista))
                                {
                                    restartMessage = "Some changes made required your computer to restart. Please restart your system as soon as possible.";
                                }
                                // Both restart texts are well over 10 characters, so the length
                                // test only tells set from unset; a set text is added after a
                                // blank line.
                                Program.ofrmProtectionTray.ShowMessageBox("This item has been identified as malware and has to be removed." + (restartMessage.Length > 10 ? Environment.NewLine + Environment.NewLine + restartMessage : ""), "Malware Removed", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk);
                            }
                            catch (Exception ex9)
                            {
                                Reason.mpEngine.LogManager.logError("Failed to show restart message", "", "Can't be sure if user needed to restart or not.", "", ex9);
                            }
                        }
                        try
                        {
                            // The delegate is built on first use and reused on later removals; any
                            // failure of the main form refresh is swallowed by the empty catch.
                            if (refreshMainFormInvoker == null)
                            {
                                refreshMainFormInvoker = new MethodInvoker(RefreshMainForm);
                            }
                            Program.ofrmMain.Invoke(refreshMainFormInvoker);
                        }
                        catch {}
                    }
                    else
                    {
                        Program.ofrmProtectionTray.ShowMessageBox("We were unable to remove this threat. Please run a full scan and try to remove this threat again.", "Error Removing File", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand);
                    }
                }
                // Removed on the normal path before the tray update.
                Reason.mpEngine.Quarantine.onQuarantineProgressEvent -= this.quarantineFileObject_QuarantineProgressEvent;
                Program.ofrmProtectionTray.Invoke(new MethodInvoker(UpdateTrayResults));
            }
            catch (Exception ex4) 
            {
                // On any exception the working flag is cleared, the progress handler let go and
                // the tray still refreshed, so the UI does not stay in the removing state.
                Reason.mpEngine.LogManager.logError("ctlProtectionAlert->onQuarantineFileProgressEvent(object sender, Reason.mpEngine.Quarantine.QuarantineProgressEventEventArgsion)", "", "Quarantine.quarantineFileObject(malwareDetection.oFileObject, false, out str, ref IsSafe, ref IsProbablySafe, false)", "", ex4);
                Reason.mpEngine.Quarantine.onQuarantineProgressEvent -= this.quarantineFileObject_QuarantineProgressEvent;
                Program.IsWorking = false;
                Program.ofrmProtectionTray.Invoke(new MethodInvoker(UpdateTrayResultsAfterError));
            }
        }

        void ShowRemovingHeader()
        {
            // Runs on the label's thread through Invoke and shows only the file name.
            lblRemovingProgressHeader.Text = "Removing " + malwareDetection.oFileObject.FileName + "";
        }
        void ShowRemovingSubHeader()
        {
            lblRemovingProgressSubHeader.Text = "This operation might take a few seconds";
        }
        void ShowRemovingPanel()
        {
            panelRemovingProgress.Visible = true;
        }

        /// <summary>
        /// Static because it reaches the main form through Program and uses no state of this
        /// control.
        /// </summary>
        static void RefreshMainForm()
        {
            Program.ofrmMain.RefreshProShieldStatus();
        }
        void UpdateTrayResults()
        {
            Program.ofrmProtectionTray.UpdateResults(this);
        }
        /// <summary>
        /// Used as the delegate on the error path; it refreshes the tray the same way as
        /// UpdateTrayResults.
        /// </summary>
        void UpdateTrayResultsAfterError()
        {
            Program.ofrmProtectionTray.UpdateResults(this);
        }
    }
}
