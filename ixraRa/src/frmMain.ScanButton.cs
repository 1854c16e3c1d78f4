/*
 * Hides the scan, welcome and info panels and the scan button, then queues ScanThread on the
 * thread pool; any exception is passed to cProcess.Error with its stack trace.
 */
using System;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

using Reason;
using Reason.mpEngine;

namespace ixraRa
{
    partial class frmMain : frmBase
    {
        private void cmdScan_Click(object sender, EventArgs e)
        {
            try{
            panelScan.Visible = false;
            panelScanWelcome.Visible = false;
            panelInfo.Visible = false;
            cmdScan.Visible = false;
            
            // Running the scan on a pool thread lets this click handler return at once instead of
            // blocking the UI thread.
            WaitCallback action = new WaitCallback(ScanThread);
            ThreadPool.QueueUserWorkItem(action);
            }catch(Exception ex){cProcess.Error(ex.Message, ex.StackTrace);}
        }
    }
}
