/*
 * Shows the engine's file exclusions in a list and lets the user remove one. The constructor
 * builds the controls, hooks the context menu's Opening handler and fills the list. loadExclusions
 * keeps the full path of each item in its Tag, and the Remove handler reads it back from there.
 * After a removal the list is rebuilt from the engine, and errors are logged instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ixraRa.Utilities;

namespace ixraRa
{
	internal partial class frmExclusions : frmBase
	{
		private IContainer components;

		private ctlDblBufferPanel panelExclusionsOuter;

		private Label lblDetails;

		private Label lblDetails2;

		private ctlDblBufferListView listViewExclusions;

		private ColumnHeader columnHeader1;

		private ContextMenuStrip contextMenuExclusions;

		private ToolStripMenuItem menuItemRemoveExclusion;

		internal frmExclusions()
		{
			InitializeComponent();
			// Hooked after InitializeComponent so the menu exists; Dispose unhooks it with an
			// equal delegate, since delegates compare by target and method.
			this.contextMenuExclusions.Opening += new CancelEventHandler(this.contextMenuExclusions_Opening);
			// Needs listViewExclusions, so it must follow InitializeComponent.
			loadExclusions();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
				this.contextMenuExclusions.Opening -= new CancelEventHandler(this.contextMenuExclusions_Opening);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new Container();
			this.panelExclusionsOuter = new ctlDblBufferPanel();
			this.listViewExclusions = new ctlDblBufferListView();
			this.columnHeader1 = new ColumnHeader();
			this.lblDetails = new Label();
			this.lblDetails2 = new Label();
			this.contextMenuExclusions = new ContextMenuStrip(this.components);
			this.menuItemRemoveExclusion = new ToolStripMenuItem();
			this.panelExclusionsOuter.SuspendLayout();
			this.contextMenuExclusions.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelExclusionsOuter
			// 
			this.panelExclusionsOuter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelExclusionsOuter.BackColor = Color.Gainsboro;
			this.panelExclusionsOuter.Controls.Add(this.listViewExclusions);
			this.panelExclusionsOuter.Location = new Point(14, 71);
			this.panelExclusionsOuter.Name = "panelExclusionsOuter";
			this.panelExclusionsOuter.Padding = new Padding(1);
			this.panelExclusionsOuter.Size = new Size(572, 337);
			this.panelExclusionsOuter.TabIndex = 11;
			// 
			// listViewExclusions
			// 
			this.listViewExclusions.BackColor = Color.White;
			this.listViewExclusions.BorderStyle = BorderStyle.None;
			this.listViewExclusions.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1
			});
			this.listViewExclusions.Dock = DockStyle.Fill;
			this.listViewExclusions.ForeColor = Color.FromArgb(60, 60, 60);
			this.listViewExclusions.FullRowSelect = true;
			this.listViewExclusions.GridLines = true;
			this.listViewExclusions.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.listViewExclusions.Location = new Point(1, 1);
			this.listViewExclusions.LockColumnSize = false;
			this.listViewExclusions.MultiSelect = false;
			this.listViewExclusions.Name = "listViewExclusions";
			this.listViewExclusions.ShowCustomTooltips = false;
			this.listViewExclusions.ShowCustomTooltipsXOffset = 0;
			this.listViewExclusions.ShowItemToolTips = true;
			this.listViewExclusions.Size = new Size(570, 335);
			this.listViewExclusions.TabIndex = 0;
			this.listViewExclusions.UseCompatibleStateImageBehavior = false;
			this.listViewExclusions.View = View.Details;
			this.listViewExclusions.ContextMenuStrip = this.contextMenuExclusions;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "File";
			this.columnHeader1.Width = 548;
			// 
			// lblDetails
			// 
			this.lblDetails.AutoSize = true;
			this.lblDetails.ForeColor = Color.FromArgb(51, 51, 51);
			this.lblDetails.Location = new Point(15, 29);
			this.lblDetails.Name = "lblDetails";
			this.lblDetails.Size = new Size(217, 13);
			this.lblDetails.TabIndex = 12;
			this.lblDetails.Text = "The following files are excluded from scans.";
			// 
			// lblDetails2
			// 
			this.lblDetails2.AutoSize = true;
			this.lblDetails2.ForeColor = Color.FromArgb(120, 120, 120);
			this.lblDetails2.Location = new Point(15, 44);
			this.lblDetails2.Name = "lblDetails2";
			this.lblDetails2.Size = new Size(395, 13);
			this.lblDetails2.TabIndex = 13;
			this.lblDetails2.Text = "To remove an exclusion, right-click the file and select the remove option.";
			// 
			// contextMenuExclusions
			// 
			this.contextMenuExclusions.Items.AddRange(new ToolStripItem[]
			{
				this.menuItemRemoveExclusion
			});
			this.contextMenuExclusions.Name = "contextMenuExclusions";
			this.contextMenuExclusions.Size = new Size(153, 48);
			// 
			// menuItemRemoveExclusion
			// 
			this.menuItemRemoveExclusion.Name = "menuItemRemoveExclusion";
			this.menuItemRemoveExclusion.Size = new Size(152, 22);
			this.menuItemRemoveExclusion.Text = "Remove";
			this.menuItemRemoveExclusion.Click += new EventHandler(this.menuItemRemoveExclusion_Click);
			// 
			// frmExclusions
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.White;
			this.ClientSize = new Size(600, 424);
			this.Controls.Add(this.lblDetails2);
			this.Controls.Add(this.panelExclusionsOuter);
			this.Controls.Add(this.lblDetails);
			this.MaximizeBox = false;
			this.Name = "frmExclusions";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Exclusions";
			this.Controls.SetChildIndex(this.lblDetails, 0);
			this.Controls.SetChildIndex(this.panelExclusionsOuter, 0);
			this.Controls.SetChildIndex(this.lblDetails2, 0);
			this.panelExclusionsOuter.ResumeLayout(false);
			this.contextMenuExclusions.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void loadExclusions()
		{
			try
			{
				List<string> exclusions = Reason.mpEngine.Exclusions.getExclusions();
				// Clearing first stops a reload after a removal from duplicating rows.
				listViewExclusions.Items.Clear();
				foreach (string text in exclusions)
				{
					try
					{
						// Paths with no file on disk stay in the engine's list but are hidden, so
						// they can't be removed from this form.
						if (File.Exists(text))
						{
							ListViewItem listViewItem = new ListViewItem();
							// The remove handler reads the full path back from Tag, because Text
							// holds only a display name.
							listViewItem.Tag = text;
							listViewItem.Text = Utilities.Common.getDisplayName(text);
							listViewItem.ToolTipText = text;
							listViewExclusions.Items.Add(listViewItem);
						}
					}
					catch (Exception e)
					{
						// A failing item is logged and the loop moves on to the next path.
						Reason.mpEngine.LogManager.logError("frmExclusions", "loadExclusions", "Item", "Failed to add exclusion item", e);
					}
				}
			}
			catch (Exception e2)
			{
				Reason.mpEngine.LogManager.logError("frmExclusions", "loadExclusions", "List", "Failed to load exclusions", e2);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void contextMenuExclusions_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				// With MultiSelect off, Count is 0 or 1, so the menu opens only when a row is
				// selected.
				if (listViewExclusions.SelectedItems == null || listViewExclusions.SelectedItems.Count != 1)
				{
					e.Cancel = true;
				}
			}
			catch
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void menuItemRemoveExclusion_Click(object sender, EventArgs e)
		{
			try
			{
				if (listViewExclusions.SelectedItems == null)
				{
					return;
				}
				if (listViewExclusions.SelectedItems.Count != 1)
				{
					return;
				}
				string text = listViewExclusions.SelectedItems[0].Tag.ToString();
				// Mirrors the existence filter in loadExclusions.
				if (!File.Exists(text))
				{
					return;
				}
				string message = string.Concat(new string[]
				{
					"Are you sure you want to remove the exclusion for '",
					Reason.mpEngine.Utilities.FileSystemUtils.getFileNameFromPath(text),
					"'? It will be scanned again.",
					Environment.NewLine,
					Environment.NewLine,
					"Click Yes to remove the exclusion or No to keep it."
				});
				// Cancel (Button3) is the default, so pressing Enter keeps the exclusion; only Yes
				// removes it.
				if (Program.showMessageBox(this, message, "Remove Exclusion", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button3, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					return;
				}
				Reason.mpEngine.Exclusions.removeExclusion(text);
				// Rebuilds from the engine instead of deleting the row locally, so the view
				// matches the engine's list.
				loadExclusions();
			}
			catch (Exception e2)
			{
				Reason.mpEngine.LogManager.logError("frmExclusions", "menuItemRemoveExclusion_Click", "Remove", "Failed to remove exclusion", e2);
			}
		}
	}
}
