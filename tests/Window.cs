using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ixraRa.Tests
{
    /// <summary>Runs the window program's Main on a thread of its own and works with its forms on their thread.</summary>
    internal sealed class Window : IDisposable
    {
        private readonly Thread thread;
        internal readonly frmMain Main;

        /// <summary>The last exception no code caught while the window ran: the test host ends only that thread, where the program would end.</summary>
        internal Exception Unhandled;
        private readonly UnhandledExceptionEventHandler recordUnhandled;

        static Window()
        {
            // Mono's X input method support crashes now and then (a SIGSEGV in XFilterEvent) as the tests open and
            // close windows on one thread after another; the tests type nothing that needs it.
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
        }

        internal Window(params string[] args)
        {
            recordUnhandled = (sender, e) => Unhandled = (Exception)e.ExceptionObject;
            AppDomain.CurrentDomain.UnhandledException += recordUnhandled;
            Program.ofrmMain = null;
            thread = new Thread(() => Program.Main(args));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Until(() => Program.ofrmMain != null && Program.ofrmMain.IsHandleCreated, false);
            Main = Program.ofrmMain;
        }

        /// <summary>Runs the function on the window's thread.</summary>
        internal T Get<T>(Func<T> function)
        {
            return (T)Main.Invoke(function);
        }

        internal void Do(Action action)
        {
            Main.Invoke(action);
        }

        /// <summary>Queues the action on the window's thread without waiting, for one that opens a modal window.</summary>
        internal void Post(Action action)
        {
            Main.BeginInvoke(action);
        }

        /// <summary>Waits for the condition (a minute unless told), read on the window's thread unless onThread is false.</summary>
        internal void Until(Func<bool> condition, bool onThread = true, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!(onThread ? Get(condition) : condition()))
            {
                Assert.True(DateTime.Now < end, "Timed out waiting for the window.");
                Thread.Sleep(100);
            }
        }

        /// <summary>The first open form of this type, once it is shown.</summary>
        internal T Open<T>() where T : Form
        {
            T form = null;
            Until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null);
            return form;
        }

        /// <summary>Answers the message box that is open with the button that gives this result.</summary>
        internal string Answer(DialogResult answer)
        {
            frmMessageBox box = Open<frmMessageBox>();
            string text = Get(() => Field<Label>(box, "labelMain").Text);
            Do(() => box.DialogResult = answer);
            return text;
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        internal static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
        }

        /// <summary>Waits for the home view at the end of the load sequence.</summary>
        internal void UntilHome()
        {
            Until(() => Field<Button>(Main, "cmdScan").Visible && !Field<Panel>(Main, "panelLoad").Visible);
        }

        internal static object Call(object owner, string name, params object[] arguments)
        {
            return owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == name && m.GetParameters().Length == arguments.Length).Invoke(owner, arguments);
        }

        public void Dispose()
        {
            try
            {
                Main.BeginInvoke(new MethodInvoker(delegate
                {
                    if (Program.ofrmProtectionTray != null)
                    {
                        Program.ofrmProtectionTray.Dispose();
                        Program.ofrmProtectionTray = null;
                    }
                    // Closing ends the window's message loop and unhooks it from the engine's events, which would
                    // else call a thread that is gone; outside protection mode it is not kept in the tray.
                    Program.ProtectionMode = false;
                    Main.Close();
                }));
            }
            catch (InvalidOperationException)
            {
            }
            thread.Join(10000);
            AppDomain.CurrentDomain.UnhandledException -= recordUnhandled;
        }
    }
}
