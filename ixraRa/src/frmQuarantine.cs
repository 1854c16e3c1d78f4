/*
 * Shows a dialog listing the quarantined items that the engine's quarantine store reports. The
 * constructor builds the controls and then fills the list once. Each row shows the file name and
 * the quarantine date, shows the display name as a tooltip, and keeps its quarantine ID in Tag.
 * The heading and footer labels are switched to singular or plural texts by the entry count. Load
 * failures are caught and logged, not shown to the user.
 */
using ixraRa.Utilities;
using Reason;
using mpEngine = Reason.mpEngine;
using System;
using System.Windows.Forms;

namespace ixraRa
{
    class frmQuarantine : frmBase
    {
        #region "Form Controls"

        private System.ComponentModel.IContainer components = null;
        private ctlDblBufferPanel panelDetectionsOuter;
        private System.Windows.Forms.Label lblDetails;
        private System.Windows.Forms.Label lblDetails2;
        private ctlDblBufferListView listViewQurantined;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        #endregion

        internal frmQuarantine()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes to the labels and list view
            // that are created there.
            PopulateList();
        }

        #region "Intialiaze Control Methods"

        /// <summary>
        /// The list view docks to fill the panel, and the panel's 1-pixel padding lets its grey
        /// background show as a border. The label texts set here are replaced by PopulateList once
        /// the ID list loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelDetectionsOuter = new ctlDblBufferPanel();
            this.listViewQurantined = new ctlDblBufferListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lblDetails = new System.Windows.Forms.Label();
            this.lblDetails2 = new System.Windows.Forms.Label();
            this.panelDetectionsOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDetectionsOuter
            // 
            this.panelDetectionsOuter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelDetectionsOuter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(218)))));
            this.panelDetectionsOuter.Controls.Add(this.listViewQurantined);
            this.panelDetectionsOuter.Location = new System.Drawing.Point(14, 71);
            this.panelDetectionsOuter.Name = "panelDetectionsOuter";
            this.panelDetectionsOuter.Padding = new System.Windows.Forms.Padding(1);
            this.panelDetectionsOuter.Size = new System.Drawing.Size(572, 337);
            this.panelDetectionsOuter.TabIndex = 11;
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblDetails.Location = new System.Drawing.Point(15, 29);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(283, 13);
            this.lblDetails.TabIndex = 12;
            this.lblDetails.Text = "The below items have been quarantined on this PC";
            // 
            // lblDetails2
            // 
            this.lblDetails2.AutoSize = true;
            this.lblDetails2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.lblDetails2.Location = new System.Drawing.Point(15, 44);
            this.lblDetails2.Name = "lblDetails2";
            this.lblDetails2.Size = new System.Drawing.Size(346, 13);
            this.lblDetails2.TabIndex = 13;
            this.lblDetails2.Text = "Do not click the files during the quarantine process as it may result in unstable" +
    " behavior.";
            // 
            // listViewQurantined
            // 
            this.listViewQurantined.BackColor = System.Drawing.Color.White;
            this.listViewQurantined.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewQurantined.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewQurantined.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewQurantined.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.listViewQurantined.FullRowSelect = true;
            this.listViewQurantined.GridLines = true;
            this.listViewQurantined.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewQurantined.Location = new System.Drawing.Point(1, 1);
            this.listViewQurantined.MultiSelect = false;
            this.listViewQurantined.Name = "listViewQurantined";
            this.listViewQurantined.ShowItemToolTips = true;
            this.listViewQurantined.Size = new System.Drawing.Size(570, 335);
            this.listViewQurantined.TabIndex = 0;
            this.listViewQurantined.UseCompatibleStateImageBehavior = false;
            this.listViewQurantined.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "File Name";
            this.columnHeader1.Width = 448;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Date";
            this.columnHeader2.Width = 100;
            // 
            // frmQuarantine
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 424);
            this.Controls.Add(this.lblDetails2);
            this.Controls.Add(this.panelDetectionsOuter);
            this.Controls.Add(this.lblDetails);
            this.MaximizeBox = false;
            this.Name = "frmQuarantine";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quarantine";
            this.Controls.SetChildIndex(this.lblDetails, 0);
            this.Controls.SetChildIndex(this.panelDetectionsOuter, 0);
            this.Controls.SetChildIndex(this.lblDetails2, 0);
            this.panelDetectionsOuter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region "Disposal Methods"

        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form is disposed whether or not components exists.
            base.Dispose(disposing);
        }

        #endregion
        #region "General Methods"

        //Populate Listview with quarantined Threats and Information
        private void PopulateList()
        {
            ListViewItem lvi;
            DateTime date;

            // A failure fetching the ID list is logged and leaves the list empty with the designer
            // heading text.
            try
            {
                //This populates the listview
                System.Collections.Generic.List<String> lQuarIDs = mpEngine.Quarantine.getQuarantinedGUIDs();

                // Exactly one entry picks the singular heading and footer; zero or several pick
                // the plural texts.
                lblDetails.Text = (lQuarIDs.Count == 1 ? Strings.QUARANT_DETAILS_H : Strings.QUARANT_DETAILS_H_S);
                lblDetails2.Text = (lQuarIDs.Count == 1 ? Strings.QUARANT_DETAILS_F : Strings.QUARANT_DETAILS_F_S);

                foreach (String strQuarID in lQuarIDs)
                {
                    // Each entry is loaded on its own, so one that fails to load is logged and
                    // left out while the rest still show.
                    try
                    {
                        mpEngine.ASEPObject currThreat = mpEngine.Quarantine.getQuarantineASEPObject(strQuarID);

                        lvi = new ListViewItem();
                        // The row keeps its quarantine ID so the selection can be traced back to
                        // its entry.
                        lvi.Tag = strQuarID;
                        // Only the file-name part of the stored path is shown, and the full path
                        // is dropped.
                        lvi.Text = Common.GetFileName(currThreat.FilePath); //Get Quarantined Threat Name
                        // An unparsable or missing quarantine date falls back to today's date, so
                        // the row still appears instead of being dropped.
                        if (!DateTime.TryParse(currThreat.QuarantineDate, out date))
                            date = DateTime.Now;
                        // Shown in the current culture's short date format, under the Date column.
                        lvi.SubItems.Add(date.ToShortDateString()); //Quarantine Date:
                        // Shown on hover because the list view has ShowItemToolTips enabled.
                        lvi.ToolTipText = currThreat.DisplayName;
                        listViewQurantined.Items.Add(lvi);
                    }
                    catch (Exception e)
                    {
                        mpEngine.LogManager.logError("PopulateList", "frmQuarantine", "There was a problem populating signature", "Log", e);
                    }
                }
            }
            catch (Exception e)
            {
                mpEngine.LogManager.logError("PopulateList", "frmQuarantine", "Major problem attemping to populate", "Log", e);
            }
        }

        #endregion
    }
}
