using static Reason.mpEngine.FileScanManager;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ixraRa
{
    internal partial class ctlScanResults : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ctlScanResults()
        {
            this.InitializeComponent();
            this.currentFileName = "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ctlScanResults(resultsBulkScan results, bool allowRescan)
        {
            this.currentFileName = "";
            try
            {
                this.oResultsBulkScan = results;
                this.DoubleBuffered = true;
                this.InitializeComponent();
                this.Font = SystemFonts.MessageBoxFont;
                this.lblHeader.Text = Program.oResourceManager.GetString("strAvResultsScanning");
                this.lblFilesScanned.Text = Program.oResourceManager.GetString("strAvResultsFiles");
                this.lblProcessesScanned.Text = Program.oResourceManager.GetString("strAvResultsProcesses");
                this.lblStartupsScanned.Text = Program.oResourceManager.GetString("strAvResultsStartups");
                this.lnkHeaderSave.Text = Program.oResourceManager.GetString("strAvResultsMove");
                this.lnkHeaderNewScan.Text = Program.oResourceManager.GetString("strAvResultsDoRescanAndReset");
                this.lblNoDetectionsHeader.Text = Program.oResourceManager.GetString("strAvResultsNoDetectionsHeader");
                this.lblNoDetectionsText.Text = Program.oResourceManager.GetString("strAvResultsNoDetectionsIsOK");
                this.lblRemovingProgressHeader.Text = Program.oResourceManager.GetString("strAvResultsRemovingProgressHeader");
                this.lblRemovingProgressSubHeader.Text = Program.oResourceManager.GetString("strAvResultsRemovingProgressSubHeader");

                if (Program.QuarantineMode && Program.QuarantineModeMulti)
                {
                    this.cmdQuarantine = new ctlButton();
                    this.cmdQuarantine.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
                    this.cmdQuarantine.ForeColor = Color.FromArgb(51, 51, 51);
                    this.cmdQuarantine.Name = "cmdQuarantine";
                    this.cmdQuarantine.Size = new Size(118, 30);
                    this.cmdQuarantine.TabIndex = 1;
                    this.cmdQuarantine.UseVisualStyleBackColor = false;
                    this.cmdQuarantine.Text = Program.oResourceManager.GetString("strAvResultsQuarantine");
                    this.cmdQuarantine.Click += this.cmdQuarantine_Click;
                    this.Controls.Add(this.cmdQuarantine);
                    this.cmdQuarantine.Location = new Point(this.Width - this.cmdQuarantine.Width, 38);
                }

                this.ctlToolTip1 = new ctlToolTip();
                this.ctlToolTip1.AutoPopDelay = 15000;
                this.ctlToolTip1.AutomaticDelay = 500;
                this.ctlToolTip1.IsBalloon = true;
                this.ctlToolTip1.InitialDelay = 100;
                this.UpdateResults(allowRescan);
            }
            catch (Exception ex)
            {
                Program.ShowError("strAvAppErrorTitle", "strAvAppErrorMsg", "[UC INIT]", "Herd Protect Antivirus", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    if (!this.IsDisposed)
                    {
                        if (this.cmdQuarantine != null)
                        {
                            this.cmdQuarantine.Click -= this.cmdQuarantine_Click;
                            this.cmdQuarantine.Dispose();
                            this.cmdQuarantine = null;
                        }
                        if (this.ctlToolTip1 != null)
                        {
                            this.ctlToolTip1.Dispose();
                            this.ctlToolTip1 = null;
                        }
                    }
                    this.components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }
    }
}
