// Stand-in for the "mpse" helper library the protection alert calls: process termination, the
// exception log, the clipboard and starting a command.
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace mpse
{
    public static class ThreatResponseManager
    {
        /// <summary>Ends the (suspended) process; here that is a plain kill.</summary>
        public static bool killProcessBoostSafeWithTermination(int pid)
        {
            return ProcessesUtils.killProcess(pid);
        }
    }

    public static class App
    {
        public static void LogException(string source, string logName, string method, string category, Exception ex)
        {
            LogManager.logError(source, method, logName, category, ex);
        }
    }

    public static class CommonUtils
    {
        /// <summary>Puts the text on the clipboard, from a thread of its own when the caller's can't own the clipboard.</summary>
        public static void CopyToClipboard(string text, bool retry)
        {
            Thread thread = new Thread(() => Clipboard.SetText(text));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        public static string CombineStrings(string[] parts)
        {
            return string.Concat(parts);
        }

        /// <summary>Starts the command; Explorer's "/select,file" is the nearest here as opening the file's folder.</summary>
        public static void ExecuteCommandAsync(string program, string arguments, ProcessWindowStyle style)
        {
            if (program.Equals("explorer.exe", StringComparison.OrdinalIgnoreCase) && arguments.StartsWith("/select,"))
            {
                program = "xdg-open";
                arguments = "\"" + System.IO.Path.GetDirectoryName(arguments.Substring(8).Trim('"')) + "\"";
            }
            ThreadPool.QueueUserWorkItem(_ => ProcessesUtils.executeProcessElevated(program, arguments, style));
        }
    }
}
