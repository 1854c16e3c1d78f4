namespace ixraRa
{
    partial class frmMain
    {
        protected override void Dispose(bool disposing)
        {
			if (disposing && (components != null))
            {
				try
				{
                    components.Dispose();
					Reason.mpEngine.FileScanManager.BulkScanProgressEvent -= new Reason.mpEngine.FileScanManager.BulkScanProgressEventHandler(this.FileScanManager_BulkScanProgress);
					Reason.mpEngine.FileScanManager.BulkScanCompletedEvent -= new Reason.mpEngine.FileScanManager.BulkScanCompletedEventHandler(this.FileScanManager_BulkScanCompleted);
					Reason.mpEngine.FileScanManager.BulkScanDetection -= new Reason.mpEngine.FileScanManager.BulkScanDetectionEventHandler(this.FileScanManager_BulkScanDetection);
					Reason.mpEngine.FileScanManager.BulkScanStageEvent -= new Reason.mpEngine.FileScanManager.BulkScanStageEventHandler(this.FileScanManager_BulkScanStage);
					Reason.mpEngine.FileScanManager.BulkScanFileEvent -= new Reason.mpEngine.FileScanManager.BulkScanFileEventHandler(this.FileScanManager_BulkScanFile);
					Reason.mpEngine.APIManager.CloudConectStartEvent -= new Reason.mpEngine.APIManager.CloudConectStartEventHandler(this.APIManager_CloudConectStart);
					Reason.mpEngine.APIManager.CloudConectEndEvent -= new Reason.mpEngine.APIManager.CloudConectEndEventHandler(this.APIManager_CloudConectEnd);
					Reason.mpEngine.APIManager.CloudConectErrorEvent -= new Reason.mpEngine.APIManager.CloudConectErrorEventHandler(this.APIManager_CloudConectError);
					this.panelMain.Paint -= new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
					this.panelScanWelcome.Paint -= new System.Windows.Forms.PaintEventHandler(this.panelScanWelcome_Paint);
					this.panelLoadStatusTwoError.Paint -= new System.Windows.Forms.PaintEventHandler(this.panelLoadStatusTwoError_Paint);
					this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
					this.animationManager1.Dispose();
					if (this.octlScanResults != null)
					{
						this.octlScanResults.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.content_MouseDown);
						if (!this.octlScanResults.IsDisposed)
						{
							this.octlScanResults.Dispose();
						}
						this.octlScanResults = null;
					}
					if (this.octlSecurityOverview != null)
					{
						if (!this.octlSecurityOverview.IsDisposed)
						{
							this.octlSecurityOverview.Dispose();
						}
						this.octlSecurityOverview.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.content_MouseDown);
						this.octlSecurityOverview = null;
					}
					if (this.panelOverlay != null)
					{
						this.panelOverlay.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.panelOverlay_MouseDown);
						this.panelOverlay.Dispose();
						this.panelOverlay = null;
					}
					if (this.menuItemTools_Settings != null)
					{
						this.menuItemTools_Settings.Click -= new System.EventHandler(this.menuItemTools_Settings_Click);
						this.menuItemTools_Settings.MouseEnter -= new System.EventHandler(this.menuItemTools_MouseEnter);
						this.menuItemTools_Settings.MouseLeave -= new System.EventHandler(this.menuItemTools_MouseLeave);
						this.menuItemTools_Settings.Dispose();
					}
					if (this.menuItemTools_ScheduleScan != null)
					{
						this.menuItemTools_ScheduleScan.Click -= new System.EventHandler(this.menuItemTools_ScheduleScan_Click);
						this.menuItemTools_ScheduleScan.MouseEnter -= new System.EventHandler(this.menuItemTools_MouseEnter);
						this.menuItemTools_ScheduleScan.MouseLeave -= new System.EventHandler(this.menuItemTools_MouseLeave);
						this.menuItemTools_ScheduleScan.Dispose();
					}
					if (this.menuItemTools_Exclusions != null)
					{
						this.menuItemTools_Exclusions.Click -= new System.EventHandler(this.menuItemTools_Exclusions_Click);
						this.menuItemTools_Exclusions.MouseEnter -= new System.EventHandler(this.menuItemTools_MouseEnter);
						this.menuItemTools_Exclusions.MouseLeave -= new System.EventHandler(this.menuItemTools_MouseLeave);
						this.menuItemTools_Exclusions.Dispose();
					}
					if (this.menuItemTools_ProtectionSeparator != null)
					{
						this.menuItemTools_ProtectionSeparator.Dispose();
					}
					if (this.menuItemTools_Protection != null)
					{
						this.menuItemTools_Protection.Click -= new System.EventHandler(this.menuItemTools_Protection_Click);
						this.menuItemTools_Protection.MouseEnter -= new System.EventHandler(this.menuItemTools_MouseEnter);
						this.menuItemTools_Protection.MouseLeave -= new System.EventHandler(this.menuItemTools_MouseLeave);
						this.menuItemTools_Protection.Dispose();
					}
					if (this.menuToolStripSeparatorTools1 != null)
					{
						this.menuToolStripSeparatorTools1.Dispose();
					}
					if (this.menuItemTools_FileDetails != null)
					{
						this.menuItemTools_FileDetails.Click -= new System.EventHandler(this.menuItemTools_FileDetails_Click);
						this.menuItemTools_FileDetails.MouseEnter -= new System.EventHandler(this.menuItemTools_MouseEnter);
						this.menuItemTools_FileDetails.MouseLeave -= new System.EventHandler(this.menuItemTools_MouseLeave);
						this.menuItemTools_FileDetails.Dispose();
					}
					if (this.menuItemTools_ProcessDetails != null)
					{
						this.menuItemTools_ProcessDetails.Click -= new System.EventHandler(this.menuItemTools_ProcessDetails_Click);
						this.menuItemTools_ProcessDetails.MouseEnter -= new System.EventHandler(this.menuItemTools_MouseEnter);
						this.menuItemTools_ProcessDetails.MouseLeave -= new System.EventHandler(this.menuItemTools_MouseLeave);
						this.menuItemTools_ProcessDetails.Dispose();
					}
					if (this.imgMenuTools != null)
					{
						this.imgMenuTools.MouseEnter -= new System.EventHandler(this.imgMenuTools_MouseEnter);
						this.imgMenuTools.MouseLeave -= new System.EventHandler(this.imgMenuTools_MouseLeave);
						this.imgMenuTools.Click -= new System.EventHandler(this.imgMenuTools_Click);
						this.imgMenuTools.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.imgMenuTools_MouseDown);
						this.imgMenuTools.MouseHover -= new System.EventHandler(this.imgMenuTools_MouseHover);
						this.imgMenuTools.Dispose();
					}
					if (this.imgMenuHome != null)
					{
						this.imgMenuHome.MouseEnter -= new System.EventHandler(this.imgMenuHome_MouseEnter);
						this.imgMenuHome.MouseLeave -= new System.EventHandler(this.imgMenuHome_MouseLeave);
						this.imgMenuHome.Click -= new System.EventHandler(this.imgMenuHome_Click);
						this.imgMenuHome.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.imgMenuHome_MouseDown);
						this.imgMenuHome.MouseHover -= new System.EventHandler(this.imgMenuHome_MouseHover);
						this.imgMenuHome.Dispose();
					}
					if (this.menuTools != null)
					{
						this.menuTools.Opening -= new System.ComponentModel.CancelEventHandler(this.menuTools_Opening);
					}
					if (this.imgCloud != null)
					{
						this.imgCloud.MouseLeave -= new System.EventHandler(this.imgCloud_MouseLeave);
						this.imgCloud.Click -= new System.EventHandler(this.imgCloud_Click);
						this.imgCloud.MouseEnter -= new System.EventHandler(this.imgCloud_MouseEnter);
						this.imgCloud.Dispose();
					}
					if (this.ctlToolTip1 != null)
					{
						this.ctlToolTip1.Dispose();
						this.ctlToolTip1 = null;
					}
                }
                catch { }
			}
			base.Dispose( disposing );
        }
    }
}
