/*
 * Creates and lays out the process list, buttons and dialog settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ixraRa.Utilities;

namespace ixraRa
{
    partial class frmProcessSelectDialog
    {
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvProcesses = new ctlDblBufferListView();
            this.columnPID = new System.Windows.Forms.ColumnHeader();
            this.imageList16 = new System.Windows.Forms.ImageList(this.components);
            this.columnDetails = new System.Windows.Forms.ColumnHeader();
            this.cmdOK = new ctlButton();
            this.cmdCancel = new ctlButton();
            this.panelOuter = new ctlDblBufferPanel();
            this.panelOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.Color.White;
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdOK.Location = new System.Drawing.Point(270, 388);
            this.cmdOK.Name = "cmdOK";
            this.AcceptButton = this.cmdOK;
            this.cmdOK.Size = new System.Drawing.Size(100, 30);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.Color.White;
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdCancel.Location = new System.Drawing.Point(377, 388);
            this.cmdCancel.Name = "cmdCancel";
            this.CancelButton = this.cmdCancel;
            this.cmdCancel.Size = new System.Drawing.Size(100, 30);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // lvProcesses
            // 
            this.lvProcesses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvProcesses.Columns.AddRange(new ColumnHeader[] { columnPID, columnDetails });
            this.lvProcesses.Name = "lvProcesses";
            this.lvProcesses.FullRowSelect = true;
            this.lvProcesses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this.lvProcesses.LockColumnSize = false;
            this.lvProcesses.ShowCustomTooltips = false;
            this.lvProcesses.ShowCustomTooltipsXOffset = 0;
            this.lvProcesses.SmallImageList = this.imageList16;
            this.lvProcesses.UseCompatibleStateImageBehavior = false;
            this.lvProcesses.View = System.Windows.Forms.View.Details;
            this.lvProcesses.Location = new Point(1, 1);
            this.lvProcesses.Size = new System.Drawing.Size(460, 342);
            this.lvProcesses.TabIndex = 1;
            this.lvProcesses.Dock = DockStyle.Fill;
            // 
            // columnPID
            //
            this.columnPID.Text = Strings.optPIDListview;
            this.columnPID.Width = 80;
            // 
            // columnDetails
            // 
            this.columnDetails.Text = Strings.optDetailsListview;
            this.columnDetails.Width = 220;
            // 
            // imageList16
            // 
            this.imageList16.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList16.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList16.TransparentColor = Color.Transparent;
            // 
            // panelOuter
            //
            this.panelOuter.BackColor = Color.FromArgb(220, 220, 220);
            this.panelOuter.Padding = new System.Windows.Forms.Padding(1);
            this.panelOuter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelOuter.Controls.Add(lvProcesses);
            this.panelOuter.Location = new System.Drawing.Point(13, 32);
            this.panelOuter.Name = "panelOuter";
            this.panelOuter.Size = new System.Drawing.Size(462, 344);
            this.panelOuter.TabIndex = 3;

            // 
            // frmProcessSelectDialog
            //
            this.StartPosition = FormStartPosition.CenterParent;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Name = "frmProcessSelectDialog";
            this.ShowIcon = false;
            this.Text = Strings.SelectRunningProcess;
            this.Load += new EventHandler(this.frmProcessSelectDialog_Load);
            this.Resize += new EventHandler(this.frmProcessSelectDialog_Resize);
            // Controls
            this.Controls.Add(this.panelOuter);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.SetChildIndex(this.cmdCancel, 0);
            this.Controls.SetChildIndex(this.cmdOK, 0);
            this.Controls.SetChildIndex(this.panelOuter, 0);
            //
            this.ClientSize = new System.Drawing.Size(488, 430);
            //
            this.panelOuter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
