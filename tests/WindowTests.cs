using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ixraRa.Tests
{
    public class WindowTests
    {
        [Fact]
        public void LoadSequenceEndsOnTheHomeViewWithTheScanButton()
        {
            using (new Cloud())
            using (Window window = new Window())
            {
                window.Until(() => Window.Field<Button>(window.Main, "cmdScan").Visible && !Window.Field<Panel>(window.Main, "panelLoad").Visible && window.Main.currentCloudStatus == frmMain.CloudStatuses.Normal);

                Assert.True(window.Get(() => Window.Field<Panel>(window.Main, "panelInfo").Visible));
                Assert.Equal("Scan Now", window.Get(() => Window.Field<Button>(window.Main, "cmdScan").Text));
            }
        }
    
        /// <summary>An EICAR test file in the user's Downloads folder, for the bulk scan to find; deleted afterwards.</summary>
        internal sealed class TestFileInDownloads : IDisposable
        {
            internal readonly string Path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads", "ixraRa-test-" + Guid.NewGuid().ToString("N") + ".com");

            internal TestFileInDownloads()
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
                foreach (string leftOver in Directory.GetFiles(System.IO.Path.GetDirectoryName(Path), "ixraRa-test-*"))
                {
                    File.Delete(leftOver);
                }
                File.WriteAllText(Path, ConsoleTests.Eicar);
            }

            public void Dispose()
            {
                File.Delete(Path);
            }
        }

        [Fact]
        public void ScanButtonRunsTheBulkScanIntoTheResultsView()
        {
            using (TestFileInDownloads eicar = new TestFileInDownloads())
            using (new Cloud())
            using (Window window = new Window())
            {
                window.Until(() => Window.Field<Button>(window.Main, "cmdScan").Visible && !Window.Field<Panel>(window.Main, "panelLoad").Visible);

                window.Do(() => Window.Field<Button>(window.Main, "cmdScan").PerformClick());
                window.Until(() => window.Main.octlScanResults != null);

                ctlScanResults_Item[] items = window.Get(() => Window.Field<Control>(window.Main.octlScanResults, "flowPanelDeletections").Controls.OfType<ctlScanResults_Item>().ToArray());
                Assert.Equal(eicar.Path, items.Single().detectedFileObject.FilePath);
                Assert.Equal("1 Threats", window.Get(() => Window.Field<Label>(window.Main, "lblStatusDetection").Text));
            }
        }
    }
}
