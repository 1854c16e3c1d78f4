// Stand-in for the Windows Task Scheduler (Microsoft.Win32.TaskScheduler), which this machine lacks:
// each task (its trigger, idle and wake flags, and the command it starts) is kept as a file in the
// Tasks folder of the engine's data folder, so a saved task can be read back and deleted.
using System;
using System.IO;
using System.Linq;
using Reason.mpEngine;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TriggerKind
    {
        Hourly,
        Daily,
        EveryOtherDay,
        Weekly,
        Monthly,
        Startup,
        Logon,
        Shutdown
    }

    public sealed class TaskDefinition
    {
        public TriggerKind Trigger;
        public int Hour;
        public bool RunOnlyIfIdle;
        public bool WakeToRun;
        public string Program = "";
        public string Arguments = "";
    }

    public sealed class TaskService : IDisposable
    {
        private static string folder
        {
            get { return Path.Combine(Manager.DataFolder, "Tasks"); }
        }

        private static string file(string name)
        {
            return Path.Combine(folder, name + ".task");
        }

        public void RegisterTask(string name, TaskDefinition task)
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(file(name), new string[] { task.Trigger.ToString(), task.Hour.ToString(), task.RunOnlyIfIdle.ToString(), task.WakeToRun.ToString(), task.Program, task.Arguments });
        }

        /// <summary>The task of this name, or null when there is none.</summary>
        public TaskDefinition GetTask(string name)
        {
            if (!File.Exists(file(name)))
            {
                return null;
            }
            string[] lines = File.ReadAllLines(file(name));
            return new TaskDefinition { Trigger = (TriggerKind)Enum.Parse(typeof(TriggerKind), lines[0]), Hour = int.Parse(lines[1]), RunOnlyIfIdle = bool.Parse(lines[2]), WakeToRun = bool.Parse(lines[3]), Program = lines[4], Arguments = lines.ElementAtOrDefault(5) ?? "" };
        }

        public void DeleteTask(string name)
        {
            File.Delete(file(name));
        }

        public void Dispose()
        {
        }
    }
}
