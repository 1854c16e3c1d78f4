/*
 * Handles scan-result events for the control: it marks a rescan finished and announces it from a
 * background thread, and it queues item refreshes, item removal and progress label updates onto
 * the control's UI thread through BeginInvoke, so these handlers can be called from worker
 * threads.
 */
using System.Threading;
using System.Windows.Forms;
using Reason.mpEngine;

namespace ixraRa
{
  #region ctlScanResults
  internal partial class ctlScanResults : UserControl
  {
    private void onRescanCompleted()
    {
      try
      {
        this.isRescanning = false;

        // Copies the incremented counter into a local so the message reports the count as of this
        // rescan, e.g. the second completion shows "2 rescans have", even if a later completion
        // changes the field first.
        int countRescansReady = (++this.countRescansReady);
        Thread messageThread = new Thread((object ignoredState) =>
        {
          try
          {
            // Waits half a second before showing the message; any failure inside the thread is
            // swallowed.
            Thread.Sleep(500);
            Program.ofrmMain.showMessage(countRescansReady.ToString() + " rescan" + (countRescansReady == 1 ? " has" : "s have") + " been performed to check if your computer is currently threat free. The threat" + (countRescansReady == 1 ? "" : "s") + " we have found have been removed. If you like to perform another manual scan instead click Done and start a new scan manually.", "Scan Completed", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
          }
          catch { }
        });
        // A background thread, so a pending message does not keep the process alive on exit.
        messageThread.IsBackground = true;
        messageThread.Start(null);
      }
      catch { }
    }

    private void removeResultItem(Control control)
    {
      // Queued without waiting, so the removal happens after this method returns.
      this.BeginInvoke((MethodInvoker)delegate { this.flowPanelDeletections.Controls.Remove(control); });
    }
  }
  #endregion

  #region public event void
  partial class ctlScanResults
  {
    private void onDetected(object sender, QuarantineDetailEventArgs e)
    {
      ctlScanResults_Item octlScanResults_Item = new ctlScanResults_Item();

      if (Program.IsRestoreService == false)
        this.BeginInvoke((MethodInvoker)delegate { octlScanResults_Item.refreshItem(); });
      else
        this.BeginInvoke((MethodInvoker)delegate { octlScanResults_Item.refreshItem(); });
    }
  }
  #endregion

  #region private void
  partial class ctlScanResults
  {
    private void setProgressHeader(string message)
    {
      this.BeginInvoke((MethodInvoker)delegate { this.lblRemovingProgressHeader.Text = message; });
    }

    private void setProgressSubHeader(string message)
    {
      this.BeginInvoke((MethodInvoker)delegate { this.lblRemovingProgressSubHeader.Text = message; });
    }
  }
  #endregion
}
