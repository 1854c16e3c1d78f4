/*
 * Declares the fields of a scan-results user control: labels for file, process and startup counts,
 * a detections panel and a no-detections panel, header links, an actions panel holding a
 * quarantine button, and a removal-progress panel. A second group holds quarantine state: a
 * Thread, reboot, safe-mode and restore-point flags, string failures, and lists of files and SHA1
 * strings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Reason.mpEngine;

namespace ixraRa
{
    internal partial class ctlScanResults : UserControl
    {
        private IContainer components;
        private Label lblHeader;
        private Label lblFilesScanned;
        private Label lblProcessesScanned;
        private Label lblStartupsScanned;
        private ctlDblBufferPanel panelDetectionsOuter;
        private BaseControls.ctlFlowLayoutPanel flowPanelDeletections;
        private Panel panelNoDetections;
        private Label lblNoDetectionsHeader;
        private Label lblNoDetectionsText;
        private LinkLabel lnkHeaderSave;
        private LinkLabel lnkHeaderNewScan;
        private Label label1;
        private FlowLayoutPanel panelActions;
        private Panel panelRemovingProgress;
        private Label lblRemovingProgressSubHeader;
        private Label lblRemovingProgressHeader;
        private Panel panelRemovingProgressInner;
        private PictureBox pictureBox1;
        /// <summary>
        /// Internal rather than private, so other classes in the assembly can read or set this
        /// result object directly.
        /// </summary>
        internal FileScanManager.resultsBulkScan oResultsBulkScan;
        internal ctlButton cmdQuarantine;
        internal ctlToolTip ctlToolTip1;

        private Thread threadQurantineItems;
        private bool quarantineRebootRequired = false;
        private bool quarantineSafeModeRequired = false;
        /// <summary>
        /// Starts empty; Add with a key already present throws ArgumentException, while the indexer
        /// overwrites.
        /// </summary>
        private Dictionary<string, string> quarantineFailures = new Dictionary<string, string>();
        private List<string> quarantinedFiles = new List<string>();
        private List<string> qurantinedSHA1s_Successes = new List<string>();
        private List<string> qurantinedSHA1s_Failures = new List<string>();
        private string currentFileName;
        private bool quarantinerestorepoint = false;
    }
}
