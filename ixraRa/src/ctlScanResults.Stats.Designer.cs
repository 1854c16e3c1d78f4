namespace ixraRa
{
    partial class ctlScanResults
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeStatsComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlScanResults));
            this.lnkDetails = new System.Windows.Forms.LinkLabel();
            this.flpBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.lblBottomLine = new System.Windows.Forms.Label();
            this.pbxXButton = new System.Windows.Forms.PictureBox();
            this.lblGoHerdFree = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblClean = new System.Windows.Forms.Label();
            this.lblMalContent = new System.Windows.Forms.Label();
            this.pbxScanTime = new System.Windows.Forms.PictureBox();
            this.pbxTotalMalware = new System.Windows.Forms.PictureBox();
            this.pbxClean = new System.Windows.Forms.PictureBox();
            this.lblTotalMalware = new System.Windows.Forms.Label();
            this.lblCleanCount = new System.Windows.Forms.Label();
            this.lblTotalCount = new System.Windows.Forms.Label();
            this.lblScanTime = new System.Windows.Forms.Label();
            this.lblPUPContent = new System.Windows.Forms.Label();
            this.lblPUP = new System.Windows.Forms.Label();
            this.pbxFooter = new System.Windows.Forms.PictureBox();
            this.pbxPUP = new System.Windows.Forms.PictureBox();
            this.pbxMalContent = new System.Windows.Forms.PictureBox();
            this.lblMimic = new System.Windows.Forms.Label();
            this.pbxMimic = new System.Windows.Forms.PictureBox();
            this.pbxCertificates = new System.Windows.Forms.PictureBox();
            this.lblUnMal = new System.Windows.Forms.Label();
            this.lblUnMalContent = new System.Windows.Forms.Label();
            this.pbxUnMal = new System.Windows.Forms.PictureBox();
            this.pbxUnsupported = new System.Windows.Forms.PictureBox();
            this.lblUnsupported = new System.Windows.Forms.Label();
            this.lblUnsupportedContent = new System.Windows.Forms.Label();
            this.lblCompressed = new System.Windows.Forms.Label();
            this.lblCompressedContent = new System.Windows.Forms.Label();
            this.lblCertificates = new System.Windows.Forms.Label();
            this.lblCertificatesContent = new System.Windows.Forms.Label();
            this.pbxCompressed = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlDetections = new System.Windows.Forms.Panel();
            this.lblThanks = new System.Windows.Forms.Label();
            this.lblDetections = new System.Windows.Forms.Label();
            this.btnQuarantined = new ixraRa.ctlButton();
            this.ctlThemedScroll1 = new ixraRa.ctlThemedScroll();
            this.ttLargeScroll = new System.Windows.Forms.ToolTip(this.components);
            this.Resizer = new System.Windows.Forms.Panel();
            this.BusyWheel = new System.Windows.Forms.PictureBox();
            this.pnlProgressBar = new System.Windows.Forms.Panel();
            this.lblItemCount = new System.Windows.Forms.Label();
            this.lblScanPath = new System.Windows.Forms.Label();
            this.pbModule = new System.Windows.Forms.PictureBox();
            this.btnCancel = new ixraRa.ctlButton();
            this.lblStats = new System.Windows.Forms.Label();
            this.lblThreatActivity = new System.Windows.Forms.Label();
            this.pnlStats = new System.Windows.Forms.Panel();
            this.flpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxXButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxScanTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTotalMalware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPUP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMalContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMimic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCertificates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxUnMal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxUnsupported)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCompressed)).BeginInit();
            this.panel1.SuspendLayout();
            this.Resizer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BusyWheel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbModule)).BeginInit();
            this.SuspendLayout();
            // 
            // lnkDetails
            // 
            this.lnkDetails.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lnkDetails.AutoSize = true;
            this.lnkDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lnkDetails.Font = new System.Drawing.Font("Calibri", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkDetails.Location = new System.Drawing.Point(229, 155);
            this.lnkDetails.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkDetails.Name = "lnkDetails";
            this.lnkDetails.Size = new System.Drawing.Size(60, 17);
            this.lnkDetails.TabIndex = 0;
            this.lnkDetails.TabStop = true;
            this.lnkDetails.Text = "More Info";
            this.lnkDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkDetails.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDetails_LinkClicked);
            // 
            // flpBottom
            // 
            this.flpBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.flpBottom.Controls.Add(this.lblBottomLine);
            this.flpBottom.Controls.Add(this.pbxXButton);
            this.flpBottom.Controls.Add(this.lblGoHerdFree);
            this.flpBottom.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            this.flpBottom.Location = new System.Drawing.Point(3, -1);
            this.flpBottom.Name = "flpBottom";
            this.flpBottom.Size = new System.Drawing.Size(534, 35);
            this.flpBottom.TabIndex = 1;
            this.flpBottom.WrapContents = false;
            // 
            // lblBottomLine
            // 
            this.lblBottomLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBottomLine.AutoSize = true;
            this.lblBottomLine.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBottomLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(95)))), ((int)(((byte)(98)))));
            this.lblBottomLine.Location = new System.Drawing.Point(0, 0);
            this.lblBottomLine.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
            this.lblBottomLine.MaximumSize = new System.Drawing.Size(450, 0);
            this.lblBottomLine.Name = "lblBottomLine";
            this.lblBottomLine.Size = new System.Drawing.Size(365, 27);
            this.lblBottomLine.TabIndex = 0;
            this.lblBottomLine.Text = "Our market leading threat intelligence database, real-time detection and prevention algorithms offered :";
            this.lblBottomLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbxXButton
            // 
            this.pbxXButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxXButton.Image = global::ixraRa.Properties.Resources.progresshorizontal;
            this.pbxXButton.Location = new System.Drawing.Point(0, 27);
            this.pbxXButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
            this.pbxXButton.Name = "pbxXButton";
            this.pbxXButton.Size = new System.Drawing.Size(452, 7);
            this.pbxXButton.TabIndex = 1;
            this.pbxXButton.TabStop = false;
            // 
            // lblGoHerdFree
            // 
            this.lblGoHerdFree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblGoHerdFree.AutoEllipsis = true;
            this.lblGoHerdFree.AutoSize = true;
            this.lblGoHerdFree.Font = new System.Drawing.Font("Verdana", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGoHerdFree.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(95)))), ((int)(((byte)(98)))));
            this.lblGoHerdFree.Location = new System.Drawing.Point(3, 37);
            this.lblGoHerdFree.Name = "lblGoHerdFree";
            this.lblGoHerdFree.Size = new System.Drawing.Size(271, 27);
            this.lblGoHerdFree.TabIndex = 2;
            this.lblGoHerdFree.Text = "Be HerdFree with Herd Protect!";
            this.lblGoHerdFree.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(73, -17);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(62, 17);
            this.lblTotal.TabIndex = 1;
            this.lblTotal.Text = "Total Files";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblClean
            // 
            this.lblClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblClean.AutoSize = true;
            this.lblClean.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.lblClean.Location = new System.Drawing.Point(123, 5);
            this.lblClean.Name = "lblClean";
            this.lblClean.Size = new System.Drawing.Size(69, 17);
            this.lblClean.TabIndex = 1;
            this.lblClean.Text = "Clean Files";
            this.lblClean.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMalContent
            // 
            this.lblMalContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMalContent.AutoSize = true;
            this.lblMalContent.Font = new System.Drawing.Font("Verdana", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMalContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            this.lblMalContent.Location = new System.Drawing.Point(144, 45);
            this.lblMalContent.MaximumSize = new System.Drawing.Size(75, 0);
            this.lblMalContent.Name = "lblMalContent";
            this.lblMalContent.Size = new System.Drawing.Size(58, 17);
            this.lblMalContent.TabIndex = 3;
            this.lblMalContent.Text = "0";
            this.lblMalContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxScanTime
            // 
            this.pbxScanTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxScanTime.Image = global::ixraRa.Properties.Resources.execution;
            this.pbxScanTime.Location = new System.Drawing.Point(48, 0);
            this.pbxScanTime.MaximumSize = new System.Drawing.Size(16, 16);
            this.pbxScanTime.Name = "pbxScanTime";
            this.pbxScanTime.Size = new System.Drawing.Size(16, 16);
            this.pbxScanTime.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxScanTime.TabIndex = 1;
            this.pbxScanTime.TabStop = false;
            // 
            // pbxTotalMalware
            // 
            this.pbxTotalMalware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxTotalMalware.Image = global::ixraRa.Properties.Resources.q_infected;
            this.pbxTotalMalware.Location = new System.Drawing.Point(48, 45);
            this.pbxTotalMalware.MaximumSize = new System.Drawing.Size(16, 16);
            this.pbxTotalMalware.Name = "pbxTotalMalware";
            this.pbxTotalMalware.Size = new System.Drawing.Size(16, 16);
            this.pbxTotalMalware.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxTotalMalware.TabIndex = 1;
            this.pbxTotalMalware.TabStop = false;
            // 
            // pbxClean
            // 
            this.pbxClean.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxClean.Image = ((System.Drawing.Image)(resources.GetObject("pbxClean.Image")));
            this.pbxClean.Location = new System.Drawing.Point(48, 5);
            this.pbxClean.Name = "pbxClean";
            this.pbxClean.Size = new System.Drawing.Size(16, 16);
            this.pbxClean.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxClean.TabIndex = 1;
            this.pbxClean.TabStop = false;
            // 
            // lblTotalMalware
            // 
            this.lblTotalMalware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalMalware.AutoSize = true;
            this.lblTotalMalware.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalMalware.Location = new System.Drawing.Point(70, 45);
            this.lblTotalMalware.Name = "lblTotalMalware";
            this.lblTotalMalware.Size = new System.Drawing.Size(70, 17);
            this.lblTotalMalware.TabIndex = 1;
            this.lblTotalMalware.Text = "Malicious";
            this.lblTotalMalware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCleanCount
            // 
            this.lblCleanCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCleanCount.AutoSize = true;
            this.lblCleanCount.Font = new System.Drawing.Font("Verdana", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCleanCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            this.lblCleanCount.Location = new System.Drawing.Point(241, 5);
            this.lblCleanCount.Name = "lblCleanCount";
            this.lblCleanCount.Size = new System.Drawing.Size(58, 17);
            this.lblCleanCount.TabIndex = 1;
            this.lblCleanCount.Text = "0";
            this.lblCleanCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTotalCount
            // 
            this.lblTotalCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalCount.AutoSize = true;
            this.lblTotalCount.Font = new System.Drawing.Font("Verdana", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            this.lblTotalCount.Location = new System.Drawing.Point(32, -17);
            this.lblTotalCount.Name = "lblTotalCount";
            this.lblTotalCount.Size = new System.Drawing.Size(31, 17);
            this.lblTotalCount.TabIndex = 1;
            this.lblTotalCount.Text = "50";
            this.lblTotalCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblScanTime
            // 
            this.lblScanTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblScanTime.AutoSize = true;
            this.lblScanTime.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanTime.Location = new System.Drawing.Point(70, 0);
            this.lblScanTime.Name = "lblScanTime";
            this.lblScanTime.Size = new System.Drawing.Size(80, 17);
            this.lblScanTime.TabIndex = 1;
            this.lblScanTime.Text = "Scan Time (s)";
            this.lblScanTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPUPContent
            // 
            this.lblPUPContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPUPContent.AutoSize = true;
            this.lblPUPContent.Font = new System.Drawing.Font("Verdana", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPUPContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            this.lblPUPContent.Location = new System.Drawing.Point(360, 45);
            this.lblPUPContent.MaximumSize = new System.Drawing.Size(55, 0);
            this.lblPUPContent.Name = "lblPUPContent";
            this.lblPUPContent.Size = new System.Drawing.Size(35, 17);
            this.lblPUPContent.TabIndex = 3;
            this.lblPUPContent.Text = "0";
            this.lblPUPContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPUP
            // 
            this.lblPUP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPUP.AutoSize = true;
            this.lblPUP.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.lblPUP.Location = new System.Drawing.Point(272, 222);
            this.lblPUP.Name = "lblPUP";
            this.lblPUP.Size = new System.Drawing.Size(36, 17);
            this.lblPUP.TabIndex = 1;
            this.lblPUP.Text = "PUP";
            this.lblPUP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbxFooter
            // 
            this.pbxFooter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxFooter.Image = global::ixraRa.Properties.Resources.progresshorizontal;
            this.pbxFooter.Location = new System.Drawing.Point(4, 355);
            this.pbxFooter.Size = new System.Drawing.Size(512, 7);
            this.pbxFooter.TabIndex = 1;
            this.pbxFooter.TabStop = false;
            // 
            // pbxPUP
            // 
            this.pbxPUP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxPUP.Image = global::ixraRa.Properties.Resources.pup;
            this.pbxPUP.Location = new System.Drawing.Point(222, 222);
            this.pbxPUP.MaximumSize = new System.Drawing.Size(16, 16);
            this.pbxPUP.Name = "pbxPUP";
            this.pbxPUP.Size = new System.Drawing.Size(16, 16);
            this.pbxPUP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxPUP.TabIndex = 1;
            this.pbxPUP.TabStop = false;
            // 
            // pbxMalContent
            // 
            this.pbxMalContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxMalContent.Image = global::ixraRa.Properties.Resources.malwareContent;
            this.pbxMalContent.Location = new System.Drawing.Point(118, 45);
            this.pbxMalContent.MaximumSize = new System.Drawing.Size(16, 16);
            this.pbxMalContent.Name = "pbxMalContent";
            this.pbxMalContent.Size = new System.Drawing.Size(16, 16);
            this.pbxMalContent.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxMalContent.TabIndex = 1;
            this.pbxMalContent.TabStop = false;
            // 
            // lblMimic
            // 
            this.lblMimic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMimic.AutoSize = true;
            this.lblMimic.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.lblMimic.Location = new System.Drawing.Point(273, 5);
            this.lblMimic.Name = "lblMimic";
            this.lblMimic.Size = new System.Drawing.Size(66, 17);
            this.lblMimic.TabIndex = 1;
            this.lblMimic.Text = "Mimicking";
            this.lblMimic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbxMimic
            // 
            this.pbxMimic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxMimic.Image = global::ixraRa.Properties.Resources.parent;
            this.pbxMimic.Location = new System.Drawing.Point(222, 5);
            this.pbxMimic.Name = "pbxMimic";
            this.pbxMimic.Size = new System.Drawing.Size(16, 16);
            this.pbxMimic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxMimic.TabIndex = 1;
            this.pbxMimic.TabStop = false;
            // 
            // pbxCertificates
            // 
            this.pbxCertificates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxCertificates.Image = ((System.Drawing.Image)(resources.GetObject("pbxCertificates.Image")));
            this.pbxCertificates.Location = new System.Drawing.Point(350, 45);
            this.pbxCertificates.MaximumSize = new System.Drawing.Size(16, 16);
            this.pbxCertificates.Name = "pbxCertificates";
            this.pbxCertificates.Size = new System.Drawing.Size(16, 16);
            this.pbxCertificates.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxCertificates.TabIndex = 1;
            this.pbxCertificates.TabStop = false;
            // 
            // lblUnMal
            // 
            this.lblUnMal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUnMal.AutoSize = true;
            this.lblUnMal.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.lblUnMal.Location = new System.Drawing.Point(71, 201);
            this.lblUnMal.Name = "lblUnMal";
            this.lblUnMal.Size = new System.Drawing.Size(76, 17);
            this.lblUnMal.TabIndex = 1;
            this.lblUnMal.Text = "Unverifiable";
            this.lblUnMal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnMalContent
            // 
            this.lblUnMalContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUnMalContent.AutoSize = true;
            this.lblUnMalContent.Font = new System.Drawing.Font("Verdana", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnMalContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            this.lblUnMalContent.Location = new System.Drawing.Point(143, 202);
            this.lblUnMalContent.MaximumSize = new System.Drawing.Size(75, 0);
            this.lblUnMalContent.Name = "lblUnMalContent";
            this.lblUnMalContent.Size = new System.Drawing.Size(58, 17);
            this.lblUnMalContent.TabIndex = 3;
            this.lblUnMalContent.Text = "0";
            this.lblUnMalContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxUnMal
            // 
            this.pbxUnMal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxUnMal.Image = ((System.Drawing.Image)(resources.GetObject("pbxUnMal.Image")));
            this.pbxUnMal.Location = new System.Drawing.Point(49, 201);
            this.pbxUnMal.MaximumSize = new System.Drawing.Size(16, 16);
            this.pbxUnMal.Name = "pbxUnMal";
            this.pbxUnMal.Size = new System.Drawing.Size(16, 16);
            this.pbxUnMal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxUnMal.TabIndex = 1;
            this.pbxUnMal.TabStop = false;
            // 
            // pbxUnsupported
            // 
            this.pbxUnsupported.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxUnsupported.Image = ((System.Drawing.Image)(resources.GetObject("pbxUnsupported.Image")));
            this.pbxUnsupported.Location = new System.Drawing.Point(48, 25);
            this.pbxUnsupported.MaximumSize = new System.Drawing.Size(16, 16);
            this.pbxUnsupported.Name = "pbxUnsupported";
            this.pbxUnsupported.Size = new System.Drawing.Size(16, 16);
            this.pbxUnsupported.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxUnsupported.TabIndex = 1;
            this.pbxUnsupported.TabStop = false;
            // 
            // lblUnsupported
            // 
            this.lblUnsupported.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUnsupported.AutoSize = true;
            this.lblUnsupported.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.lblUnsupported.Location = new System.Drawing.Point(76, 25);
            this.lblUnsupported.Name = "lblUnsupported";
            this.lblUnsupported.Size = new System.Drawing.Size(74, 17);
            this.lblUnsupported.TabIndex = 1;
            this.lblUnsupported.Text = "Unsupported";
            this.lblUnsupported.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnsupportedContent
            // 
            this.lblUnsupportedContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUnsupportedContent.AutoSize = true;
            this.lblUnsupportedContent.Font = new System.Drawing.Font("Verdana", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnsupportedContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            this.lblUnsupportedContent.Location = new System.Drawing.Point(148, 25);
            this.lblUnsupportedContent.MaximumSize = new System.Drawing.Size(75, 0);
            this.lblUnsupportedContent.Name = "lblUnsupportedContent";
            this.lblUnsupportedContent.Size = new System.Drawing.Size(58, 17);
            this.lblUnsupportedContent.TabIndex = 3;
            this.lblUnsupportedContent.Text = "0";
            this.lblUnsupportedContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCompressed
            // 
            this.lblCompressed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCompressed.AutoSize = true;
            this.lblCompressed.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.lblCompressed.Location = new System.Drawing.Point(357, 25);
            this.lblCompressed.Name = "lblCompressed";
            this.lblCompressed.Size = new System.Drawing.Size(73, 17);
            this.lblCompressed.TabIndex = 1;
            this.lblCompressed.Text = "Compressed";
            this.lblCompressed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCompressedContent
            // 
            this.lblCompressedContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCompressedContent.AutoSize = true;
            this.lblCompressedContent.Font = new System.Drawing.Font("Verdana", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompressedContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            this.lblCompressedContent.Location = new System.Drawing.Point(435, 25);
            this.lblCompressedContent.MaximumSize = new System.Drawing.Size(55, 0);
            this.lblCompressedContent.Name = "lblCompressedContent";
            this.lblCompressedContent.Size = new System.Drawing.Size(35, 17);
            this.lblCompressedContent.TabIndex = 3;
            this.lblCompressedContent.Text = "0";
            this.lblCompressedContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCertificates
            // 
            this.lblCertificates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCertificates.AutoSize = true;
            this.lblCertificates.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular);
            this.lblCertificates.Location = new System.Drawing.Point(374, 45);
            this.lblCertificates.Name = "lblCertificates";
            this.lblCertificates.Size = new System.Drawing.Size(98, 17);
            this.lblCertificates.TabIndex = 1;
            this.lblCertificates.Text = "Certificate Valid";
            this.lblCertificates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCertificatesContent
            // 
            this.lblCertificatesContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCertificatesContent.AutoSize = true;
            this.lblCertificatesContent.Font = new System.Drawing.Font("Verdana", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCertificatesContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            this.lblCertificatesContent.Location = new System.Drawing.Point(472, 45);
            this.lblCertificatesContent.MaximumSize = new System.Drawing.Size(55, 0);
            this.lblCertificatesContent.Name = "lblCertificatesContent";
            this.lblCertificatesContent.Size = new System.Drawing.Size(35, 17);
            this.lblCertificatesContent.TabIndex = 3;
            this.lblCertificatesContent.Text = "0";
            this.lblCertificatesContent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxCompressed
            // 
            this.pbxCompressed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pbxCompressed.Image = ((System.Drawing.Image)(resources.GetObject("pbxCompressed.Image")));
            this.pbxCompressed.Location = new System.Drawing.Point(342, 25);
            this.pbxCompressed.MaximumSize = new System.Drawing.Size(16, 16);
            this.pbxCompressed.Name = "pbxCompressed";
            this.pbxCompressed.Size = new System.Drawing.Size(16, 16);
            this.pbxCompressed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxCompressed.TabIndex = 1;
            this.pbxCompressed.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pbxTotalMalware);
            this.panel1.Controls.Add(this.pbxMimic);
            this.panel1.Controls.Add(this.lblUnMalContent);
            this.panel1.Controls.Add(this.lblCleanCount);
            this.panel1.Controls.Add(this.lblCertificatesContent);
            this.panel1.Controls.Add(this.lblCertificates);
            this.panel1.Controls.Add(this.pbxCertificates);
            this.panel1.Controls.Add(this.pbxPUP);
            this.panel1.Controls.Add(this.lblCompressedContent);
            this.panel1.Controls.Add(this.pbxUnMal);
            this.panel1.Controls.Add(this.lblPUP);
            this.panel1.Controls.Add(this.lblMalContent);
            this.panel1.Controls.Add(this.pbxClean);
            this.panel1.Controls.Add(this.lblMimic);
            this.panel1.Controls.Add(this.lblCompressed);
            this.panel1.Controls.Add(this.lblTotalMalware);
            this.panel1.Controls.Add(this.lblUnMal);
            this.panel1.Controls.Add(this.pbxMalContent);
            this.panel1.Controls.Add(this.lblUnsupportedContent);
            this.panel1.Controls.Add(this.lblUnsupported);
            this.panel1.Controls.Add(this.pbxUnsupported);
            this.panel1.Controls.Add(this.pbxCompressed);
            this.panel1.Controls.Add(this.lblThanks);
            this.panel1.Controls.Add(this.pbxScanTime);
            this.panel1.Controls.Add(this.lblDetections);
            this.panel1.Controls.Add(this.lblScanTime);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(513, 355);
            this.panel1.TabIndex = 3;
            // 
            // pnlDetections
            // 
            this.pnlDetections.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetections.Location = new System.Drawing.Point(0, 71);
            this.pnlDetections.Name = "pnlDetections";
            this.pnlDetections.Size = new System.Drawing.Size(513, 215);
            this.pnlDetections.TabIndex = 3;
            // 
            // lblThanks
            // 
            this.lblThanks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblThanks.AutoSize = true;
            this.lblThanks.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThanks.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(85)))), ((int)(((byte)(89)))));
            this.lblThanks.Location = new System.Drawing.Point(311, 318);
            this.lblThanks.Name = "lblThanks";
            this.lblThanks.Size = new System.Drawing.Size(90, 27);
            this.lblThanks.TabIndex = 1;
            this.lblThanks.Text = "Powered by :";
            this.lblThanks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDetections
            // 
            this.lblDetections.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDetections.AutoSize = true;
            this.lblDetections.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lblDetections.ForeColor = System.Drawing.Color.Gray;
            this.lblDetections.Location = new System.Drawing.Point(3, 77);
            this.lblDetections.Name = "lblDetections";
            this.lblDetections.Size = new System.Drawing.Size(80, 17);
            this.lblDetections.TabIndex = 1;
            this.lblDetections.Text = "Detections :";
            this.lblDetections.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDetections.Visible = false;
            // 
            // btnQuarantined
            // 
            this.btnQuarantined.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuarantined.BackColor = System.Drawing.Color.Transparent;
            this.btnQuarantined.Image = ((System.Drawing.Image)(resources.GetObject("btnQuarantined.Image")));
            this.btnQuarantined.Location = new System.Drawing.Point(485, 107);
            this.btnQuarantined.Margin = new System.Windows.Forms.Padding(0);
            this.btnQuarantined.Name = "btnQuarantined";
            this.btnQuarantined.Size = new System.Drawing.Size(28, 70);
            this.btnQuarantined.TabIndex = 2;
            this.btnQuarantined.fg = false;
            this.btnQuarantined.Click += new System.EventHandler(this.btnQuarantined_Click);
            // 
            // ctlThemedScroll1
            // 
            this.ctlThemedScroll1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlThemedScroll1.AutoScroll = true;
            this.ctlThemedScroll1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            this.ctlThemedScroll1.BoundAreaCorrection = 0;
            this.ctlThemedScroll1.Location = new System.Drawing.Point(1, 1);
            this.ctlThemedScroll1.Name = "ctlThemedScroll1";
            this.ctlThemedScroll1.Orientation = ixraRa.ctlThemedScroll.LayoutOrientation.Vertical;
            this.ctlThemedScroll1.ScrollDownImage = ((System.Drawing.Image)(resources.GetObject("ctlThemedScroll1.ScrollDownImage")));
            this.ctlThemedScroll1.ScrollDownImageOver = ((System.Drawing.Image)(resources.GetObject("ctlThemedScroll1.ScrollDownImageOver")));
            this.ctlThemedScroll1.ScrollMultiplier = 10;
            this.ctlThemedScroll1.ScrollUpImage = ((System.Drawing.Image)(resources.GetObject("ctlThemedScroll1.ScrollUpImage")));
            this.ctlThemedScroll1.ScrollUpImageOver = ((System.Drawing.Image)(resources.GetObject("ctlThemedScroll1.ScrollUpImageOver")));
            this.ctlThemedScroll1.ScrollWheelUpOrDown = ixraRa.ctlThemedScroll.UpOrDown.Down;
            this.ctlThemedScroll1.Size = new System.Drawing.Size(9, 352);
            this.ctlThemedScroll1.TabIndex = 2;
            this.ctlThemedScroll1.Visible = false;
            // 
            // ttLargeScroll
            // 
            this.ttLargeScroll.AutoPopDelay = 5000;
            this.ttLargeScroll.InitialDelay = 0;
            this.ttLargeScroll.OwnerDraw = true;
            this.ttLargeScroll.ReshowDelay = 0;
            // 
            // Resizer
            // 
            this.Resizer.Controls.Add(this.BusyWheel);
            this.Resizer.Controls.Add(this.pnlProgressBar);
            this.Resizer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Resizer.Location = new System.Drawing.Point(0, 286);
            this.Resizer.Name = "Resizer";
            this.Resizer.Size = new System.Drawing.Size(513, 72);
            this.Resizer.TabIndex = 0;
            // 
            // BusyWheel
            // 
            this.BusyWheel.Image = ((System.Drawing.Image)(resources.GetObject("BusyWheel.Image")));
            this.BusyWheel.Location = new System.Drawing.Point(89, 48);
            this.BusyWheel.Name = "BusyWheel";
            this.BusyWheel.Size = new System.Drawing.Size(16, 16);
            this.BusyWheel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BusyWheel.TabIndex = 1;
            this.BusyWheel.TabStop = false;
            this.BusyWheel.Visible = false;
            // 
            // pnlProgressBar
            // 
            this.pnlProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProgressBar.Location = new System.Drawing.Point(3, 8);
            this.pnlProgressBar.Name = "pnlProgressBar";
            this.pnlProgressBar.Size = new System.Drawing.Size(507, 36);
            this.pnlProgressBar.TabIndex = 1;
            this.pnlProgressBar.BackColor =  System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(95)))), ((int)(((byte)(98)))));
            // 
            // lblItemCount
            // 
            this.lblItemCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblItemCount.AutoEllipsis = true;
            this.lblItemCount.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblItemCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(95)))), ((int)(((byte)(98)))));
            this.lblItemCount.Location = new System.Drawing.Point(3, 295);
            this.lblItemCount.Name = "lblItemCount";
            this.lblItemCount.Size = new System.Drawing.Size(224, 12);
            this.lblItemCount.TabIndex = 5;
            this.lblItemCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblItemCount.Visible = false;
            this.lblItemCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            // 
            // lblScanPath
            // 
            this.lblScanPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScanPath.AutoEllipsis = true;
            this.lblScanPath.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScanPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(95)))), ((int)(((byte)(98)))));
            this.lblScanPath.Location = new System.Drawing.Point(229, 295);
            this.lblScanPath.Name = "lblScanPath";
            this.lblScanPath.Size = new System.Drawing.Size(284, 12);
            this.lblScanPath.TabIndex = 4;
            this.lblScanPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblScanPath.Visible = false;
            this.lblScanPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            // 
            // pbModule
            // 
            this.pbModule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbModule.Image = global::ixraRa.Properties.Resources.webCanary_notify2;
            this.pbModule.Location = new System.Drawing.Point(3, 75);
            this.pbModule.MaximumSize = new System.Drawing.Size(64, 64);
            this.pbModule.Name = "pbModule";
            this.pbModule.Size = new System.Drawing.Size(64, 64);
            this.pbModule.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbModule.TabIndex = 7;
            this.pbModule.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(150, 75);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(298, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.fg = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblStats
            // 
            this.lblStats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStats.AutoSize = true;
            this.lblStats.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lblStats.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(95)))), ((int)(((byte)(98)))));
            this.lblStats.Location = new System.Drawing.Point(-2, 35);
            this.lblStats.Name = "lblStats";
            this.lblStats.Size = new System.Drawing.Size(123, 27);
            this.lblStats.TabIndex = 70;
            this.lblStats.Text = "Threat Activity";
            this.lblStats.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblThreatActivity
            // 
            this.lblThreatActivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblThreatActivity.AutoEllipsis = true;
            this.lblThreatActivity.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblThreatActivity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(95)))), ((int)(((byte)(98)))));
            this.lblThreatActivity.Location = new System.Drawing.Point(121, 41);
            this.lblThreatActivity.Name = "lblThreatActivity";
            this.lblThreatActivity.Size = new System.Drawing.Size(389, 18);
            this.lblThreatActivity.TabIndex = 71;
            this.lblThreatActivity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblThreatActivity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(239)))));
            // 
            // pnlStats
            // 
            this.pnlStats.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlStats.AutoScroll = true;
            this.pnlStats.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(95)))), ((int)(((byte)(98)))));
            this.pnlStats.Location = new System.Drawing.Point(4, 109);
            this.pnlStats.Name = "pnlStats";
            this.pnlStats.Size = new System.Drawing.Size(496, 247);
            this.pnlStats.TabIndex = 72;
            // 
            // ctlScanResults
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStats);
            this.Controls.Add(this.lblThreatActivity);
            this.Controls.Add(this.lblStats);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pbModule);
            this.Controls.Add(this.lblScanPath);
            this.Controls.Add(this.lblItemCount);
            this.Controls.Add(this.pbxFooter);
            this.Controls.Add(this.Resizer);
            this.Controls.Add(this.ctlThemedScroll1);
            this.Controls.Add(this.btnQuarantined);
            this.Controls.Add(this.panel1);
            this.Name = "ctlScanResults";
            this.Size = new System.Drawing.Size(513, 358);
            this.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flpBottom.ResumeLayout(false);
            this.flpBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxXButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxScanTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTotalMalware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPUP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMalContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMimic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCertificates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxUnMal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxUnsupported)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCompressed)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.Resizer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BusyWheel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbModule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel lnkDetails;
        private System.Windows.Forms.FlowLayoutPanel flpBottom;
        private System.Windows.Forms.Label lblBottomLine;
        private System.Windows.Forms.PictureBox pbxXButton;
        private System.Windows.Forms.Label lblGoHerdFree;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblClean;
        private System.Windows.Forms.Label lblMalContent;
        private System.Windows.Forms.PictureBox pbxScanTime;
        private System.Windows.Forms.PictureBox pbxTotalMalware;
        private System.Windows.Forms.PictureBox pbxClean;
        private System.Windows.Forms.Label lblTotalMalware;
        private System.Windows.Forms.Label lblCleanCount;
        private System.Windows.Forms.Label lblTotalCount;
        private System.Windows.Forms.Label lblScanTime;
        private System.Windows.Forms.Label lblPUPContent;
        private System.Windows.Forms.Label lblPUP;
        private System.Windows.Forms.PictureBox pbxFooter;
        private System.Windows.Forms.PictureBox pbxPUP;
        private System.Windows.Forms.PictureBox pbxMalContent;
        private System.Windows.Forms.Label lblMimic;
        private System.Windows.Forms.PictureBox pbxMimic;
        private System.Windows.Forms.PictureBox pbxCertificates;
        private System.Windows.Forms.Label lblUnMal;
        private System.Windows.Forms.Label lblUnMalContent;
        private System.Windows.Forms.PictureBox pbxUnMal;
        private System.Windows.Forms.PictureBox pbxUnsupported;
        private System.Windows.Forms.Label lblUnsupported;
        private System.Windows.Forms.Label lblUnsupportedContent;
        private System.Windows.Forms.Label lblCompressed;
        private System.Windows.Forms.Label lblCompressedContent;
        private System.Windows.Forms.Label lblCertificates;
        private System.Windows.Forms.Label lblCertificatesContent;
        private System.Windows.Forms.PictureBox pbxCompressed;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlDetections;
        private System.Windows.Forms.Label lblDetections;
        private ctlButton btnQuarantined;
        private ctlThemedScroll ctlThemedScroll1;
        private System.Windows.Forms.ToolTip ttLargeScroll;
        private System.Windows.Forms.Label lblThanks;
        private System.Windows.Forms.Panel Resizer;
        private System.Windows.Forms.PictureBox BusyWheel;
        private System.Windows.Forms.Panel pnlProgressBar;
        private System.Windows.Forms.Label lblItemCount;
        private System.Windows.Forms.Label lblScanPath;
        private System.Windows.Forms.PictureBox pbModule;
        private ctlButton btnCancel;
        private System.Windows.Forms.Label lblStats;
        private System.Windows.Forms.Label lblThreatActivity;
        private System.Windows.Forms.Panel pnlStats;
    }
}
