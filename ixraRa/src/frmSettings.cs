/*
 * A settings dialog fills five controls from Program and APIManager when constructed and writes
 * every value back through Program.WriteSetting when Save is clicked. A small About dialog shows
 * the program's name and version.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.mpEngine;

namespace ixraRa
{
    /// <summary>The settings the program reads and no other window sets, saved in the engine's settings.</summary>
    internal class frmSettings : frmBase
    {
        internal readonly CheckBox ckReportLowRisk = new CheckBox { Text = "Report low-risk detections", Location = new Point(30, 50), Size = new Size(400, 22) };
        internal readonly CheckBox ckCheckForUpdates = new CheckBox { Text = "Check for updates", Location = new Point(30, 80), Size = new Size(400, 22) };
        internal readonly CheckBox ckAdvancedMode = new CheckBox { Text = "Advanced mode", Location = new Point(30, 110), Size = new Size(400, 22) };
        internal readonly ComboBox cmbProxyType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(150, 150), Size = new Size(200, 22) };
        internal readonly TextBox txtManualProxy = new TextBox { Location = new Point(150, 185), Size = new Size(200, 22) };
        internal readonly ctlButton btnSave = new ctlButton { Text = "Save", Location = new Point(330, 240), Size = new Size(100, 30) };

        internal frmSettings()
        {
            Text = "Settings";
            ClientSize = new Size(460, 290);
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // The items are the enum's names, so the current type at 693 and the saved value at
            // 703 both match by name.
            cmbProxyType.Items.AddRange(Enum.GetNames(typeof(APIManager.ProxyTypes)));
            Controls.AddRange(new Control[] { ckReportLowRisk, ckCheckForUpdates, ckAdvancedMode, new Label { Text = "Proxy:", Location = new Point(30, 153), AutoSize = true }, cmbProxyType, new Label { Text = "Manual proxy:", Location = new Point(30, 188), AutoSize = true }, txtManualProxy, btnSave });

            ckReportLowRisk.Checked = Program.IsSettingEnabled("ReportLowRiskDetections");
            // Passing false gives the unforced, setting-based value.
            ckCheckForUpdates.Checked = Program.ShouldCheckForUpdates(false);
            ckAdvancedMode.Checked = Program.IsAdvancedMode();
            cmbProxyType.SelectedItem = APIManager.getCurrentProxyType().ToString();
            txtManualProxy.Text = Program.ReadSetting("ManualProxy");
            btnSave.Click += btnSave_Click;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // bool.ToString stores "True" or "False".
            Program.WriteSetting("ReportLowRiskDetections", ckReportLowRisk.Checked.ToString());
            Program.WriteSetting("CheckForUpdates", ckCheckForUpdates.Checked.ToString());
            Program.WriteSetting("AdvancedMode", ckAdvancedMode.Checked.ToString());
            // With nothing selected, the cast gives null.
            Program.WriteSetting("ProxyType", (string)cmbProxyType.SelectedItem);
            // Trimmed, so whitespace-only input is stored as an empty string.
            Program.WriteSetting("ManualProxy", txtManualProxy.Text.Trim());
            Close();
        }
    }

    /// <summary>The program's name and version.</summary>
    internal class frmAbout : frmBase
    {
        internal frmAbout()
        {
            Text = "About";
            ClientSize = new Size(360, 160);
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // Application.ProductVersion supplies the version shown.
            Controls.Add(new Label { Text = "ixraRa" + Environment.NewLine + "Version " + Application.ProductVersion, Location = new Point(30, 60), Size = new Size(300, 60) });
        }
    }
}
