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
    }
}
