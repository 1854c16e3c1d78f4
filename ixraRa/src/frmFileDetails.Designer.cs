namespace ixraRa
{
    partial class frmFileDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ctlDblBufferPanel panelDetailsOuter;
        private System.Windows.Forms.Panel panelLoading;
        private System.Windows.Forms.Panel panelLoadingInner;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblLoadingHeader;
        private System.Windows.Forms.Label lblLoadingSubHeader;
        private System.Windows.Forms.WebBrowser webBrowser1;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileDetails));
            this.panelDetailsOuter = new ixraRa.ctlDblBufferPanel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelLoading = new System.Windows.Forms.Panel();
            this.panelLoadingInner = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblLoadingHeader = new System.Windows.Forms.Label();
            this.lblLoadingSubHeader = new System.Windows.Forms.Label();
            this.panelDetailsOuter.SuspendLayout();
            this.panelLoading.SuspendLayout();
            this.panelLoadingInner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDetailsOuter
            // 
            this.panelDetailsOuter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDetailsOuter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.panelDetailsOuter.Controls.Add(this.webBrowser1);
            this.panelDetailsOuter.Location = new System.Drawing.Point(14, 33);
            this.panelDetailsOuter.Name = "panelDetailsOuter";
            this.panelDetailsOuter.Padding = new System.Windows.Forms.Padding(1);
            this.panelDetailsOuter.Size = new System.Drawing.Size(572, 412);
            this.panelDetailsOuter.TabIndex = 11;
            this.panelDetailsOuter.Visible = false;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(1, 1);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(570, 410);
            this.webBrowser1.TabIndex = 116;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // panelLoading
            // 
            this.panelLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelLoading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.panelLoading.Controls.Add(this.panelLoadingInner);
            this.panelLoading.Location = new System.Drawing.Point(92, 166);
            this.panelLoading.Name = "panelLoading";
            this.panelLoading.Padding = new System.Windows.Forms.Padding(1);
            this.panelLoading.Size = new System.Drawing.Size(416, 129);
            this.panelLoading.TabIndex = 20;
            // 
            // panelLoadingInner
            // 
            this.panelLoadingInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(220)))), ((int)(((byte)(220)))));
            this.panelLoadingInner.Controls.Add(this.pictureBox1);
            this.panelLoadingInner.Controls.Add(this.lblLoadingHeader);
            this.panelLoadingInner.Controls.Add(this.lblLoadingSubHeader);
            this.panelLoadingInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLoadingInner.Location = new System.Drawing.Point(1, 1);
            this.panelLoadingInner.Name = "panelLoadingInner";
            this.panelLoadingInner.Size = new System.Drawing.Size(414, 127);
            this.panelLoadingInner.TabIndex = 11;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(97, 81);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(220, 20);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // lblLoadingHeader
            // 
            this.lblLoadingHeader.AutoSize = true;
            this.lblLoadingHeader.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadingHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLoadingHeader.Location = new System.Drawing.Point(14, 22);
            this.lblLoadingHeader.Name = "lblLoadingHeader";
            this.lblLoadingHeader.Size = new System.Drawing.Size(386, 24);
            this.lblLoadingHeader.TabIndex = 6;
            this.lblLoadingHeader.Text = "Retrieving file submission information...";
            this.lblLoadingHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblLoadingSubHeader
            // 
            this.lblLoadingSubHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoadingSubHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.lblLoadingSubHeader.Location = new System.Drawing.Point(37, 46);
            this.lblLoadingSubHeader.Name = "lblLoadingSubHeader";
            this.lblLoadingSubHeader.Size = new System.Drawing.Size(340, 25);
            this.lblLoadingSubHeader.TabIndex = 10;
            this.lblLoadingSubHeader.Text = "Please Wait";
            this.lblLoadingSubHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmFileDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 460);
            this.Controls.Add(this.panelLoading);
            this.Controls.Add(this.panelDetailsOuter);
            this.FormAllowDragging = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "frmFileDetails";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Details";
            this.Controls.SetChildIndex(this.panelDetailsOuter, 0);
            this.Controls.SetChildIndex(this.panelLoading, 0);
            this.panelDetailsOuter.ResumeLayout(false);
            this.panelLoading.ResumeLayout(false);
            this.panelLoadingInner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
