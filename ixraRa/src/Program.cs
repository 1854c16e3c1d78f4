using System;
using System.Windows.Forms;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
    /// <summary>
    /// The window program's start and the state its forms share. Settings are the engine's, so
    /// what the console or the engine reads is what the window writes.
    /// </summary>
    internal static class Program
    {
        internal static ResourceManager oResourceManager;
        internal static frmMain ofrmMain;
        internal static frmProtectionTray ofrmProtectionTray;
        internal static readonly Logger oLogger = new Logger();

        internal static bool IsWorking;
        internal static bool ProtectionMode;
        internal static bool QuarantineMode = true;
        internal static bool QuarantineModeMulti = true;
        internal static bool IsRestoreService;
        internal static bool RebootRequired;
        internal static bool RebootSafeModeRequired;

        internal static LanguageTools.LanguageCodes CurrentLanguage = LanguageTools.LanguageCodes.en;
        internal static readonly Languages Languages = new Languages();

        /// <summary>
        /// Starts the main window; "/protection" starts it in protection mode, with the tray icon, and "/scan"
        /// (the scheduled scan's command) starts a scan once it has loaded.
        /// </summary>
        [STAThread]
        internal static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            oResourceManager = new ResourceManager();
            ProtectionMode = Array.Exists(args, a => a.Equals("/protection", StringComparison.OrdinalIgnoreCase));
            ofrmMain = new frmMain(Array.Exists(args, a => a.Equals("/scan", StringComparison.OrdinalIgnoreCase)));
            if (ProtectionMode)
            {
                ofrmProtectionTray = new frmProtectionTray();
            }
            Application.Run(ofrmMain);
        }

        /// <summary>The setting's text, or null when it was never set.</summary>
        internal static string ReadSetting(string name)
        {
            string value = Settings.getSettingString(name);
            return value.Length == 0 ? null : value;
        }

        internal static void WriteSetting(string name, string value)
        {
            Settings.setSetting(name, value);
        }

        internal static bool IsSettingEnabled(string name)
        {
            return Settings.getSettingBool(name);
        }

        internal static void WriteToSummary(string text)
        {
            LogManager.logError("ixraRa", "Summary", text, "", null);
        }

        /// <summary>Whether the user is told of risks from the tray, which protection mode does while protection is on.</summary>
        internal static bool notifyOnRiskFound()
        {
            return ProtectionMode && IsProtectionEnabled();
        }

        internal static bool IsProtectionEnabled()
        {
            return Settings.getSettingString("ProtectionEnabled") != "False";
        }

        internal static void EnableProtection(bool notify)
        {
            Settings.setSetting("ProtectionEnabled", true);
            if (notify && ofrmProtectionTray != null)
            {
                ofrmProtectionTray.notifyIconMain.ShowBalloonTip(2000, DashboardTexts.cTitle, "Protection is on.", ToolTipIcon.Info);
            }
        }

        internal static void DisableProtection()
        {
            Settings.setSetting("ProtectionEnabled", false);
        }

        internal static bool IsWindowsVersionOrLater(WindowsVersion version)
        {
            return OSVersion.IsAboveOrEqual(version);
        }

        internal static bool IsAdvancedMode()
        {
            return IsSettingEnabled("AdvancedMode");
        }

        internal static bool IsRunningElevated()
        {
            return Environment.UserName == "root";
        }

        internal static bool ShouldCheckForUpdates(bool force)
        {
            return force || !Settings.getSettingString("CheckForUpdates").Equals("False", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Brings the main window back to the front.</summary>
        internal static void ShowMainWindow()
        {
            if (ofrmMain != null)
            {
                ofrmMain.ShowActivated();
            }
        }

        /// <summary>Shows a message over the main window when there is one, else a plain message box.</summary>
        internal static DialogResult showMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            if (ofrmMain != null && !ofrmMain.IsDisposed && ofrmMain.Visible)
            {
                return ofrmMain.ShowMessageBox(text, caption, buttons, defaultButton, icon, false);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        internal static void ShowError(string titleKey, string messageKey, string where, string product, Exception ex)
        {
            LogManager.logError(product, where, titleKey, messageKey, ex);
            showMessageBox(ofrmMain, oResourceManager.GetString(messageKey) + Environment.NewLine + ex.Message, oResourceManager.GetString(titleKey), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Error);
        }
    }

    /// <summary>The window program's log, kept with the engine's error log.</summary>
    internal sealed class Logger
    {
        internal void writeToLog(string where, string message, bool isError, Exception ex)
        {
            LogManager.logError("ixraRa", where, message, isError ? "error" : "info", ex);
        }
    }
}
