using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ixraRa.Properties;

namespace ixraRa
{
	public partial class ctlProtectionAlert : UserControl
	{
		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ctlToolTip1 = new ctlToolTip();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblFilePath = new System.Windows.Forms.Label();
			this.lblFileDetails = new System.Windows.Forms.Label();
			this.lblDetectedByEngine2 = new System.Windows.Forms.Label();
			this.lblDetectedByEngine1 = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.lblRemovingProgressSubHeader = new System.Windows.Forms.Label();
			this.lblRemovingProgressHeader = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblRecommendation = new System.Windows.Forms.Label();
			this.lblDetectedByEngineMore = new System.Windows.Forms.Label();
			this.lblDetails = new System.Windows.Forms.Label();
			this.panelHeaderSeparator = new System.Windows.Forms.Panel();
			this.panelRemovingProgress = new System.Windows.Forms.Panel();
			this.panelRemovingProgressInner = new System.Windows.Forms.Panel();
			this.pictDetectedByEngine1 = new System.Windows.Forms.PictureBox();
			this.pictDetectedByEngine2 = new System.Windows.Forms.PictureBox();
			this.menuActions = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.ignoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemIgnoreOnce = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemIgnoreOnceScan = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemIgnoreAlways = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemViewDetails = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemViewDetailsWeb = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemFalsePostive = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.panelRemovingProgress.SuspendLayout();
			this.panelRemovingProgressInner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictDetectedByEngine1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictDetectedByEngine2)).BeginInit();
			this.menuActions.SuspendLayout();
			this.SuspendLayout();

			//ctlToolTip1
			this.ctlToolTip1.AutoPopDelay = 15000;
			this.ctlToolTip1.BackColor = System.Drawing.Color.White;
			this.ctlToolTip1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.ctlToolTip1.InitialDelay = 500;
			this.ctlToolTip1.OwnerDraw = true;
			this.ctlToolTip1.ReshowDelay = 100;
			//panel1
			this.panel1.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Controls.Add(this.lblHeader);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Size = new System.Drawing.Size(500, 36);
			this.panel1.TabIndex = 4;
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//pictureBox1
			this.pictureBox1.Image = Resources.DefendersWhite;
			this.pictureBox1.Location = new System.Drawing.Point(13, 11);
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblFilePath
			this.lblFilePath.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblFilePath.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblFilePath.Location = new System.Drawing.Point(52, 95);
			this.lblFilePath.Size = new System.Drawing.Size(436, 15);
			this.lblFilePath.TabIndex = 8;
			this.lblFilePath.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblFileDetails
			this.lblFileDetails.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblFileDetails.ForeColor = System.Drawing.Color.White;
			this.lblFileDetails.Location = new System.Drawing.Point(52, 78);
			this.lblFileDetails.Size = new System.Drawing.Size(436, 15);
			this.lblFileDetails.TabIndex = 7;
			this.lblFileDetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblDetectedByEngine2
			this.lblDetectedByEngine2.AutoSize = true;
			this.lblDetectedByEngine2.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblDetectedByEngine2.Font = new System.Drawing.Font("Open Sans", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.lblDetectedByEngine2.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblDetectedByEngine2.Location = new System.Drawing.Point(44, 145);
			this.lblDetectedByEngine2.Size = new System.Drawing.Size(122, 15);
			this.lblDetectedByEngine2.TabIndex = 11;
			this.lblDetectedByEngine2.Visible = false;
			this.lblDetectedByEngine2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblDetectedByEngine1
			this.lblDetectedByEngine1.AutoSize = true;
			this.lblDetectedByEngine1.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblDetectedByEngine1.Font = new System.Drawing.Font("Open Sans", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.lblDetectedByEngine1.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblDetectedByEngine1.Location = new System.Drawing.Point(44, 126);
			this.lblDetectedByEngine1.Size = new System.Drawing.Size(122, 15);
			this.lblDetectedByEngine1.TabIndex = 10;
			this.lblDetectedByEngine1.Visible = false;
			this.lblDetectedByEngine1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblHeader
			this.lblHeader.AutoEllipsis = true;
			this.lblHeader.Font = new System.Drawing.Font("Open Sans", 12.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.lblHeader.ForeColor = System.Drawing.Color.White;
			this.lblHeader.Location = new System.Drawing.Point(29, 6);
			this.lblHeader.Size = new System.Drawing.Size(453, 25);
			this.lblHeader.TabIndex = 1;
			this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblRemovingProgressSubHeader
			this.lblRemovingProgressSubHeader.AutoEllipsis = true;
			this.lblRemovingProgressSubHeader.ForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
			this.lblRemovingProgressSubHeader.Location = new System.Drawing.Point(13, 37);
			this.lblRemovingProgressSubHeader.Size = new System.Drawing.Size(365, 22);
			this.lblRemovingProgressSubHeader.TabIndex = 2;
			this.lblRemovingProgressSubHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblRemovingProgressSubHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblRemovingProgressHeader
			this.lblRemovingProgressHeader.AutoEllipsis = true;
			this.lblRemovingProgressHeader.Font = new System.Drawing.Font("Open Sans", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.lblRemovingProgressHeader.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblRemovingProgressHeader.Location = new System.Drawing.Point(11, 12);
			this.lblRemovingProgressHeader.Size = new System.Drawing.Size(369, 25);
			this.lblRemovingProgressHeader.TabIndex = 1;
			this.lblRemovingProgressHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblRemovingProgressHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//pictureBox2
			this.pictureBox2.Image = Resources.protectionStatus;
			this.pictureBox2.Location = new System.Drawing.Point(85, 68);
			this.pictureBox2.Size = new System.Drawing.Size(220, 20);
			this.pictureBox2.TabIndex = 0;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblRecommendation
			this.lblRecommendation.AutoSize = true;
			this.lblRecommendation.ForeColor = System.Drawing.Color.White;
			this.lblRecommendation.Location = new System.Drawing.Point(11, 211);
			this.lblRecommendation.Size = new System.Drawing.Size(164, 13);
			this.lblRecommendation.TabIndex = 6;
			this.lblRecommendation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblDetectedByEngineMore
			this.lblDetectedByEngineMore.AutoSize = true;
			this.lblDetectedByEngineMore.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.lblDetectedByEngineMore.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblDetectedByEngineMore.Font = new System.Drawing.Font("Open Sans", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.lblDetectedByEngineMore.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblDetectedByEngineMore.Location = new System.Drawing.Point(26, 163);
			this.lblDetectedByEngineMore.Size = new System.Drawing.Size(258, 15);
			this.lblDetectedByEngineMore.TabIndex = 12;
			this.lblDetectedByEngineMore.Visible = false;
			this.lblDetectedByEngineMore.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//lblDetails
			this.lblDetails.Font = new System.Drawing.Font("Open Sans", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.lblDetails.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
			this.lblDetails.Location = new System.Drawing.Point(11, 31);
			this.lblDetails.Size = new System.Drawing.Size(475, 18);
			this.lblDetails.TabIndex = 3;
			this.lblDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//panelHeaderSeparator
			this.panelHeaderSeparator.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
			this.panelHeaderSeparator.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelHeaderSeparator.Location = new System.Drawing.Point(0, 249);
			this.panelHeaderSeparator.Size = new System.Drawing.Size(500, 1);
			this.panelHeaderSeparator.TabIndex = 6;
			this.panelHeaderSeparator.Visible = false;
			//panelRemovingProgress
			this.panelRemovingProgress.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelRemovingProgress.Controls.Add(this.panelRemovingProgressInner);
			this.panelRemovingProgress.Location = new System.Drawing.Point(54, 70);
			this.panelRemovingProgress.Padding = new System.Windows.Forms.Padding(1);
			this.panelRemovingProgress.Size = new System.Drawing.Size(392, 110);
			this.panelRemovingProgress.TabIndex = 15;
			this.panelRemovingProgress.Visible = false;
			//panelRemovingProgressInner
			this.panelRemovingProgressInner.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelRemovingProgressInner.Controls.Add(this.lblRemovingProgressSubHeader);
			this.panelRemovingProgressInner.Controls.Add(this.lblRemovingProgressHeader);
			this.panelRemovingProgressInner.Controls.Add(this.pictureBox2);
			this.panelRemovingProgressInner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRemovingProgressInner.Location = new System.Drawing.Point(1, 1);
			this.panelRemovingProgressInner.Size = new System.Drawing.Size(390, 108);
			this.panelRemovingProgressInner.TabIndex = 0;
			this.panelRemovingProgressInner.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			//pictDetectedByEngine1
			this.pictDetectedByEngine1.Location = new System.Drawing.Point(26, 126);
			this.pictDetectedByEngine1.Size = new System.Drawing.Size(16, 16);
			this.pictDetectedByEngine1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictDetectedByEngine1.TabIndex = 13;
			this.pictDetectedByEngine1.TabStop = false;
			this.pictDetectedByEngine1.Visible = false;
			//pictDetectedByEngine2
			this.pictDetectedByEngine2.Location = new System.Drawing.Point(26, 145);
			this.pictDetectedByEngine2.Size = new System.Drawing.Size(16, 16);
			this.pictDetectedByEngine2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictDetectedByEngine2.TabIndex = 14;
			this.pictDetectedByEngine2.TabStop = false;
			this.pictDetectedByEngine2.Visible = false;
			//menuActions
			this.menuActions.BackColor = System.Drawing.Color.White;
			this.menuActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemRemove, this.ignoreToolStripMenuItem, this.toolStripMenuItem1, this.menuItemViewDetails, this.menuItemViewDetailsWeb, this.menuItemView, this.menuItemFalsePostive });
			this.menuActions.ShowImageMargin = false;
			this.menuActions.Size = new System.Drawing.Size(173, 142);
			this.menuActions.Opening += new System.ComponentModel.CancelEventHandler(this.menuActions_Opening);
			//menuItemRemove
			this.menuItemRemove.Font = new System.Drawing.Font("Open Sans", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.menuItemRemove.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.menuItemRemove.Size = new System.Drawing.Size(172, 22);
			this.menuItemRemove.Text = "&Remove";
			this.menuItemRemove.Click += new System.EventHandler(this.menuItemRemove_Click);
			this.menuItemRemove.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.menuItemRemove.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//ignoreToolStripMenuItem
			this.ignoreToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ignoreToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.menuItemIgnoreOnce, this.menuItemIgnoreOnceScan, this.menuItemIgnoreAlways });
			this.ignoreToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.ignoreToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
			this.ignoreToolStripMenuItem.Text = "&Ignore";
			this.ignoreToolStripMenuItem.DropDownClosed += new System.EventHandler(this.ignoreToolStripMenuItem_DropDownClosed);
			this.ignoreToolStripMenuItem.DropDownOpened += new System.EventHandler(this.ignoreToolStripMenuItem_DropDownOpened);
			this.ignoreToolStripMenuItem.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.ignoreToolStripMenuItem.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//menuItemIgnoreOnce
			this.menuItemIgnoreOnce.BackColor = System.Drawing.Color.White;
			this.menuItemIgnoreOnce.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuItemIgnoreOnce.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.menuItemIgnoreOnce.Size = new System.Drawing.Size(251, 22);
			this.menuItemIgnoreOnce.Text = "Ignore to &Monitor";
			this.menuItemIgnoreOnce.Click += new System.EventHandler(this.menuItemIgnoreOnce_Click);
			this.menuItemIgnoreOnce.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.menuItemIgnoreOnce.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//menuItemIgnoreOnceScan
			this.menuItemIgnoreOnceScan.BackColor = System.Drawing.Color.White;
			this.menuItemIgnoreOnceScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuItemIgnoreOnceScan.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.menuItemIgnoreOnceScan.Size = new System.Drawing.Size(251, 22);
			this.menuItemIgnoreOnceScan.Text = "Ignore to &Scan";
			this.menuItemIgnoreOnceScan.Click += new System.EventHandler(this.menuItemIgnoreOnceScan_Click);
			this.menuItemIgnoreOnceScan.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.menuItemIgnoreOnceScan.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//menuItemIgnoreAlways
			this.menuItemIgnoreAlways.BackColor = System.Drawing.Color.White;
			this.menuItemIgnoreAlways.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.menuItemIgnoreAlways.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.menuItemIgnoreAlways.Size = new System.Drawing.Size(251, 22);
			this.menuItemIgnoreAlways.Text = "Always Ignore And Allow";
			this.menuItemIgnoreAlways.Click += new System.EventHandler(this.menuItemIgnoreAlways_Click);
			this.menuItemIgnoreAlways.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.menuItemIgnoreAlways.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//toolStripMenuItem1
			this.toolStripMenuItem1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.toolStripMenuItem1.Size = new System.Drawing.Size(169, 6);
			this.toolStripMenuItem1.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.toolStripMenuItem1.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//menuItemViewDetails
			this.menuItemViewDetails.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.menuItemViewDetails.Size = new System.Drawing.Size(172, 22);
			this.menuItemViewDetails.Text = "&View Details";
			this.menuItemViewDetails.Click += new System.EventHandler(this.menuItemViewDetails_Click);
			this.menuItemViewDetails.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.menuItemViewDetails.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//menuItemViewDetailsWeb
			this.menuItemViewDetailsWeb.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.menuItemViewDetailsWeb.Size = new System.Drawing.Size(172, 22);
			this.menuItemViewDetailsWeb.Text = "View Web Details";
			this.menuItemViewDetailsWeb.Click += new System.EventHandler(this.menuItemViewDetailsWeb_Click);
			this.menuItemViewDetailsWeb.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.menuItemViewDetailsWeb.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//menuItemView
			this.menuItemView.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.menuItemView.Size = new System.Drawing.Size(172, 22);
			this.menuItemView.Text = "View File";
			this.menuItemView.Click += new System.EventHandler(this.menuItemView_Click);
			this.menuItemView.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.menuItemView.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//menuItemFalsePostive
			this.menuItemFalsePostive.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.menuItemFalsePostive.Size = new System.Drawing.Size(172, 22);
			this.menuItemFalsePostive.Text = "False Positive";
			this.menuItemFalsePostive.Click += new System.EventHandler(this.menuItemFalsePostive_Click);
			this.menuItemFalsePostive.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
			this.menuItemFalsePostive.MouseLeave += new System.EventHandler(this.menuItem_MouseLeave);
			//ctlProtectionAlert
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.Controls.Add(this.lblDetails);
			this.Controls.Add(this.panelHeaderSeparator);
			this.Controls.Add(this.panelRemovingProgress);
			this.Controls.Add(this.pictDetectedByEngine2);
			this.Controls.Add(this.pictDetectedByEngine1);
			this.Controls.Add(this.lblDetectedByEngineMore);
			this.Controls.Add(this.lblDetectedByEngine2);
			this.Controls.Add(this.lblDetectedByEngine1);
			this.Controls.Add(this.lblFilePath);
			this.Controls.Add(this.lblFileDetails);
			this.Controls.Add(this.lblRecommendation);
			this.Controls.Add(this.panel1);
			this.Size = new System.Drawing.Size(500, 250);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctlProtectionAlert_MouseDown);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.panelRemovingProgress.ResumeLayout(false);
			this.panelRemovingProgressInner.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictDetectedByEngine1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictDetectedByEngine2)).EndInit();
			this.menuActions.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion
	}
}
