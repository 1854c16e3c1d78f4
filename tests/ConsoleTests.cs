using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ixraRa.Tests
{
    public class ConsoleTests
    {
        /// <summary>Runs the console program's Main on the script and returns what it printed.</summary>
        internal static string Run(params string[] script)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(string.Join("\n", script) + "\n"));
            Console.SetOut(output);
            try
            {
                typeof(ixraRaCmd.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            }
            catch (TargetInvocationException ex) when (ex.InnerException is NullReferenceException)
            {
                // The script ran out: the menu reads null at the end of input.
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        [Fact]
        public void MenuAnswersUnknownAndScanEndsWhenCloudIsDown()
        {
            using (new Cloud(up: false))
            {
                string output = Run("xyz", "", "F");

                Assert.Contains(" Unknown command!", output);
                Assert.True(output.Contains("  Server Reached:  False (ServerUnreachable)"), output);
                Assert.Contains(" Press any key to exit...", output);
            }
        }
    }
}
