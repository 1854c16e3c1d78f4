/*
 * Constant texts for the forms, a lookup for per-language text arrays, and thin wrappers that
 * route logging and error reports to LogManager.logError, plus a few file, thread and scanning
 * helpers. The logging wrappers differ in how they map their arguments onto logError's five
 * parameters, and ErrorReporting also shows a message box. Callers build messages by concatenating
 * or formatting the texts. ScanControls runs the clamscan command over the home folder and reports
 * whether it could run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Reason.mpEngine;

namespace ixraRa
{
    /// <summary>The program's texts that are not in the resources.</summary>
    internal static class Strings
    {
        internal const string mySource = "ixraRa";
        internal const string myLogName = "Application";
        internal const string myMethod = "ctlProtectionAlert";
        internal const string myCategory = "UI";
        internal const string myCompanyName = "ixraRa";
        internal const string optPIDListview = "PID";
        internal const string optDetailsListview = "Details";
        internal const string SelectRunningProcess = "Select a running process";
        internal const string ProcessesSelectAProcessDialogText = "Please select a process first.";
        internal const string ProcessesSelectAProcessDialogHeader = "No process selected";
        /// <summary>
        /// In each pair the _S text is the plural wording. The H texts end with a colon to lead
        /// into the items, and the F texts follow them.
        /// </summary>
        internal const string QUARANT_DETAILS_H = "This item is in quarantine:";
        internal const string QUARANT_DETAILS_H_S = "These items are in quarantine:";
        internal const string QUARANT_DETAILS_F = "It can no longer harm your computer.";
        internal const string QUARANT_DETAILS_F_S = "They can no longer harm your computer.";
    }

    internal static class Globalization
    {
        /// <summary>
        /// Texts ending in a space, like this one, expect a file name appended after them.
        /// </summary>
        internal const string activeScanErrorTryingToRemoveFile = "Error trying to remove ";
        internal const string activeScanFileCouldNotBeRemoved = "The file could not be removed.";
        internal const string activeScanErrorReleaseAfterRemovalAction = "Error releasing the file after removal.";
        internal const string activeScanErrorSettingAfterRemovalAction = "Error recording the removal of ";
        internal const string activeScanErrorDetermingIfFileWasRemovedFully = "Error checking that the file was removed: ";
        internal const string activeScanFinishedAttemptingToRemoveFile = "Finished removing.";
        internal const string activeScanErrorAttemptingToRemoveFile = "Error removing ";
        internal const string ScanPage_Header = "Scan complete";
        /// <summary>
        /// Suffixes for ScanPage_Header: the header plus noDetections reads "Scan complete: nothing
        /// found".
        /// </summary>
        internal const string ScanPage_Header_existingDetections = ": earlier findings remain";
        internal const string ScanPage_Header_noDetections = ": nothing found";
        /// <summary>
        /// Composite format: string.Format with "There are", 3, "s" and ScanPage_Indicators gives
        /// "There are 3 files sent for analysis with indicators.".
        /// </summary>
        internal const string ScanPage_findingsListed = "{0} {1} file{2} sent for analysis{3}.";
        internal const string ScanPage_isAndThe = "There is";
        internal const string ScanPage_are = "There are";
        internal const string ScanPage_Indicators = " with indicators";
        internal const string ScanPage_NoIndicators = "No indicators of malware were found.";
    }

    internal static class IxraRaUIStrings
    {
        internal const string ScanningDownloads = "Scanning downloads";
        internal const string QuickScanToolTipText = "A quick scan looks at running programs and downloads.";
        internal const string ScanningUserSelectedFolder = "Scanning the selected folder";
        internal const string ScanningMemory = "Scanning memory";
        internal const string MemoryScanToolTipText = "A memory scan looks at running programs.";
        internal const string RootKitCleanFinished = "Cleaning finished; restart to complete it.";
        internal const string ScanResults = "Scan results";
        internal const string ScanResultsError = "Scan results error";
        internal const string ScanResultUrlError = "Could not open the scan results at ";
        internal const string ScanResultHeaderError = "Scan result error on ";
        internal const string ScanResultData = "Scan result data: ";
    }

    internal static class DashboardTexts
    {
        internal const string cTitle = "ixraRa";
        internal const string cMessageBoxBusyText = "Please wait until the current task has finished.";
        internal const string cMessageBoxBusyTitle = "ixraRa is busy";
        internal const string cDashboard_SetUserMode_YourPCMayBeAtRisk = "ixraRa keeps protecting your computer from the tray.";
    }

    internal static class Constants
    {
        internal static class FileNames
        {
            internal const string LOG_FILE = "ixraRa";
        }

        internal static class mpMessages
        {
            internal const string MSG_ExceptionCaption = "Error";
            internal const string MSG_ExceptionMsg = "An unexpected error occurred. The details are in the error log.";
        }
    }

    /// <summary>Texts per language, indexed by LanguageTools.LanguageCodes.</summary>
    internal sealed class Languages
    {
        internal sealed class LocalTexts
        {
            /// <summary>
            /// Each field holds one text per language, at the index of its LanguageCodes value.
            /// Only en, at index 0, has an entry.
            /// </summary>
            internal readonly string[] General_PSchedulePreSummaryLog = { "Scheduled scan: " };
            internal readonly string[] General_PScheduleSuccessSummaryLog = { "finished." };
            internal readonly string[] General_PScheduleErrorSummaryLog = { "failed." };
            internal readonly string[] Dialog_ComputerProtectionOffBody = { "Turn off protection? Your computer will no longer be watched for threats." };
            internal readonly string[] Dialog_ComputerProtectionOffTitle = { "Turn Off Protection" };
        }

        internal readonly LocalTexts Local = new LocalTexts();
    }

    internal static class LanguageTools
    {
        internal enum LanguageCodes
        {
            en
        }

        internal static object GetOrDefault(Array texts, LanguageCodes language)
        {
            // An index past the array's end yields null instead of throwing. A one-entry array
            // gives its entry for en and null for any higher code.
            return (int)language < texts.Length ? texts.GetValue((int)language) : null;
        }

        internal static object GetOrDefaultArray(LanguageCodes language, Array texts, object fallback)
        {
            // The fallback applies both when the entry is missing and when it is itself null.
            return GetOrDefault(texts, language) ?? fallback;
        }
    }

    /// <summary>The logging and error-reporting helpers the forms call, all writing to the engine's error log.</summary>
    internal static class ErrorLog
    {
        internal static void Write(string source, string method, string details, Exception ex)
        {
            // Puts details where the other wrappers pass a caption, with an empty string after it.
            LogManager.logError(source, method, details, "", ex);
        }
    }

    internal static class MessageHandler
    {
        internal static void HandleException(string source, string method, string caption, string details, Exception ex)
        {
            LogManager.logError(source, method, caption, details, ex);
        }
    }

    internal static class CommonStatic
    {
        internal static void LogError(string source, string method, string caption, string details, Exception ex)
        {
            LogManager.logError(source, method, caption, details, ex);
        }

        /// <summary>Files of the system itself, which the results list leaves out.</summary>
        internal static bool IsSystemPath(string path)
        {
            // GetFolderPath returns an empty string when the folder is unknown on this platform.
            // The length check then stops every path from matching, since any string starts with
            // the empty string. With C:\Windows, c:\windows\system32\a.dll matches because case is
            // ignored.
            string windows = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            return windows.Length > 0 && path.StartsWith(windows, StringComparison.OrdinalIgnoreCase);
        }
    }

    internal static class Logging
    {
        internal static void logAPIProgress(string source, string method, string caption, string details, Exception ex)
        {
            LogManager.logError(source, method, caption, details, ex);
        }
    }

    internal static class cProcess
    {
        internal static void Error(string message, string stackTrace)
        {
            // Logs under fixed source and method names, with the stack trace as details and no
            // exception object.
            LogManager.logError("ixraRa", "cProcess", message, stackTrace, null);
        }
    }

    internal static class ErrorReporting
    {
        internal static void showErrorMessage(string message)
        {
            showErrorMessage(message, null, null, null);
        }

        internal static void showErrorMessage(string message, string caption, string details, Exception ex)
        {
            // The caption doubles as logError's method argument, and a null caption or null
            // details become empty strings there.
            LogManager.logError("ixraRa", caption ?? "", message, details ?? "", ex);
            // Without a caption the box uses the program title.
            MessageBox.Show(message, caption ?? DashboardTexts.cTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal static void showErrorMessage(string line1, string line2, string line3, string line4, Exception ex)
        {
            // The four parts are joined with no separator, so each must carry its own spacing, as
            // the Globalization texts that end in a space do.
            showErrorMessage(line1 + line2 + line3 + line4, null, null, ex);
        }
    }

    internal static class VBFileUtils
    {
        /// <summary>Appends the text to the file, making its folder when there is none.</summary>
        internal static void appendToFile(string path, string text, bool newLine)
        {
            // CreateDirectory does nothing when the folder exists. A bare file name has an empty
            // folder part, for which it throws, so path must include a folder.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // With newLine set, the line break follows the text, so successive calls give one
            // entry per line.
            File.AppendAllText(path, newLine ? text + Environment.NewLine : text);
        }

        internal static void setFileContents(string path, string text)
        {
            // Replaces the whole file, creating it if absent; unlike appendToFile it does not
            // create the folder.
            File.WriteAllText(path, text);
        }
    }

    internal static class UIMessage
    {
        internal static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool centerDesktop)
        {
            // Goes through the main window every time, so Program.ofrmMain must already exist.
            // Program.showMessageBox is the variant that falls back to a plain box.
            return Program.ofrmMain.ShowMessageBox(text, caption, buttons, defaultButton, icon, centerDesktop);
        }
    }
}

namespace ixraRa.Extensions
{
    internal static class ControlExtensions
    {
        /// <summary>Runs the method on the control's thread, waiting for it.</summary>
        internal static void IDMInvoke(this Control control, MethodInvoker method)
        {
            // Invoke blocks until the control's thread has run the method. InvokeRequired is also
            // false when the control has no handle yet, and then the method runs on the calling
            // thread.
            if (control.InvokeRequired)
            {
                control.Invoke(method);
            }
            else
            {
                method();
            }
        }
    }
}

namespace ixraRa
{
    /// <summary>The web client the update download uses.</summary>
    internal class WebClientEx : System.Net.WebClient
    {
    }

    /// <summary>Scan statistics handed to the stats view of the results.</summary>
    public class IxraRaStatEventObject : EventArgs
    {
        public Reason.mpEngine.FileScanManager.resultsBulkScan Results;
    }

    internal static class Messages
    {
        internal const string guiConnectionChecking = "Checking...";
        internal const string guiConnectionDnsOk = "The cloud server was found.";
        internal const string guiConnectionErrorInternetOk = "The internet is reachable, but the cloud is not.";
        internal const string guiConnectionErrorInternet = "No internet connection.";
        internal const string guiConnectionProxyNone = "No proxy is used.";
    }
}

namespace ixraRa
{
    /// <summary>Scans with ClamAV's clamscan, where it is installed, over the user's home folder.</summary>
    internal static class ScanControls
    {
        /// <summary>0 when clamscan ran (its exit code in exitCode: 0 clean, 1 found), else 1 with exitCode -1.</summary>
        internal static int RunClamScan(IWin32Window owner, ref int exitCode)
        {
            try
            {
                // The home folder is quoted so a path with spaces stays one argument.
                // UseShellExecute must be false for the output to be redirected.
                using (Process scan = Process.Start(new ProcessStartInfo("clamscan", "-r --no-summary \"" + Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
                {
                    // Reading the output before WaitForExit keeps clamscan from stalling on a full
                    // output pipe, which would leave WaitForExit waiting forever. The text itself
                    // is discarded.
                    scan.StandardOutput.ReadToEnd();
                    scan.WaitForExit();
                    exitCode = scan.ExitCode;
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // A failure to start, such as clamscan not being found, lands here as well as any
                // error while waiting.
                LogManager.logError("ScanControls", "RunClamScan", "clamscan", "", ex);
                exitCode = -1;
                return 1;
            }
        }
    }
}
