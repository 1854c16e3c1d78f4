/*
 * Shows a message box in the program's own style, mapping the standard MessageBoxButtons,
 * default-button and icon choices onto three right-anchored buttons. The constructor reverses the
 * set's answers so the first answer sits leftmost, stores each button's result, and picks the
 * accept and cancel buttons. The click handlers then set DialogResult from the stored value, which
 * closes the form when it was shown with ShowDialog. Mouse presses on the label, icon and bottom
 * panel are passed to the base form's handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Reason.mpEngine;
using ixraRa.Properties;

namespace ixraRa
{
    /// <summary>
    /// Dialog with a message, an icon and up to three buttons; each button closes it with the
    /// result stored in Button1, Button2 or Button3.
    /// </summary>
    class frmMessageBox : frmBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked at the bottom; the buttons are right-anchored so they stay aligned when the width
        /// changes.
        /// </summary>
        private ctlDblBufferPanel panelBottom;
        private ctlButton ctlButton2;
        /// <summary>
        /// Rightmost button (x 330); it holds the set's last answer and is also the form's
        /// CancelButton.
        /// </summary>
        private ctlButton ctlButton1;
        private Label labelMain;
        private PictureBox imgIcon;
        private ctlButton ctlButton3;
        /// <summary>
        /// Button1..Button3 keep the default DialogResult (None) unless assigned, and setting None
        /// does not close a modal form.
        /// </summary>
        private DialogResult Button1;
        private DialogResult Button2;
        private DialogResult Button3;

        /// <summary>Shows the box over the owner's screen rather than centred on an owner that can't be seen.</summary>
        internal bool AboveOwner
        {
            get { return TopMost; }
            set
            {
                // When the box is TopMost it is centred on the screen instead of on its parent.
                TopMost = value;
                StartPosition = value ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            }
        }

        /// <summary>
        /// A message box in the program's style: the buttons of the set fill from the right (Button1 is the
        /// rightmost, so the set's last answer), and the default is counted from the left as MessageBox does.
        /// </summary>
        internal frmMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            InitializeComponent();
            Text = caption;
            labelMain.Text = text;
            // Answers in MessageBox order, left to right; OK alone is the fallback for OK and for
            // any value not listed.
            DialogResult[] answers;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: answers = new[] { DialogResult.OK, DialogResult.Cancel }; break;
                case MessageBoxButtons.AbortRetryIgnore: answers = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }; break;
                case MessageBoxButtons.YesNoCancel: answers = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }; break;
                case MessageBoxButtons.YesNo: answers = new[] { DialogResult.Yes, DialogResult.No }; break;
                case MessageBoxButtons.RetryCancel: answers = new[] { DialogResult.Retry, DialogResult.Cancel }; break;
                default: answers = new[] { DialogResult.OK }; break;
            }
            ctlButton[] controls = { ctlButton1, ctlButton2, ctlButton3 };
            DialogResult[] results = new DialogResult[3];
            for (int i = 0; i < 3; i++)
            {
                // Buttons beyond the set's size are hidden, and their slots in results stay None.
                controls[i].Visible = i < answers.Length;
                if (i < answers.Length)
                {
                    // Reversed fill: for YesNoCancel, results becomes Cancel, No, Yes, so
                    // ctlButton1 (rightmost) shows Cancel and ctlButton3 (leftmost) shows Yes.
                    results[i] = answers[answers.Length - 1 - i];
                    // The caption is the enum name, which replaces the designer text, so these
                    // labels have no ampersand access key.
                    controls[i].Text = results[i].ToString();
                }
            }
            Button1 = results[0];
            Button2 = results[1];
            Button3 = results[2];
            // The default-button values are 0, 0x100 and 0x200, giving indexes 0 to 2; the index
            // is clamped to the set and then mirrored. YesNoCancel with Button2 gives 2 - 1 = 1,
            // which is ctlButton2 showing No. A single OK with Button3 clamps to 0.
            int first = answers.Length - 1 - Math.Min((int)defaultButton / 0x100, answers.Length - 1);
            AcceptButton = controls[first];
            ActiveControl = controls[first];
            // Escape acts on the rightmost button, which holds the last answer: Cancel, No or
            // Ignore.
            CancelButton = controls[0];
            // Error, Warning and Information share their values with Hand/Stop, Exclamation and
            // Asterisk, so those match too; None leaves the picture empty.
            switch (icon)
            {
                case MessageBoxIcon.Error: imgIcon.Image = SystemIcons.Error.ToBitmap(); break;
                case MessageBoxIcon.Question: imgIcon.Image = SystemIcons.Question.ToBitmap(); break;
                case MessageBoxIcon.Warning: imgIcon.Image = SystemIcons.Warning.ToBitmap(); break;
                case MessageBoxIcon.Information: imgIcon.Image = SystemIcons.Information.ToBitmap(); break;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            // components is disposed only when managed cleanup is requested; base.Dispose runs in
            // either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlButton1 = new ixraRa.ctlButton();
            this.ctlButton2 = new ixraRa.ctlButton();
            this.ctlButton3 = new ixraRa.ctlButton();
            this.panelBottom = new ixraRa.ctlDblBufferPanel();
            this.labelMain = new System.Windows.Forms.Label();
            this.imgIcon = new System.Windows.Forms.PictureBox();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlButton1
            // 
            this.ctlButton1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ctlButton1.BackColor = System.Drawing.Color.White;
            this.ctlButton1.Location = new System.Drawing.Point(330, 8);
            this.ctlButton1.Name = "ctlButton1";
            this.ctlButton1.Size = new System.Drawing.Size(100, 30);
            this.ctlButton1.TabIndex = 0;
            this.ctlButton1.Text = "C&ancel";
            this.ctlButton1.Click += new System.EventHandler(this.ctlButton1_Click);
            // 
            // ctlButton2
            // 
            this.ctlButton2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ctlButton2.BackColor = System.Drawing.Color.White;
            this.ctlButton2.Location = new System.Drawing.Point(224, 8);
            this.ctlButton2.Name = "ctlButton2";
            this.ctlButton2.Size = new System.Drawing.Size(100, 30);
            this.ctlButton2.TabIndex = 1;
            this.ctlButton2.Text = "&Process";
            this.ctlButton2.Click += new System.EventHandler(this.ctlButton2_Click);
            // 
            // ctlButton3
            // 
            this.ctlButton3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ctlButton3.BackColor = System.Drawing.Color.White;
            this.ctlButton3.Location = new System.Drawing.Point(118, 8);
            this.ctlButton3.Name = "ctlButton3";
            this.ctlButton3.Size = new System.Drawing.Size(100, 30);
            this.ctlButton3.TabIndex = 2;
            this.ctlButton3.Text = "&Ignore All";
            this.ctlButton3.Click += new System.EventHandler(this.ctlButton3_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.ctlButton3);
            this.panelBottom.Controls.Add(this.ctlButton2);
            this.panelBottom.Controls.Add(this.ctlButton1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 262);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(440, 49);
            this.panelBottom.TabIndex = 0;
            this.panelBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBottom_MouseDown);
            // 
            // labelMain
            // 
            this.labelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMain.Location = new System.Drawing.Point(60, 46);
            this.labelMain.Name = "labelMain";
            this.labelMain.Size = new System.Drawing.Size(400, 192);
            this.labelMain.TabIndex = 1;
            this.labelMain.Text = "label2";
            this.labelMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelMain_MouseDown);
            // 
            // imgIcon
            // 
            this.imgIcon.Location = new System.Drawing.Point(23, 46);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new System.Drawing.Size(26, 26);
            this.imgIcon.TabIndex = 2;
            this.imgIcon.TabStop = false;
            this.imgIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgIcon_MouseDown);
            // 
            // frmMessageBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(512, 311);
            this.Controls.Add(this.imgIcon);
            this.Controls.Add(this.labelMain);
            this.Controls.Add(this.panelBottom);
            this.Name = "frmMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "herdProtect Scan";
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.labelMain, 0);
            this.Controls.SetChildIndex(this.imgIcon, 0);
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Returns the rightmost button's stored answer, for example Cancel for OKCancel.
        /// </summary>
        private void ctlButton1_Click(Object sender, EventArgs e)
        {
            // Assigning a non-None DialogResult closes a form shown with ShowDialog and returns
            // that value.
            this.DialogResult = this.Button1;
        }

        /// <summary>
        /// Middle button; its stored value is None for a single-answer set, but the button is
        /// hidden then.
        /// </summary>
        private void ctlButton2_Click(Object sender, EventArgs e)
        {
            this.DialogResult = this.Button2;
        }

        /// <summary>
        /// Leftmost button, shown only for three-answer sets.
        /// </summary>
        private void ctlButton3_Click(Object sender, EventArgs e)
        {
            this.DialogResult = this.Button3;
        }

        private void labelMain_MouseDown(Object sender, MouseEventArgs e)
        {
            // Routed to the base handler so pressing on the text drags the window like the title
            // area.
            FrmBase_MouseDown(sender, e);
        }

        /// <summary>
        /// Same routing as the label, for presses on the empty part of the button strip.
        /// </summary>
        private void panelBottom_MouseDown(Object sender, MouseEventArgs e)
        {
            FrmBase_MouseDown(sender, e);
        }

        /// <summary>
        /// Same routing, for presses on the icon.
        /// </summary>
        private void imgIcon_MouseDown(Object sender, MouseEventArgs e)
        {
            FrmBase_MouseDown(sender, e);
        }


    }
}
