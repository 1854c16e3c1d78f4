/*
 * Builds the header bar for one group of scan results. The constructor takes a determination and
 * an item count, picks a localized title and description, shows the count in parentheses when it
 * is positive, and puts the description in a tooltip. In multi-item quarantine mode it also adds a
 * select-all checkbox for groups whose determination value is above zero. Toggling that checkbox
 * passes its state and the group's determination to the main form's scan results control, gated by
 * the didLoad flag. Dispose detaches and releases the tooltip and checkbox before base cleanup,
 * and exceptions in every step are logged instead of thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
    /// <summary>
    /// Header row for a single determination group; it keeps no item list itself and only relays
    /// selection changes upward.
    /// </summary>
    class ctlScanResults_ItemsHeader : UserControl
    {
        #region Designer
        private IContainer components = null;
        private ctlToolTip ctlToolTip1;
        private Label lblHeader;
        private Label lblDetections;
        private Panel panelBottom;
        private BaseControls.ctlFlowLayoutPanel flowHeader;
        private Label lblHeaderCount;
        /// <summary>
        /// Set once in the constructor and passed unchanged to SetQuarantineSelection, so it
        /// decides which group a toggle affects.
        /// </summary>
        internal ScanObject.ScanDeterminations ScanDetermination;
        internal int count = 0;
        /// <summary>
        /// InitializeComponent never creates this; it stays null unless the constructor's
        /// quarantine branch builds it, which is why Dispose tests it for null.
        /// </summary>
        private CheckBox ckQuarantineSelect;
        
        #endregion
        #region Private
        /// <summary>
        /// False until the constructor reaches its end; the checkbox handler does nothing while it
        /// is false.
        /// </summary>
        private bool didLoad;
        /// <summary>
        /// Holds the resolved title text that is copied into lblHeader.
        /// </summary>
        private string header = "";
        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDetections = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.flowHeader = new ixraRa.BaseControls.ctlFlowLayoutPanel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblHeaderCount = new System.Windows.Forms.Label();
            this.ctlToolTip1 = new ixraRa.ctlToolTip();
            this.flowHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDetections
            // 
            this.lblDetections.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDetections.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblDetections.Location = new System.Drawing.Point(312, 5);
            this.lblDetections.Margin = new System.Windows.Forms.Padding(0);
            this.lblDetections.Name = "lblDetections";
            this.lblDetections.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblDetections.Size = new System.Drawing.Size(121, 16);
            this.lblDetections.TabIndex = 2;
            this.lblDetections.Text = "Detection";
            this.lblDetections.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Gainsboro;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 30);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(446, 1);
            this.panelBottom.TabIndex = 3;
            // 
            // flowHeader
            // 
            this.flowHeader.Controls.Add(this.lblHeader);
            this.flowHeader.Controls.Add(this.lblHeaderCount);
            this.flowHeader.Location = new System.Drawing.Point(3, 7);
            this.flowHeader.Margin = new System.Windows.Forms.Padding(0);
            this.flowHeader.Name = "flowHeader";
            this.flowHeader.Size = new System.Drawing.Size(352, 22);
            this.flowHeader.TabIndex = 4;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblHeader.Size = new System.Drawing.Size(45, 13);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Header";
            // 
            // lblHeaderCount
            // 
            this.lblHeaderCount.AutoSize = true;
            this.lblHeaderCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lblHeaderCount.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHeaderCount.Location = new System.Drawing.Point(45, 0);
            this.lblHeaderCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblHeaderCount.Name = "lblHeaderCount";
            this.lblHeaderCount.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblHeaderCount.Size = new System.Drawing.Size(19, 15);
            this.lblHeaderCount.TabIndex = 2;
            this.lblHeaderCount.Text = "(0)";
            this.lblHeaderCount.Visible = false;
            // 
            // ctlToolTip1
            // 
            this.ctlToolTip1.AutoPopDelay = 20000;
            this.ctlToolTip1.BackColor = System.Drawing.Color.White;
            this.ctlToolTip1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ctlToolTip1.InitialDelay = 500;
            this.ctlToolTip1.OwnerDraw = true;
            this.ctlToolTip1.ReshowDelay = 100;
            // 
            // ctlScanResults_ItemsHeader
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.Controls.Add(this.flowHeader);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.lblDetections);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Name = "ctlScanResults_ItemsHeader";
            this.Size = new System.Drawing.Size(446, 31);
            this.flowHeader.ResumeLayout(false);
            this.flowHeader.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        
        #region Constructor
        /// <summary>
        /// The count parameter is used only to format lblHeaderCount.
        /// </summary>
        internal ctlScanResults_ItemsHeader(ScanObject.ScanDeterminations determination, int count)
        {
            try
            {
                // Stored before anything else so the lookups below and the later handler calls see
                // the group's value.
                ScanDetermination = determination;

                this.DoubleBuffered = true;

                // Must run before any line that touches the labels or tooltip; without it those
                // fields are null and the constructor falls into the logged catch.
                InitializeComponent();

                // Overrides the designer's back colour; must precede the checkbox setup, which
                // copies this colour.
                this.BackColor = Color.FromArgb(220, 220, 220);

                // Falls back to the enum name when no resource string applies; in that case
                // description stays empty and no tooltip is set.
                header = ScanDetermination.ToString();
                string description = "";

                // Each named determination maps to a pair of resource keys; for example, Clean
                // gives the iScan_Section_Scanned title and its _Desc text.
                if (ScanDetermination == ScanObject.ScanDeterminations.Clean)
                {
                    header = Program.oResourceManager.GetString("iScan_Section_Scanned");
                    description = Program.oResourceManager.GetString("iScan_Section_Scanned_Desc");
                }
                else if (ScanDetermination == ScanObject.ScanDeterminations.Detected)
                {
                    header = Program.oResourceManager.GetString("iScan_Section_Detected");
                    description = Program.oResourceManager.GetString("iScan_Section_Detected_Desc");
                }
                else if (ScanDetermination == ScanObject.ScanDeterminations.Suspicious)
                {
                    header = Program.oResourceManager.GetString("iScan_Section_Suspicious");
                    description = Program.oResourceManager.GetString("iScan_Section_Suspicious_Desc");
                }
                else if ((int)ScanDetermination == -1)
                {
                    header = Program.oResourceManager.GetString("iScan_Section_Quarantined");
                    description = Program.oResourceManager.GetString("iScan_Section_Quarantined_Desc");
                }

                // Resource-manager fonts replace whatever font the designer left on the labels.
                this.lblHeader.Font = Program.oResourceManager.GetHeaderFont();
                this.lblHeaderCount.Font = Program.oResourceManager.GetDefaultFont();

                this.lblHeader.Text = header;

                //count
                this.lblHeaderCount.Text = count > 0 ? "(" + count.ToString() + ")" : "";
                // For a count of 3 the label reads (3) and is shown; for 0 or a negative count it
                // is emptied and hidden, matching the designer default.
                this.lblHeaderCount.Visible = count > 0;

                // These greys override the colours set in InitializeComponent.
                this.lblHeader.ForeColor = Color.FromArgb(51, 51, 51);
                this.lblHeaderCount.ForeColor = Color.FromArgb(120, 120, 120);
                this.lblDetections.ForeColor = Color.FromArgb(120, 120, 120);

                if (!string.IsNullOrEmpty(description))
                {
                    // The same tooltip goes on the control, the flow panel and the title label so
                    // hovering any of them shows it.
                    ctlToolTip1.SetToolTip(this, StringUtils.wrapText(description, 100));
                    ctlToolTip1.SetToolTip(flowHeader, StringUtils.wrapText(description, 100));
                    ctlToolTip1.SetToolTip(this.lblHeader, StringUtils.wrapText(description, 100));
                }

                // Requires both program flags. The detections label then shifts 25 pixels left,
                // from X 312 to 287 at the designer position, to clear the right edge for the
                // checkbox.
                if (Program.QuarantineMode && Program.QuarantineModeMulti)
                {
                    //date
                    lblDetections.Left = lblDetections.Left - 25;

                    // The checkbox is built only here, once per header, and only for groups whose
                    // determination value is above zero; the -1 quarantined group and any
                    // zero-valued group never get one.
                    if (ckQuarantineSelect == null && (int)ScanDetermination > 0)
                    {
                        // Created and configured in code, not in InitializeComponent, because it
                        // exists only for some groups.
                        this.ckQuarantineSelect = new System.Windows.Forms.CheckBox();
                        // 
                        // ckQuarantineSelect
                        // 
                        this.ckQuarantineSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                        this.ckQuarantineSelect.Name = "ckQuarantineSelect";
                        this.ckQuarantineSelect.Size = new System.Drawing.Size(20, 20);
                        this.ckQuarantineSelect.TabIndex = 1;
                        this.ckQuarantineSelect.UseVisualStyleBackColor = false;
                        this.ckQuarantineSelect.BackColor = this.BackColor;
                        this.ckQuarantineSelect.Font = Program.oResourceManager.GetDefaultFont();
                        // Starts checked, so every item in the group begins selected; the handler
                        // is attached afterwards, so this assignment raises no selection call.
                        this.ckQuarantineSelect.Checked = true;
                        this.ckQuarantineSelect.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
                        this.Controls.Add(this.ckQuarantineSelect);
                        this.ckQuarantineSelect.Visible = true;
                        // Placed from the control's current width with a 14 pixel right gap; for
                        // the 446 pixel designer width and a 20 pixel box, X is 412. The Right
                        // anchor keeps that gap when the header is resized.
                        this.ckQuarantineSelect.Location = new System.Drawing.Point(this.Width - this.ckQuarantineSelect.Width - 14, 6);

                        // The select tooltip wraps at 80 characters, not the 100 used for the
                        // section description.
                        ctlToolTip1.SetToolTip(ckQuarantineSelect, StringUtils.wrapText(Program.oResourceManager.GetString("iDMod_Select_Files_Desc"), 80));

                        // Only this line attaches the handler, so headers without the checkbox
                        // never call SetQuarantineSelection.
                        ckQuarantineSelect.CheckedChanged += new System.EventHandler(this.ckQuarantineSelect_CheckedChanged);
                    }
                }

                // Set last so CheckedChanged is ignored until construction has finished; if an
                // exception skips this line the checkbox stays inert.
                didLoad = true;
            }
            catch (Exception ex)
            {
                // The exception is logged, not rethrown, so the caller still gets a header,
                // possibly only partly set up.
                LogManager.logError("ixraRa.ctlScanResults_ItemsHeader", "Public ctrlScanResults_ItemsHeader", "Scan Results", "Scan_Results_To_Quarantine_creating_header", ex);
            }
        }

        /// <summary>
        /// Relays the checkbox state for this header's determination to the scan results control on
        /// the parent form.
        /// </summary>
        private void ckQuarantineSelect_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked;
            try
            {
                // Guards against the handler acting before the constructor has completed.
                if (didLoad)
                {
                    // ParentForm is cast to frmMain; if the header sits on another form or has no
                    // parent, the cast or the member access throws and is logged below.
                    isChecked = ckQuarantineSelect.Checked;
                    ckQuarantineSelect.Cursor = Cursors.WaitCursor;
                    // Pumps messages so the wait cursor is drawn before the possibly long
                    // selection pass over every item in the group.
                    Application.DoEvents();
                    ((frmMain)this.ParentForm).octlScanResults.SetQuarantineSelection(isChecked, this.ScanDetermination);
                    ckQuarantineSelect.Cursor = Cursors.Default;
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // Errors from the selection pass are logged and not passed on to the event source.
                LogManager.logError("ixraRa.ctlScanResults_ItemsHeader", "Private ckQuarantineSelect_CheckedChanged", "Scan Results", "Scan_Results_To_Quarantine_error", ex);
            }
        }
        #endregion

        #region Dispose
        
        /// <summary>
        /// Releases the tooltip, the code-built checkbox and the designer container when disposing
        /// is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Setting the field to null afterwards makes a second Dispose call skip this
                    // block.
                    if (ctlToolTip1 != null)
                    {
                        ctlToolTip1.Dispose();
                        ctlToolTip1 = null;
                    }

                    if (ckQuarantineSelect != null)
                    {
                        // A checkbox that is already disposed is left alone, and its field is not
                        // cleared.
                        if (!ckQuarantineSelect.IsDisposed)
                        {
                            // Detaches the handler before disposing so a late change event cannot
                            // reach the owner.
                            ckQuarantineSelect.CheckedChanged -= new System.EventHandler(this.ckQuarantineSelect_CheckedChanged);
                            ckQuarantineSelect.Dispose();
                            ckQuarantineSelect = null;
                        }
                    }

                    // Holds the designer component container, if one was assigned.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                // Runs whether or not managed resources were released above.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                // Failures during disposal are logged, so Dispose itself never throws to its
                // caller.
                LogManager.logError("ixraRa.ctlScanResults_ItemsHeader", "Protected void Dispose", "Scan Results", "ctlScanResults_ItemsHeader_componentDispose", ex);
            }
        }
        #endregion
    }
}
