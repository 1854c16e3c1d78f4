/*
 * Builds the main form's controls: load, scan, info and welcome panels inside a docked main panel,
 * plus header links and buttons, with most surfaces sending MouseDown to dragForm_MouseDown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32.TaskScheduler;
using SearchOption = System.IO.SearchOption;

namespace ixraRa
{
    internal partial class frmMain : frmBase
    {
        #region "InitializeComponent"
        /// <summary>
        /// The SetChildIndex(…, 0) calls end with panelMain last in z-order, so the header controls
        /// stay drawn above the main panel that fills the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblStatus = new System.Windows.Forms.Label();
            this.ctlToolTip1 = new ixraRa.ctlToolTip();
            this.cmdLoadRefreshTwo = new ixraRa.ctlButton();
            this.ctlProgress1 = new ixraRa.ctlProgress();
            this.panelMain = new ixraRa.ctlPanelDialog();
            this.panelLoadStatusTwoError = new ixraRa.ctlDblBufferPanel();
            this.lblLoadStatusTwoError = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.lnkInfoLastScan = new System.Windows.Forms.LinkLabel();
            this.lblInfoLastScanHeader = new System.Windows.Forms.Label();
            this.lblInfoAntiMalwareHeader = new System.Windows.Forms.Label();
            this.lblInfoAntiMalwareText = new System.Windows.Forms.Label();
            this.panelScan = new ixraRa.ctlDblBufferPanel();
            this.loadStatusSpinnerConnect = new ixraRa.ctlDblBufferPictureBox();
            this.panelScanFile = new ixraRa.ctlDblBufferPanel();
            this.pictFileScanIcon = new System.Windows.Forms.PictureBox();
            this.pictFileScan = new System.Windows.Forms.PictureBox();
            this.lblStageScanASEPs = new System.Windows.Forms.Label();
            this.lblStageConnect = new System.Windows.Forms.Label();
            this.lblStageAnalysis = new System.Windows.Forms.Label();
            this.lblStageScan = new System.Windows.Forms.Label();
            this.lblStatusDetection = new System.Windows.Forms.Label();
            this.lblStagePost = new System.Windows.Forms.Label();
            this.graphScan = new ixraRa.ctl2DPushGraph();
            this.panelLoad = new ixraRa.ctlDblBufferPanel();
            this.pictStatusThree = new System.Windows.Forms.PictureBox();
            this.pictStatusTwo = new System.Windows.Forms.PictureBox();
            this.pictStatusOne = new System.Windows.Forms.PictureBox();
            this.lblStatusThree = new System.Windows.Forms.Label();
            this.lblStatusTwo = new System.Windows.Forms.Label();
            this.lblStatusOne = new System.Windows.Forms.Label();
            this.loadStatusSpinnerThree = new ixraRa.ctlDblBufferPictureBox();
            this.loadStatusSpinnerTwo = new ixraRa.ctlDblBufferPictureBox();
            this.loadStatusSpinnerOne = new ixraRa.ctlDblBufferPictureBox();
            this.panelScanWelcome = new ixraRa.ctlDblBufferPanel();
            this.lblScanWelcome = new System.Windows.Forms.Label();
            this.cmdScan = new ixraRa.ctlButton();
            this.animationManager1 = new AnimationManager(this.components);
            this.cmdHeaderHelp = new ixraRa.ctlButton();
            this.pictLogo = new ixraRa.ctlDblBufferPictureBox();
            this.panelHeaderSignature = new ixraRa.ctlDblBufferPictureBox();
            this.lnkHeaderQuarantine = new System.Windows.Forms.LinkLabel();
            this.panelMain.SuspendLayout();
            this.panelLoadStatusTwoError.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelScan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadStatusSpinnerConnect)).BeginInit();
            this.panelScanFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictFileScanIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictFileScan)).BeginInit();
            this.panelLoad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictStatusThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStatusTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStatusOne)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadStatusSpinnerThree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadStatusSpinnerTwo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadStatusSpinnerOne)).BeginInit();
            this.panelScanWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeaderSignature)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.BackColor = System.Drawing.Color.White;
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblStatus.Location = new System.Drawing.Point(31, 169);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(431, 36);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // ctlToolTip1
            // 
            this.ctlToolTip1.AutoPopDelay = 15000;
            this.ctlToolTip1.BackColor = System.Drawing.Color.White;
            this.ctlToolTip1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ctlToolTip1.InitialDelay = 500;
            this.ctlToolTip1.OwnerDraw = true;
            this.ctlToolTip1.ReshowDelay = 100;
            // 
            // cmdLoadRefreshTwo
            // 
            this.cmdLoadRefreshTwo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmdLoadRefreshTwo.BackColor = System.Drawing.Color.White;
            this.cmdLoadRefreshTwo.ButtonState = CustomButtonState.Normal;
            this.cmdLoadRefreshTwo.Location = new System.Drawing.Point(208, 118);
            this.cmdLoadRefreshTwo.Name = "cmdLoadRefreshTwo";
            this.cmdLoadRefreshTwo.Size = new System.Drawing.Size(28, 26);
            this.cmdLoadRefreshTwo.TabIndex = 14;
            this.ctlToolTip1.SetToolTip(this.cmdLoadRefreshTwo, "");
            this.cmdLoadRefreshTwo.UseVisualStyleBackColor = false;
            this.cmdLoadRefreshTwo.Visible = false;
            this.cmdLoadRefreshTwo.Click += new System.EventHandler(this.cmdLoadRefreshTwo_Click);
            // 
            // ctlProgress1
            // 
            this.ctlProgress1.BackColor = System.Drawing.Color.White;
            this.ctlProgress1.Location = new System.Drawing.Point(32, 102);
            this.ctlProgress1.Minimum = 0;
            this.ctlProgress1.Name = "ctlProgress1";
            this.ctlProgress1.Size = new System.Drawing.Size(428, 46);
            this.ctlProgress1.TabIndex = 2;
            this.ctlProgress1.Text = "";
            this.ctlProgress1.Value = 0;
            this.ctlProgress1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Controls.Add(this.panelLoadStatusTwoError);
            this.panelMain.Controls.Add(this.panelInfo);
            this.panelMain.Controls.Add(this.panelScan);
            this.panelMain.Controls.Add(this.panelLoad);
            this.panelMain.Controls.Add(this.panelScanWelcome);
            this.panelMain.Controls.Add(this.cmdScan);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(6, 28);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(530, 485);
            this.panelMain.TabIndex = 3;
            this.panelMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // panelLoadStatusTwoError
            // 
            this.panelLoadStatusTwoError.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelLoadStatusTwoError.BackColor = System.Drawing.Color.White;
            this.panelLoadStatusTwoError.Controls.Add(this.lblLoadStatusTwoError);
            this.panelLoadStatusTwoError.Location = new System.Drawing.Point(103, 183);
            this.panelLoadStatusTwoError.Name = "panelLoadStatusTwoError";
            this.panelLoadStatusTwoError.Padding = new System.Windows.Forms.Padding(18, 30, 18, 18);
            this.panelLoadStatusTwoError.Size = new System.Drawing.Size(324, 81);
            this.panelLoadStatusTwoError.TabIndex = 15;
            this.panelLoadStatusTwoError.Visible = false;
            this.panelLoadStatusTwoError.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // lblLoadStatusTwoError
            // 
            this.lblLoadStatusTwoError.BackColor = System.Drawing.Color.Transparent;
            this.lblLoadStatusTwoError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLoadStatusTwoError.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadStatusTwoError.ForeColor = System.Drawing.Color.DimGray;
            this.lblLoadStatusTwoError.Location = new System.Drawing.Point(18, 30);
            this.lblLoadStatusTwoError.Name = "lblLoadStatusTwoError";
            this.lblLoadStatusTwoError.Size = new System.Drawing.Size(288, 33);
            this.lblLoadStatusTwoError.TabIndex = 9;
            this.lblLoadStatusTwoError.Text = "";
            this.lblLoadStatusTwoError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLoadStatusTwoError.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.lnkInfoLastScan);
            this.panelInfo.Controls.Add(this.lblInfoLastScanHeader);
            this.panelInfo.Controls.Add(this.lblInfoAntiMalwareHeader);
            this.panelInfo.Controls.Add(this.lblInfoAntiMalwareText);
            this.panelInfo.Location = new System.Drawing.Point(40, 31);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(450, 215);
            this.panelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInfo.TabIndex = 9;
            this.panelInfo.Visible = false;
            this.panelInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // lnkInfoLastScan
            // 
            this.lnkInfoLastScan.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lnkInfoLastScan.AutoSize = true;
            this.lnkInfoLastScan.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lnkInfoLastScan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lnkInfoLastScan.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkInfoLastScan.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lnkInfoLastScan.Location = new System.Drawing.Point(65, 48);
            this.lnkInfoLastScan.Margin = new System.Windows.Forms.Padding(0);
            this.lnkInfoLastScan.Name = "lnkInfoLastScan";
            this.lnkInfoLastScan.Size = new System.Drawing.Size(144, 13);
            this.lnkInfoLastScan.TabIndex = 8;
            this.lnkInfoLastScan.TabStop = true;
            this.lnkInfoLastScan.Text = "";
            this.lnkInfoLastScan.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lnkInfoLastScan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInfoLastScan_LinkClicked);
            // 
            // lblInfoLastScanHeader
            // 
            this.lblInfoLastScanHeader.AutoSize = true;
            this.lblInfoLastScanHeader.BackColor = System.Drawing.Color.White;
            this.lblInfoLastScanHeader.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoLastScanHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblInfoLastScanHeader.Location = new System.Drawing.Point(5, 47);
            this.lblInfoLastScanHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfoLastScanHeader.Name = "lblInfoLastScanHeader";
            this.lblInfoLastScanHeader.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.lblInfoLastScanHeader.Size = new System.Drawing.Size(59, 16);
            this.lblInfoLastScanHeader.TabIndex = 6;
            this.lblInfoLastScanHeader.Text = "";
            this.lblInfoLastScanHeader.Visible = false;
            this.lblInfoLastScanHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // lblInfoAntiMalwareHeader
            // 
            this.lblInfoAntiMalwareHeader.BackColor = System.Drawing.Color.White;
            this.lblInfoAntiMalwareHeader.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoAntiMalwareHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblInfoAntiMalwareHeader.Location = new System.Drawing.Point(5, 81);
            this.lblInfoAntiMalwareHeader.Name = "lblInfoAntiMalwareHeader";
            this.lblInfoAntiMalwareHeader.Size = new System.Drawing.Size(400, 18);
            this.lblInfoAntiMalwareHeader.TabIndex = 5;
            this.lblInfoAntiMalwareHeader.Text = "";
            this.lblInfoAntiMalwareHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // lblInfoAntiMalwareText
            // 
            this.lblInfoAntiMalwareText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lblInfoAntiMalwareText.BackColor = System.Drawing.Color.White;
            this.lblInfoAntiMalwareText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblInfoAntiMalwareText.Location = new System.Drawing.Point(8, 100);
            this.lblInfoAntiMalwareText.Name = "lblInfoAntiMalwareText";
            this.lblInfoAntiMalwareText.Size = new System.Drawing.Size(422, 111);
            this.lblInfoAntiMalwareText.TabIndex = 4;
            this.lblInfoAntiMalwareText.Text = "";
            this.lblInfoAntiMalwareText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // panelScan
            // 
            this.panelScan.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelScan.BackColor = System.Drawing.Color.Transparent;
            this.panelScan.Controls.Add(this.loadStatusSpinnerConnect);
            this.panelScan.Controls.Add(this.panelScanFile);
            this.panelScan.Controls.Add(this.lblStatus);
            this.panelScan.Controls.Add(this.lblStageScanASEPs);
            this.panelScan.Controls.Add(this.lblStageConnect);
            this.panelScan.Controls.Add(this.lblStageAnalysis);
            this.panelScan.Controls.Add(this.lblStageScan);
            this.panelScan.Controls.Add(this.lblStatusDetection);
            this.panelScan.Controls.Add(this.ctlProgress1);
            this.panelScan.Controls.Add(this.lblStagePost);
            this.panelScan.Controls.Add(this.graphScan);
            this.panelScan.Location = new System.Drawing.Point(19, 54);
            this.panelScan.Name = "panelScan";
            this.panelScan.Size = new System.Drawing.Size(493, 351);
            this.panelScan.TabIndex = 8;
            this.panelScan.Visible = false;
            this.panelScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // loadStatusSpinnerConnect
            // 
            this.loadStatusSpinnerConnect.Image = global::ixraRa.Properties.Resources.loadSpinner;
            this.loadStatusSpinnerConnect.Location = new System.Drawing.Point(234, 210);
            this.loadStatusSpinnerConnect.Name = "loadStatusSpinnerConnect";
            this.loadStatusSpinnerConnect.Size = new System.Drawing.Size(24, 24);
            this.loadStatusSpinnerConnect.TabIndex = 16;
            this.loadStatusSpinnerConnect.TabStop = false;
            this.loadStatusSpinnerConnect.Visible = false;
            // 
            // panelScanFile
            // 
            this.panelScanFile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelScanFile.Controls.Add(this.pictFileScanIcon);
            this.panelScanFile.Controls.Add(this.pictFileScan);
            this.panelScanFile.Location = new System.Drawing.Point(196, 204);
            this.panelScanFile.Name = "panelScanFile";
            this.panelScanFile.Size = new System.Drawing.Size(100, 100);
            this.panelScanFile.TabIndex = 15;
            this.panelScanFile.Visible = false;
            // 
            // pictFileScanIcon
            // 
            this.pictFileScanIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictFileScanIcon.Location = new System.Drawing.Point(37, 38);
            this.pictFileScanIcon.Name = "pictFileScanIcon";
            this.pictFileScanIcon.Size = new System.Drawing.Size(24, 24);
            this.pictFileScanIcon.TabIndex = 1;
            this.pictFileScanIcon.TabStop = false;
            // 
            // pictFileScan
            // 
            this.pictFileScan.Image = global::ixraRa.Properties.Resources.moduleQuarantineLarge;
            this.pictFileScan.Location = new System.Drawing.Point(2, 2);
            this.pictFileScan.Name = "pictFileScan";
            this.pictFileScan.Size = new System.Drawing.Size(96, 96);
            this.pictFileScan.TabIndex = 0;
            this.pictFileScan.TabStop = false;
            // 
            // lblStageScanASEPs
            // 
            this.lblStageScanASEPs.ForeColor = System.Drawing.Color.DimGray;
            this.lblStageScanASEPs.Location = new System.Drawing.Point(173, 134);
            this.lblStageScanASEPs.Name = "lblStageScanASEPs";
            this.lblStageScanASEPs.Size = new System.Drawing.Size(121, 24);
            this.lblStageScanASEPs.TabIndex = 10;
            this.lblStageScanASEPs.Text = "";
            this.lblStageScanASEPs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStageConnect
            // 
            this.lblStageConnect.ForeColor = System.Drawing.Color.DimGray;
            this.lblStageConnect.Location = new System.Drawing.Point(264, 134);
            this.lblStageConnect.Name = "lblStageConnect";
            this.lblStageConnect.Size = new System.Drawing.Size(92, 24);
            this.lblStageConnect.TabIndex = 11;
            this.lblStageConnect.Text = "";
            this.lblStageConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStageAnalysis
            // 
            this.lblStageAnalysis.ForeColor = System.Drawing.Color.DimGray;
            this.lblStageAnalysis.Location = new System.Drawing.Point(326, 134);
            this.lblStageAnalysis.Name = "lblStageAnalysis";
            this.lblStageAnalysis.Size = new System.Drawing.Size(72, 24);
            this.lblStageAnalysis.TabIndex = 12;
            this.lblStageAnalysis.Text = "";
            this.lblStageAnalysis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStageScan
            // 
            this.lblStageScan.ForeColor = System.Drawing.Color.DimGray;
            this.lblStageScan.Location = new System.Drawing.Point(6, 131);
            this.lblStageScan.Name = "lblStageScan";
            this.lblStageScan.Size = new System.Drawing.Size(78, 34);
            this.lblStageScan.TabIndex = 9;
            this.lblStageScan.Text = "";
            this.lblStageScan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatusDetection
            // 
            this.lblStatusDetection.AutoEllipsis = true;
            this.lblStatusDetection.BackColor = System.Drawing.Color.White;
            this.lblStatusDetection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblStatusDetection.Location = new System.Drawing.Point(29, 313);
            this.lblStatusDetection.Name = "lblStatusDetection";
            this.lblStatusDetection.Size = new System.Drawing.Size(431, 32);
            this.lblStatusDetection.TabIndex = 3;
            this.lblStatusDetection.Text = "";
            this.lblStatusDetection.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // lblStagePost
            // 
            this.lblStagePost.ForeColor = System.Drawing.Color.DimGray;
            this.lblStagePost.Location = new System.Drawing.Point(394, 134);
            this.lblStagePost.Name = "lblStagePost";
            this.lblStagePost.Size = new System.Drawing.Size(90, 24);
            this.lblStagePost.TabIndex = 13;
            this.lblStagePost.Text = "";
            this.lblStagePost.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // graphScan
            // 
            this.graphScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.graphScan.AutoScale = false;
            this.graphScan.Smoothing = 0.1;
            this.graphScan.BackColor = System.Drawing.Color.White;
            this.graphScan.Locker8Color = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.graphScan.Refreshes = 10;
            this.graphScan.ShowGrid = false;
            this.graphScan.GridSize = 8;
            this.graphScan.Location = new System.Drawing.Point(31, 18);
            this.graphScan.MaxLabel = "";
            this.graphScan.RefreshRate = 6800;
            this.graphScan.MinLabel = "";
            this.graphScan.MinValue = 0;
            this.graphScan.Name = "graphScan";
            this.graphScan.HighQuality = true;
            this.graphScan.ShowLabels = false;
            this.graphScan.Size = new System.Drawing.Size(429, 100);
            this.graphScan.TabIndex = 14;
            this.graphScan.Locker1Color = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.graphScan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // panelLoad
            // 
            this.panelLoad.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelLoad.BackColor = System.Drawing.Color.Transparent;
            this.panelLoad.Controls.Add(this.pictStatusThree);
            this.panelLoad.Controls.Add(this.pictStatusTwo);
            this.panelLoad.Controls.Add(this.pictStatusOne);
            this.panelLoad.Controls.Add(this.cmdLoadRefreshTwo);
            this.panelLoad.Controls.Add(this.lblStatusThree);
            this.panelLoad.Controls.Add(this.lblStatusTwo);
            this.panelLoad.Controls.Add(this.lblStatusOne);
            this.panelLoad.Controls.Add(this.loadStatusSpinnerThree);
            this.panelLoad.Controls.Add(this.loadStatusSpinnerTwo);
            this.panelLoad.Controls.Add(this.loadStatusSpinnerOne);
            this.panelLoad.Location = new System.Drawing.Point(43, 39);
            this.panelLoad.Name = "panelLoad";
            this.panelLoad.Size = new System.Drawing.Size(444, 228);
            this.panelLoad.TabIndex = 5;
            this.panelLoad.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // pictStatusThree
            // 
            this.pictStatusThree.Image = global::ixraRa.Properties.Resources.loadStatusThree;
            this.pictStatusThree.Location = new System.Drawing.Point(352, 118);
            this.pictStatusThree.Name = "pictStatusThree";
            this.pictStatusThree.Size = new System.Drawing.Size(26, 26);
            this.pictStatusThree.TabIndex = 18;
            this.pictStatusThree.TabStop = false;
            // 
            // pictStatusTwo
            // 
            this.pictStatusTwo.Image = global::ixraRa.Properties.Resources.loadStatusTwo;
            this.pictStatusTwo.Location = new System.Drawing.Point(209, 118);
            this.pictStatusTwo.Name = "pictStatusTwo";
            this.pictStatusTwo.Size = new System.Drawing.Size(26, 26);
            this.pictStatusTwo.TabIndex = 17;
            this.pictStatusTwo.TabStop = false;
            // 
            // pictStatusOne
            // 
            this.pictStatusOne.Image = global::ixraRa.Properties.Resources.loadStatusOne;
            this.pictStatusOne.Location = new System.Drawing.Point(62, 118);
            this.pictStatusOne.Name = "pictStatusOne";
            this.pictStatusOne.Size = new System.Drawing.Size(26, 26);
            this.pictStatusOne.TabIndex = 16;
            this.pictStatusOne.TabStop = false;
            // 
            // lblStatusThree
            // 
            this.lblStatusThree.ForeColor = System.Drawing.Color.DimGray;
            this.lblStatusThree.Location = new System.Drawing.Point(308, 92);
            this.lblStatusThree.Name = "lblStatusThree";
            this.lblStatusThree.Size = new System.Drawing.Size(114, 20);
            this.lblStatusThree.TabIndex = 10;
            this.lblStatusThree.Text = "";
            this.lblStatusThree.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStatusTwo
            // 
            this.lblStatusTwo.ForeColor = System.Drawing.Color.DimGray;
            this.lblStatusTwo.Location = new System.Drawing.Point(165, 92);
            this.lblStatusTwo.Name = "lblStatusTwo";
            this.lblStatusTwo.Size = new System.Drawing.Size(115, 20);
            this.lblStatusTwo.TabIndex = 9;
            this.lblStatusTwo.Text = "";
            this.lblStatusTwo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStatusOne
            // 
            this.lblStatusOne.ForeColor = System.Drawing.Color.DimGray;
            this.lblStatusOne.Location = new System.Drawing.Point(26, 92);
            this.lblStatusOne.Name = "lblStatusOne";
            this.lblStatusOne.Size = new System.Drawing.Size(99, 20);
            this.lblStatusOne.TabIndex = 8;
            this.lblStatusOne.Text = "";
            this.lblStatusOne.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // loadStatusSpinnerThree
            // 
            this.loadStatusSpinnerThree.Image = global::ixraRa.Properties.Resources.loadSpinner;
            this.loadStatusSpinnerThree.Location = new System.Drawing.Point(353, 53);
            this.loadStatusSpinnerThree.Name = "loadStatusSpinnerThree";
            this.loadStatusSpinnerThree.Size = new System.Drawing.Size(24, 24);
            this.loadStatusSpinnerThree.TabIndex = 5;
            this.loadStatusSpinnerThree.TabStop = false;
            this.loadStatusSpinnerThree.Visible = false;
            // 
            // loadStatusSpinnerTwo
            // 
            this.loadStatusSpinnerTwo.Image = global::ixraRa.Properties.Resources.loadSpinner;
            this.loadStatusSpinnerTwo.Location = new System.Drawing.Point(210, 53);
            this.loadStatusSpinnerTwo.Name = "loadStatusSpinnerTwo";
            this.loadStatusSpinnerTwo.Size = new System.Drawing.Size(24, 24);
            this.loadStatusSpinnerTwo.TabIndex = 3;
            this.loadStatusSpinnerTwo.TabStop = false;
            this.loadStatusSpinnerTwo.Visible = false;
            // 
            // loadStatusSpinnerOne
            // 
            this.loadStatusSpinnerOne.Image = global::ixraRa.Properties.Resources.loadSpinner;
            this.loadStatusSpinnerOne.Location = new System.Drawing.Point(62, 53);
            this.loadStatusSpinnerOne.Name = "loadStatusSpinnerOne";
            this.loadStatusSpinnerOne.Size = new System.Drawing.Size(24, 24);
            this.loadStatusSpinnerOne.TabIndex = 1;
            this.loadStatusSpinnerOne.TabStop = false;
            this.loadStatusSpinnerOne.Visible = false;
            // 
            // panelScanWelcome
            // 
            this.panelScanWelcome.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.panelScanWelcome.BackColor = System.Drawing.Color.Transparent;
            this.panelScanWelcome.Controls.Add(this.lblScanWelcome);
            this.panelScanWelcome.Location = new System.Drawing.Point(75, 300);
            this.panelScanWelcome.Name = "panelScanWelcome";
            this.panelScanWelcome.Padding = new System.Windows.Forms.Padding(18, 18, 18, 36);
            this.panelScanWelcome.Size = new System.Drawing.Size(381, 129);
            this.panelScanWelcome.TabIndex = 4;
            this.panelScanWelcome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // lblScanWelcome
            // 
            this.lblScanWelcome.BackColor = System.Drawing.Color.Transparent;
            this.lblScanWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblScanWelcome.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanWelcome.ForeColor = System.Drawing.Color.DimGray;
            this.lblScanWelcome.Location = new System.Drawing.Point(18, 18);
            this.lblScanWelcome.Name = "lblScanWelcome";
            this.lblScanWelcome.Size = new System.Drawing.Size(345, 75);
            this.lblScanWelcome.TabIndex = 9;
            this.lblScanWelcome.Text = resources.GetString("lblScanWelcome.Text");
            this.lblScanWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblScanWelcome.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dragForm_MouseDown);
            // 
            // cmdScan
            // 
            this.cmdScan.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cmdScan.BackColor = System.Drawing.Color.White;
            this.cmdScan.ButtonState = CustomButtonState.Normal;
            this.cmdScan.Location = new System.Drawing.Point(180, 419);
            this.cmdScan.Name = "cmdScan";
            this.cmdScan.Size = new System.Drawing.Size(170, 45);
            this.cmdScan.TabIndex = 3;
            this.cmdScan.Text = "";
            this.cmdScan.UseVisualStyleBackColor = false;
            this.cmdScan.Click += new System.EventHandler(this.cmdScan_Click);
            // 
            // cmdHeaderHelp
            // 
            this.cmdHeaderHelp.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.cmdHeaderHelp.BackColor = System.Drawing.Color.Transparent;
            this.cmdHeaderHelp.ButtonState = CustomButtonState.Normal;
            this.cmdHeaderHelp.Location = new System.Drawing.Point(553, 8);
            this.cmdHeaderHelp.Name = "cmdHeaderHelp";
            this.cmdHeaderHelp.Size = new System.Drawing.Size(22, 21);
            this.cmdHeaderHelp.TabIndex = 4;
            this.cmdHeaderHelp.TabStop = false;
            this.cmdHeaderHelp.Text = "";
            this.cmdHeaderHelp.UseVisualStyleBackColor = false;
            this.cmdHeaderHelp.Click += new System.EventHandler(this.cmdHeaderHelp_Click);
            // 
            // pictLogo
            // 
            this.pictLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictLogo.Image = global::ixraRa.Properties.Resources.ProtectLegacy;
            this.pictLogo.Location = new System.Drawing.Point(16, 14);
            this.pictLogo.Name = "pictLogo";
            this.pictLogo.Size = new System.Drawing.Size(180, 34);
            this.pictLogo.TabIndex = 9;
            this.pictLogo.TabStop = false;
            this.pictLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictLogo_MouseDown);
            // 
            // panelHeaderSignature
            // 
            this.panelHeaderSignature.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.panelHeaderSignature.BackColor = System.Drawing.Color.Transparent;
            this.panelHeaderSignature.Image = global::ixraRa.Properties.Resources.headerSignature;
            this.panelHeaderSignature.Location = new System.Drawing.Point(431, 496);
            this.panelHeaderSignature.Name = "panelHeaderSignature";
            this.panelHeaderSignature.Size = new System.Drawing.Size(125, 22);
            this.panelHeaderSignature.TabIndex = 5;
            this.panelHeaderSignature.TabStop = false;
            this.panelHeaderSignature.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeaderSignature_MouseDown);
            // 
            // lnkHeaderQuarantine
            // 
            this.lnkHeaderQuarantine.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lnkHeaderQuarantine.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lnkHeaderQuarantine.BackColor = System.Drawing.Color.Transparent;
            this.lnkHeaderQuarantine.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lnkHeaderQuarantine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lnkHeaderQuarantine.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkHeaderQuarantine.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lnkHeaderQuarantine.Location = new System.Drawing.Point(487, 35);
            this.lnkHeaderQuarantine.Margin = new System.Windows.Forms.Padding(0);
            this.lnkHeaderQuarantine.Name = "lnkHeaderQuarantine";
            this.lnkHeaderQuarantine.Size = new System.Drawing.Size(120, 16);
            this.lnkHeaderQuarantine.TabIndex = 16;
            this.lnkHeaderQuarantine.TabStop = true;
            this.lnkHeaderQuarantine.Text = "";
            this.lnkHeaderQuarantine.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lnkHeaderQuarantine.Visible = false;
            this.lnkHeaderQuarantine.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lnkHeaderQuarantine.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHeaderQuarantine_LinkClicked);
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(620, 520);
            this.Controls.Add(this.lnkHeaderQuarantine);
            this.Controls.Add(this.pictLogo);
            this.Controls.Add(this.cmdHeaderHelp);
            this.Controls.Add(this.panelHeaderSignature);
            this.Controls.Add(this.panelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(620, 520);
            this.Name = "frmMain";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.Controls.SetChildIndex(this.panelHeaderSignature, 0);
            this.Controls.SetChildIndex(this.cmdHeaderHelp, 0);
            this.Controls.SetChildIndex(this.pictLogo, 0);
            this.Controls.SetChildIndex(this.lnkHeaderQuarantine, 0);
            this.panelMain.ResumeLayout(false);
            this.panelLoadStatusTwoError.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.panelScan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadStatusSpinnerConnect)).EndInit();
            this.panelScanFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictFileScanIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictFileScan)).EndInit();
            this.panelLoad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictStatusThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStatusTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictStatusOne)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadStatusSpinnerThree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadStatusSpinnerTwo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loadStatusSpinnerOne)).EndInit();
            this.panelScanWelcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeaderSignature)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
