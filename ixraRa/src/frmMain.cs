/*
 * Declares the main form's state: the controls it shows, the current bulk scan stage and loaded
 * results, the tools menu, and counters kept for each form instance. The worker-state classes read
 * these fields through their form reference and write the labels and links declared here. For
 * example, ResultsLoadState sets oResultsBulkScan on a worker thread and then asks the form to run
 * scanComplete. DetectionState reads totalDetections when it builds the detection line.
 */
#region using

using Microsoft.Win32.TaskScheduler;
using static Reason.mpEngine.FileScanManager;
using Reason.mpEngine.Utilities;
using System;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Windows.Forms;

#endregion

namespace ixraRa
{
    internal partial class frmMain : frmBase
    {
        #region data

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// SignatureVersionState writes the signature version number here, between a fixed prefix
        /// and suffix.
        /// </summary>
        private Label lblStatus;
        private ctlToolTip ctlToolTip1;
        private ctlProgress ctlProgress1;
        private ctlPanelDialog panelMain;
        private ctlButton cmdScan;
        private ctlDblBufferPanel panelScanWelcome;
        private ctlDblBufferPanel panelLoad;
        private ctlDblBufferPictureBox loadStatusSpinnerOne;
        private ctlDblBufferPictureBox loadStatusSpinnerThree;
        private ctlDblBufferPictureBox loadStatusSpinnerTwo;
        private Label lblStatusThree;
        /// <summary>
        /// ConnectionState.ShowConnectionStatus puts one of two fixed texts here, chosen only by
        /// its cannconnect flag.
        /// </summary>
        private Label lblStatusTwo;
        private Label lblStatusOne;
        private AnimationManager animationManager1;
        private Label lblScanWelcome;
        private ctlButton cmdLoadRefreshTwo;
        private ctlDblBufferPanel panelLoadStatusTwoError;
        /// <summary>
        /// ConnectionState.ShowConnectionError writes the error text here. It uses the API's
        /// message for a nonzero error code or a fixed text for zero, then a newline and a second
        /// line.
        /// </summary>
        private Label lblLoadStatusTwoError;
        private ctlDblBufferPanel panelScan;
        /// <summary>
        /// DetectionState.ShowDetection writes the running total, the file name and that file's
        /// detection count here.
        /// </summary>
        private Label lblStatusDetection;
        private ctlButton cmdHeaderHelp;
        private ctlDblBufferPictureBox panelHeaderSignature;
        private ctlDblBufferPictureBox pictLogo;
        private Label lblStageScan;
        private Label lblStageScanASEPs;
        private Label lblStageConnect;
        private Label lblStageAnalysis;
        private Label lblStagePost;
        private ctl2DPushGraph graphScan;
        private PictureBox pictStatusOne;
        private PictureBox pictStatusTwo;
        private PictureBox pictStatusThree;
        private Panel panelInfo;
        private Label lblInfoAntiMalwareHeader;
        private Label lblInfoAntiMalwareText;
        private Label lblInfoLastScanHeader;
        /// <summary>
        /// While saved results load, ResultsLoadState disables this link and replaces its text.
        /// Afterwards it only re-enables the link, so LastScanState or the completion callback must
        /// restore the date text.
        /// </summary>
        private LinkLabel lnkInfoLastScan;
        private ctlDblBufferPanel panelScanFile;
        private PictureBox pictFileScan;
        private PictureBox pictFileScanIcon;
        private LinkLabel lnkHeaderQuarantine;

        private Reason.mpEngine.FileScanManager.stageBulkScan currentStageBulkScan;
        /// <summary>
        /// ResultsLoadState.LoadResults assigns this on a worker thread before it invokes
        /// scanComplete on the UI thread. If loading or parsing throws, the previous value stays.
        /// </summary>
        private Reason.mpEngine.FileScanManager.resultsBulkScan oResultsBulkScan;
        private ctlDblBufferPictureBox loadStatusSpinnerConnect;

        internal ctlScanResults octlScanResults;

        private ctlDblBufferPictureBox panelOverlay;

        private ctl2DPushGraph.LineHandle GraphScan_LineHandle;

        private ctlSecurityOverview octlSecurityOverview;

        private System.Windows.Forms.ContextMenuStrip menuTools;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools_Settings;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools_ScheduleScan;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools_Exclusions;
        private System.Windows.Forms.ToolStripSeparator menuItemTools_ProtectionSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools_Protection;
        private System.Windows.Forms.ToolStripSeparator menuToolStripSeparatorTools1;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools_FileDetails;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools_ProcessDetails;
        private ctlDblBufferPictureBox imgMenuHome;
        private ctlDblBufferPictureBox imgMenuTools;
        private ctlDblBufferPictureBox imgCloud;
        /// <summary>
        /// These flags and counters start at false or zero explicitly; each new form instance
        /// begins with no pending scan-on-load, no info, no retries, no detections and no file
        /// being analyzed.
        /// </summary>
        private bool startScanOnLoad = false;
        private bool hasInfo = false;
        private int cannconnectRetries = 0;
        /// <summary>
        /// Formatted with a fixed format string as the first part of lblStatusDetection's text. Its
        /// value is read when the text is built.
        /// </summary>
        private int totalDetections = 0;
        private bool isFileAnalyzing = false;
        /// <summary>
        /// Until first assigned, this holds the enum's zero value, whichever member that is.
        /// </summary>
        public frmMain.CloudStatuses currentCloudStatus;
        /// <summary>
        /// Null until first assigned, so readers must handle a missing message.
        /// </summary>
        public string currentCloudStatusMessage;
        /// <summary>
        /// Holds DateTime.MinValue until first assigned, so an age computed from it before any
        /// status arrives comes out very large.
        /// </summary>
        public DateTime lastCloudStatus;
        #endregion
    }
}
