/*
 * Gathers the ids of selected detection items from the results panel, asks the user to confirm
 * quarantining them, and hands the list to QuarantineItems on a new thread. Each control passes a
 * chain of filters: it must be a ctlScanResults_Item with a 36-character id, be allowed by
 * QuarantineAllAllowed or IsItemEligible, be selected, and not already be listed. The
 * quarantinerestorepoint field is set before the thread starts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ixraRa.BaseControls;
using StringProtection;

namespace ixraRa
{
	internal partial class ctlScanResults : UserControl
	{
		private void QuarantineSelected_Click(object sender, EventArgs e)
		{
			try
			{
				List<string> list = new List<string>();
				foreach (Control result in flowPanelDeletections.Controls)
				{
					// A failure on one control is logged, and the loop moves on so that one bad
					// item does not stop the rest.
					try
					{
						if (!(result is ctlScanResults_Item))
						{
							continue;
						}
						// 36 characters is the length of a hyphenated GUID string, and ids of any
						// other length are skipped.
						if (GetItemId(result).Length != 36)
						{
							continue;
						}
						if (!(QuarantineAllAllowed() || IsItemEligible((ctlScanResults_Item)result)))
						{
							continue;
						}
						if (!IsItemSelected((ctlScanResults_Item)result))
						{
							continue;
						}
						// Duplicate ids are dropped, so each id appears in the list once.
						if (list.Contains(GetItemId(result)))
						{
							continue;
						}
						list.Add(GetItemId(result));
					}
					catch (Exception ex)
					{
						LogError(StringTable.Get(8802), StringTable.Get(8836), StringTable.Get(8868), StringTable.Get(8910), ex);
					}
				}
				if (list.Count > 0)
				{
					frmMain ofrmMain = Program.ofrmMain;
					// Pieces of the prompt switch on list.Count for singular and plural wording; a
					// count of 1 takes the empty string and entries 9210, 9404 and 9500.
					string prompt = string.Concat(new string[]
					{
						StringTable.Get(8944),
						list.Count.ToString(),
						StringTable.Get(9020),
						(list.Count == 1) ? "" : StringTable.Get(9034),
						StringTable.Get(9040),
						Environment.NewLine,
						Environment.NewLine,
						StringTable.Get(9072),
						(list.Count == 1) ? StringTable.Get(9210) : StringTable.Get(9184),
						StringTable.Get(9232),
						(list.Count == 1) ? StringTable.Get(9404) : StringTable.Get(9378),
						StringTable.Get(9424),
						(list.Count == 1) ? StringTable.Get(9500) : StringTable.Get(9488),
						StringTable.Get(9508),
						Environment.NewLine,
						Environment.NewLine,
						StringTable.Get(9516),
						Environment.NewLine,
						Environment.NewLine,
						StringTable.Get(9934),
						(list.Count == 1) ? "" : StringTable.Get(9984),
						StringTable.Get(9990)
					});
					// The default button is the third one (Cancel), and only Yes goes on to
					// quarantine.
					if (ofrmMain.ShowMessage(prompt, string.Concat(StringTable.Get(9996), (list.Count == 1) ? StringTable.Get(10046) : string.Concat(StringTable.Get(10014), list.Count.ToString(), StringTable.Get(10030)), StringTable.Get(10068)), MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button3, MessageBoxIcon.Question, false) == DialogResult.Yes)
					{
						quarantinerestorepoint = false;
						// A restore point is offered only for more than three items, so with 4 the
						// user is asked, while with 3 the flag stays false.
						if (list.Count > 3 && Program.ofrmMain.ShowMessage(StringTable.Get(10074), StringTable.Get(10418), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, MessageBoxIcon.Question, false) == DialogResult.Yes)
						{
							quarantinerestorepoint = true;
						}
						threadQurantineItems = new Thread(new ParameterizedThreadStart(QuarantineItems));
						threadQurantineItems.Name = StringTable.Get(10468);
						// A foreground thread keeps the process running until quarantining ends,
						// even if the window closes.
						threadQurantineItems.IsBackground = false;
						threadQurantineItems.Start(list);
					}
				}
				else
				{
					// The user is told when no item qualified.
					Program.ofrmMain.ShowMessage(StringTable.Get(10512), StringTable.Get(10630), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Question, false);
				}
			}
			catch (Exception ex2)
			{
				LogError(StringTable.Get(10658), StringTable.Get(10692), StringTable.Get(10724), StringTable.Get(10766), ex2);
			}
		}
	}
}
