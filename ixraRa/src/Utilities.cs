using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32.TaskScheduler;

namespace ixraRa.Utilities
{
    internal static class Common
    {
        internal const string ScheduledScanTask = "ixraRa Scheduled Scan";

        /// <summary>The schedule codes of frmScheduleScan's "When" list, in its order.</summary>
        private static readonly int[] whenCodes = { 1, 2, 4, 8, 16, 32, 64, 128 };

        /// <summary>
        /// Creates or replaces the scheduled scan: when is the code of the "When" choice, hour the hour of
        /// the day; the task starts this program with "/scan".
        /// </summary>
        internal static void addSch(int when, int hour, bool runOnlyIfIdle, bool wakeToRun, bool runNow)
        {
            using (TaskService service = new TaskService())
            {
                service.RegisterTask(ScheduledScanTask, new TaskDefinition
                {
                    Trigger = (TriggerKind)Array.IndexOf(whenCodes, when),
                    Hour = hour,
                    RunOnlyIfIdle = runOnlyIfIdle,
                    WakeToRun = wakeToRun,
                    Program = Assembly.GetExecutingAssembly().Location,
                    Arguments = "/scan"
                });
            }
        }

        internal static void delSch()
        {
            using (TaskService service = new TaskService())
            {
                service.DeleteTask(ScheduledScanTask);
            }
        }

        /// <summary>The scheduled scan, or null when none is set.</summary>
        internal static TaskDefinition getSch()
        {
            using (TaskService service = new TaskService())
            {
                return service.GetTask(ScheduledScanTask);
            }
        }

        internal static string getDisplayName(string path)
        {
            return Path.GetFileName(path) + "  (" + Path.GetDirectoryName(path) + ")";
        }

        internal static string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        internal static string ToLowerString(string text)
        {
            return text.ToLower();
        }

        internal static string ResolveFilePath(string path)
        {
            return Path.GetFullPath(Environment.ExpandEnvironmentVariables(path));
        }
    }
}
