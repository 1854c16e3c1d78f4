using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Reason.mpEngine;

namespace ixraRa
{
    /// <summary>
    /// The results view's parts that its pieces call under other names than the ones their bodies have,
    /// and the helpers of the quarantine thread.
    /// </summary>
    internal partial class ctlScanResults : UserControl
    {
        private readonly string logFile = Path.Combine(Path.GetTempPath(), "Logs", "Quarantine.log");
        /// <summary>The list of files waiting for an update; nothing here keeps one.</summary>
        private readonly string updateFiles = "";
        private bool isRescanning;
        private int countRescansReady;

        internal bool Busy
        {
            get { return threadQurantineItems != null && threadQurantineItems.IsAlive; }
        }

        internal bool HasLogs
        {
            get { return File.Exists(logFile); }
        }

        private ctlScanResults_Item[] items
        {
            get { return flowPanelDeletections.Controls.OfType<ctlScanResults_Item>().ToArray(); }
        }

        private void UpdateResults(bool allowRescan)
        {
            displayScanResults(allowRescan);
        }

        private void cmdQuarantine_Click(object sender, EventArgs e)
        {
            QuarantineSelected_Click(sender, e);
        }

        private void lnkHeaderSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveResultsLog_LinkClicked(sender, e);
        }

        /// <summary>Back to the home view, and a new scan from there.</summary>
        private void lnkHeaderNewScan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.ofrmMain.BeginInvoke(new MethodInvoker(delegate
            {
                Program.ofrmMain.ResetScan();
                Program.ofrmMain.StartScan();
            }));
        }

        private void flowPanelDeletections_Resize(object sender, EventArgs e)
        {
            ResizeDeletionItems_Click(sender, e);
        }

        /// <summary>Collapses every expanded item.</summary>
        private void clearDetectionSelection()
        {
            foreach (ctlScanResults_Item item in items.Where(i => i.IsExpanded))
            {
                item.setCollapsed();
            }
        }

        /// <summary>Selects or clears every item of the group.</summary>
        internal void SetQuarantineSelection(bool selected, ScanObject.ScanDeterminations determination)
        {
            foreach (ctlScanResults_Item item in items.Where(i => i.detectedFileObject.ScanObject.ScanDetermination == determination && !i.isRemoved))
            {
                item.IsSelected = selected;
            }
        }

        /// <summary>Every group is gone: the view of a clean result.</summary>
        private void BaseControlSideMenu_formatControls()
        {
            setStatus();
        }

        private static string GetItemId(Control item)
        {
            return item.Name;
        }

        /// <summary>In advanced mode any selected item may be quarantined again, else only those not yet removed.</summary>
        private static bool QuarantineAllAllowed()
        {
            return Program.IsAdvancedMode();
        }

        private static bool IsItemEligible(ctlScanResults_Item item)
        {
            return !item.isRemoved;
        }

        private static bool IsItemSelected(ctlScanResults_Item item)
        {
            return item.IsSelected;
        }

        /// <summary>The quarantine thread: quarantines the items, then tells the main window the quarantine changed.</summary>
        private void QuarantineItems(object ids)
        {
            quarantineThread(ids);
            SetMainFormQuarantineCount(Program.ofrmMain);
        }

        private void removeThreat(string id)
        {
            ctlScanResults_Item item = items.FirstOrDefault(i => i.Name == id);
            if (item != null)
            {
                removeFile_DoWork(item.detectedFileObject.FilePath);
            }
        }

        /// <summary>The id of the item showing this file, the key its failure is kept under.</summary>
        private string cleanFile(string path)
        {
            ctlScanResults_Item item = items.FirstOrDefault(i => i.detectedFileObject.FilePath.Equals(path, StringComparison.OrdinalIgnoreCase));
            return item == null ? "" : item.Name;
        }

        private void lockdown(bool locked)
        {
            disableClose(!locked);
        }

        private void setStatus(string text)
        {
            updateRemoveProgress(text);
        }

        private void showRemovalProgress(string text)
        {
            updateRemoveProgressSubHeader(text);
        }

        private void setProgress(string header, string subHeader)
        {
            updateRemoveProgress(header);
            updateRemoveProgressSubHeader(subHeader);
        }

        private void logit(string text)
        {
            VBFileUtils.appendToFile(logFile, text, true);
        }

        private void eLog(string where, string text, string code, string details, Exception ex)
        {
            LogManager.logError("ctlScanResults", where, text, code + " " + details, ex);
        }

        /// <summary>System restore points are Windows'; here the request is only written to the log.</summary>
        private void createRestorePoint(string description)
        {
            logit("No restore point on this system: " + description);
        }

        private void UIquarantineStatus(string sha1)
        {
            logit("- Quarantined SHA1 " + sha1);
        }

        /// <summary>Shows each item's status after the quarantine.</summary>
        private void setDetections(int count)
        {
            foreach (ctlScanResults_Item item in items)
            {
                item.refreshItem();
            }
        }

        /// <summary>Takes the quarantined items out of the list, and the groups left empty.</summary>
        private void killRemainingItems()
        {
            foreach (ctlScanResults_Item item in items.Where(i => i.isRemoved && !i.isPendingRemoval))
            {
                removeResultItem(item);
            }
            BeginInvoke(new MethodInvoker(removeEmptyHeaders));
        }

        /// <summary>Sends the cloud the removal results.</summary>
        private void killRemainingItemsThread(object state)
        {
            sendQurantineStatus(state);
        }

        private void btnQuarantined_Click(object sender, EventArgs e)
        {
            if (OnQuarantineClicked != null)
            {
                OnQuarantineClicked(this, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (OnCloseLblClicked != null)
            {
                OnCloseLblClicked(this, new IxraRaStatEventObject { Results = oResultsBulkScan });
            }
        }

        private void lnkDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SaveResultsLog_LinkClicked(sender, e);
        }

        /// <summary>Shows the statistics of the results the event carries.</summary>
        private void UpdateUI(object sender, RunWorkerCompletedEventArgs e)
        {
            FileScanManager.resultsBulkScan results = ((IxraRaStatEventObject)e.Result).Results;
            lblTotalCount.Text = results.statFilesCount.ToString("N0");
            lblCleanCount.Text = (results.statFilesCount - results.detectedFileObjects.Count).ToString("N0");
            lblMalContent.Text = results.statDetectionsCountbyScanDetermination(ScanObject.ScanDeterminations.Detected).ToString("N0");
            lblPUPContent.Text = results.statDetectionsCountbyScanDetermination(ScanObject.ScanDeterminations.Suspicious).ToString("N0");
        }
    }

    /// <summary>Asks for the restart a clean-up needs; restarting the computer is left to the user.</summary>
    internal sealed class ixraRaRestart
    {
        private readonly string message;

        internal ixraRaRestart(string message)
        {
            this.message = message;
        }

        internal void Restart()
        {
            Program.showMessageBox(Program.ofrmMain, message, "Restart required", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Information);
        }
    }
}
