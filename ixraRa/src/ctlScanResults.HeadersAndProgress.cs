/*
 * Maintains the scan results panel. It removes category headers that no longer have matching
 * items, fits each row to the panel width, and writes the bulk scan results to a timestamped text
 * file and opens it. It also switches the view between a removal-in-progress state and the normal
 * action state. Most UI changes are queued with BeginInvoke so callers on other threads can use
 * them. Exceptions are logged or swallowed, so none reach the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ixraRa.BaseControls;
using Reason.mpEngine;
using static Reason.mpEngine.ScanObject;

namespace ixraRa
{
	internal partial class ctlScanResults : UserControl
	{
		/// <summary>
		/// For each header, counts the items in the same panel whose detected file has the header's
		/// determination; items with no detected file are never counted. Headers with a count of
		/// zero are dropped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void removeEmptyHeaders()
		{
			try
			{
				int headersWithItems = 0;
				foreach (Control control in flowPanelDeletections.Controls)
				{
					try
					{
						if (control is ctlScanResults_ItemsHeader)
						{
							ScanDeterminations scanDetermination = ((ctlScanResults_ItemsHeader)control).ScanDetermination;
							int itemCount = 0;
							foreach (Control control2 in flowPanelDeletections.Controls)
							{
								if (control2 is ctlScanResults_Item)
								{
									if (((ctlScanResults_Item)control2).detectedFileObject == null)
									{
										continue;
									}
									if (((ctlScanResults_Item)control2).detectedFileObject.ScanObject.ScanDetermination != scanDetermination)
									{
										continue;
									}
								}
								else
								{
									continue;
								}
								itemCount++;
							}
							if (itemCount == 0)
							{
								// The removal is queued rather than done directly, because
								// changing Controls inside the foreach would invalidate the
								// enumeration.
								flowPanelDeletections.BeginInvoke(new MethodInvoker(delegate
								{
									flowPanelDeletections.Controls.Remove(control);
								}));
							}
							else
							{
								headersWithItems++;
							}
						}
					}
					catch (Exception ex)
					{
						LogManager.logError(string.Empty, "ctlScanResults", "formatControls:for(2)", string.Empty, ex);
					}
				}
				// Only when no header kept any items, including when there are no headers at all,
				// is the side menu reformatted. For example, header A with 2 items and header B
				// with 0 gives a count of 1, so the method returns here after queuing B's removal.
				if (headersWithItems != 0)
				{
					return;
				}
				try
				{
					BeginInvoke(new MethodInvoker(BaseControlSideMenu_formatControls));
				}
				catch
				{
				}
			}
			catch (Exception ex2)
			{
				LogManager.logError(string.Empty, "ctlScanResults", "formatControls", string.Empty, ex2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResizeDeletionItems_Click(object sender, EventArgs e)
		{
			resizeDeletionItems();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void resizeDeletionItems()
		{
			try
			{
				// The horizontal scrollbar is hidden and layout is suspended so each width change
				// does not trigger its own relayout.
				flowPanelDeletections.HorizontalScroll.Visible = false;
				flowPanelDeletections.SuspendLayout();
				try
				{
					bool verticalScrollVisible = flowPanelDeletections.VerticalScroll.Visible;
					foreach (Control control in flowPanelDeletections.Controls)
					{
						// The scrollbar width is subtracted only while it shows: a 400-pixel panel
						// with a 17-pixel scrollbar gives rows 383 pixels wide.
						control.Width = flowPanelDeletections.Width - (verticalScrollVisible ? SystemInformation.VerticalScrollBarWidth : 0);
					}
				}
				catch (Exception ex)
				{
					LogManager.logError(string.Empty, "ctlScanResults", "cmdShowRepair_MouseClick.for", string.Empty, ex);
				}
				flowPanelDeletections.ResumeLayout();
			}
			catch (Exception ex2)
			{
				LogManager.logError(string.Empty, "ctlScanResults", "cmdShowRepair_MouseClick", string.Empty, ex2);
				flowPanelDeletections.ResumeLayout();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveResultsLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				string text = Path.Combine(Path.GetTempPath(), "Logs");
				// The parts are not zero-padded, so month 3, day 7 at 9:05 yields a name ending
				// "-3-7_9-5.txt". Two saves in the same minute produce the same path.
				string value = string.Concat(new object[11]
				{
					"Scan_",
					DateTime.Now.Year,
					"-",
					DateTime.Now.Month,
					"-",
					DateTime.Now.Day,
					"_",
					DateTime.Now.Hour,
					"-",
					DateTime.Now.Minute,
					".txt"
				});
				// The Logs folder under the temp path is created on first use, so that writeFile
				// has a directory to write into.
				if (!Directory.Exists(text))
				{
					Directory.CreateDirectory(text);
				}
				Reason.mpEngine.Utilities.FileSystemUtils.writeFile(Path.Combine(text, value), oResultsBulkScan.ToString(), false);
				// Starting the file path opens it in whatever application the shell associates
				// with .txt files.
				Process.Start(Path.Combine(text, value), "");
			}
			catch (Exception ex)
			{
				LogManager.logError(string.Empty, "ctlScanResults", "SaveResultsLog_LinkClicked", string.Empty, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CloseMainForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Program.ofrmMain.Close();
			}
			catch (Exception ex)
			{
				LogManager.logError(string.Empty, "ctlScanResults", "CloseMainForm_LinkClicked", string.Empty, ex);
			}
		}

		/// <summary>
		/// True enables the results list and the quarantine button, hides the progress panel and
		/// shows the actions. False does the reverse. Each change is queued on its own control's
		/// thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void disableClose(bool enableClose)
		{
			try
			{
				if (enableClose)
				{
					flowPanelDeletections.BeginInvoke(new MethodInvoker(delegate
					{
						flowPanelDeletections.Enabled = true;
					}));
					panelRemovingProgress.BeginInvoke(new MethodInvoker(delegate
					{
						panelRemovingProgress.Visible = false;
					}));
					panelActions.BeginInvoke(new MethodInvoker(delegate
					{
						panelActions.Visible = true;
					}));
					if (cmdQuarantine != null)
					{
						cmdQuarantine.BeginInvoke(new MethodInvoker(delegate
						{
							cmdQuarantine.Enabled = true;
						}));
					}
				}
				else
				{
					flowPanelDeletections.BeginInvoke(new MethodInvoker(delegate
					{
						flowPanelDeletections.Enabled = false;
					}));
					panelRemovingProgress.BeginInvoke(new MethodInvoker(delegate
					{
						panelRemovingProgress.Visible = true;
					}));
					panelActions.BeginInvoke(new MethodInvoker(delegate
					{
						panelActions.Visible = false;
					}));
					if (cmdQuarantine != null)
					{
						cmdQuarantine.BeginInvoke(new MethodInvoker(delegate
						{
							cmdQuarantine.Enabled = false;
						}));
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.logError(string.Empty, "ctlScanResults", "disableClose", string.Empty, ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void updateRemoveProgress(string value)
		{
			try
			{
				// When already on the UI thread, the text is set at once instead of being queued.
				if (lblRemovingProgressHeader.InvokeRequired)
				{
					lblRemovingProgressHeader.BeginInvoke(new MethodInvoker(delegate
					{
						lblRemovingProgressHeader.Text = value;
					}));
				}
				else
				{
					lblRemovingProgressHeader.Text = value;
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void updateRemoveProgressSubHeader(string value)
		{
			try
			{
				// When a current file name is set, the value is trimmed and prefixed. For example,
				// "a.exe" with " deleting " gives "[a.exe] deleting". Without a file name, the
				// value is shown untrimmed.
				if (currentFileName.Length > 0)
				{
					value = string.Concat("[", currentFileName, "] ", value.Trim());
				}
				if (lblRemovingProgressSubHeader.InvokeRequired)
				{
					lblRemovingProgressSubHeader.BeginInvoke(new MethodInvoker(delegate
					{
						lblRemovingProgressSubHeader.Text = value;
					}));
				}
				else
				{
					lblRemovingProgressSubHeader.Text = value;
				}
			}
			catch
			{
			}
		}
	}
}
