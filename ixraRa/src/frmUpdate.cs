/*
 * Shows a small dialog that downloads the file at DownloadURL to DownloadFilePath and then runs
 * it. When the form loads, DownloadFile is queued on the thread pool, where it sets up a
 * WebClientEx with the configured proxy and starts an asynchronous download. The client's progress
 * and completion events are passed back to the UI thread with BeginInvoke. Progress updates the
 * bar and label, and a successful download launches the file and sets DialogResult to OK. Any
 * failure is logged, shown in a message box, and closes the dialog. DownloadURL and
 * DownloadFilePath must be set before the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.IO;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
    internal class frmUpdate : frmBase
    {
        internal delegate void DelegateUpdateProgressEvent(int ProgressPercentage, long TotalBytesToReceive, long BytesReceived);
        internal delegate void DelegateUpdateEndEvent();
        /// <summary>
        /// Created on the pool thread in DownloadFile and disposed with the form; it is null until
        /// the download starts.
        /// </summary>
        internal WebClientEx oWebClientEx;
        internal string DownloadURL;
        internal string DownloadFilePath;
        /// <summary>
        /// Set to true just before the download begins and to false in EndUpdate.
        /// </summary>
        internal bool isdownloading;
        internal bool cancelled;

        internal frmUpdate()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.ProgressBar progressBar1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Exceptions from disposing the client are swallowed, so the base form is still
                // disposed.
                try
                {
                    if (oWebClientEx != null)
                    {
                        oWebClientEx.Dispose();
                    }
                }
                catch
                {
                }
            }

            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmUpdate_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs the download setup on a pool thread, so deleting the old file, looking up
                // the proxy and the one-second wait never block the UI thread; only a failure to
                // queue the work reaches this catch.
                ThreadPool.QueueUserWorkItem(new WaitCallback(DownloadFile));
            }
            catch (Exception ex)
            {
                LogManager.logError(Constants.FileNames.LOG_FILE, "frmUpdate", "frmUpdate_Load", "Executing", ex);
                Program.ofrmMain.ShowCustomMessageBox(Constants.mpMessages.MSG_ExceptionCaption, Constants.mpMessages.MSG_ExceptionMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxIcon.Hand, false);
                this.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownloadFile(object state)
        {
            try
            {
                // Because this runs on the pool thread, the one-second delay holds back the start
                // of the download without freezing the dialog.
                Thread.Sleep(1000);

                // Any earlier file at the target path is removed first; if the delete throws, for
                // example because the file is in use, the catch reports failure and nothing is
                // downloaded.
                if (File.Exists(DownloadFilePath))
                {
                    File.Delete(DownloadFilePath);
                }

                oWebClientEx = new WebClientEx();
                isdownloading = true;
                // Both handlers are attached before DownloadFileAsync is called, so no progress or
                // completion event is missed.
                oWebClientEx.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.web_DownloadProgress);
                oWebClientEx.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.oWebClient_DownloadCompleted);

                APIManager.ProxyTypes oProxyType = APIManager.getCurrentProxyType();

                // With DefaultCredentials, a proxy is set only when NetUtils reports that one is
                // needed; with Manual, the configured proxy is used if there is one; any other
                // type leaves the client's default proxy in place.
                if (oProxyType == APIManager.ProxyTypes.DefaultCredentials)
                {
                    if (NetUtils.requiresWebProxy())
                    {
                        oWebClientEx.Proxy = NetUtils.getWebProxy();
                    }
                }
                else if (oProxyType == APIManager.ProxyTypes.Manual)
                {
                    System.Net.WebProxy oWebProxy = (WebProxy)APIManager.getManualProxy();
                    if (oWebProxy != null)
                    {
                        oWebClientEx.Proxy = oWebProxy;
                    }
                }

                oWebClientEx.DownloadFileAsync(new Uri(DownloadURL), DownloadFilePath);
            }
            catch (Exception ex)
            {
                LogManager.logError(Constants.FileNames.LOG_FILE, "frmUpdate", "DownloadFile", "Exception", ex);
                DownloadFailed();
            }
        }

        /// <summary>The download failed or never started: the user is told, and the dialog closes without running anything.</summary>
        private void DownloadFailed()
        {
            Program.ofrmMain.ShowCustomMessageBox(Constants.mpMessages.MSG_ExceptionCaption, Constants.mpMessages.MSG_ExceptionMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxIcon.Hand, false);
            // This method can be called from the pool thread or from the download's event thread,
            // so Close is posted to the UI thread with BeginInvoke; a disposed form is left alone.
            if (!this.IsDisposed)
            {
                this.BeginInvoke(new MethodInvoker(this.Close));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void web_DownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                //If the form isn't disposed, lets rock and roll
                if (!this.IsDisposed)
                {
                    // Progress events can arrive off the UI thread, so the three values are posted
                    // to UpdateProgress; exceptions, such as the form being disposed between the
                    // check and the call, are swallowed.
                    this.BeginInvoke(new DelegateUpdateProgressEvent(UpdateProgress), e.ProgressPercentage, e.TotalBytesToReceive, e.BytesReceived);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void oWebClient_DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                //If the form isn't disposed, lets rock and roll
                if (!this.IsDisposed)
                {
                    // A failed or cancelled download is not run.
                    if (e.Error != null || e.Cancelled)
                    {
                        LogManager.logError(Constants.FileNames.LOG_FILE, "frmUpdate", "oWebClient_DownloadCompleted", "Download failed", e.Error);
                        DownloadFailed();
                    }
                    else
                    {
                        // Only a download that finished without error or cancellation reaches
                        // EndUpdate, which then runs on the UI thread.
                        this.BeginInvoke(new DelegateUpdateEndEvent(EndUpdate));
                    }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateProgress(int percent, long totalBytes, long bytesReceived)
        {
            try
            {
                // The bar keeps its default 0 to 100 range, so a value outside it throws; the
                // catch swallows that, and the label is left unchanged.
                progressBar1.Value = percent;
                switch (percent)
                {
                    case 100:
                        {
                            lblProgress.Text = "Download complete";
                            break;
                        }
                    // For 42 percent, the label reads "Downloading: 42% complete - " followed by
                    // the received and total sizes as formatted by StringUtils.FormatBytes, joined
                    // by " of ".
                    default:
                        {
                            //Show the percentage, the bytes received and the total bytes to receive
                            lblProgress.Text = "Downloading: " + percent + "% complete - " + StringUtils.FormatBytes(bytesReceived) + " of " + StringUtils.FormatBytes(totalBytes);
                            break;
                        }
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EndUpdate()
        {
            try
            {
                isdownloading = false;

                // If the file is missing, no process is started, but DialogResult is still set to
                // OK.
                if (File.Exists(DownloadFilePath))
                {
                    lblHeader.Text = global::ixraRa.Properties.Resources.frmUpdateLabel;
                    try
                    {
                        // An elevated launch is tried first; if it throws, the file is started
                        // through the plain executeProcess, and any exception from that goes to
                        // the outer catch.
                        ProcessesUtils.executeProcessElevated(DownloadFilePath, "", System.Diagnostics.ProcessWindowStyle.Normal);
                    }
                    catch
                    {
                        ProcessesUtils.executeProcess(DownloadFilePath, "");
                    }
                }
                // Setting DialogResult closes the form when it is shown as a modal dialog and
                // reports OK to the caller.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogManager.logError(Constants.FileNames.LOG_FILE, "frmUpdate", "EndUpdate", "Exception", ex);
                Program.ofrmMain.ShowCustomMessageBox(Constants.mpMessages.MSG_ExceptionCaption, Constants.mpMessages.MSG_ExceptionMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxIcon.Hand, false);
                this.Close();
            }

        }

        /// <summary>
        /// Builds the header label, the progress label and the progress bar, and hooks Load to
        /// frmUpdate_Load, which starts the download sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(34, 23);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(181, 13);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Downloading the latest version...";
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(34, 74);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(111, 13);
            this.lblProgress.TabIndex = 1;
            this.lblProgress.Text = "Starting download...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(33, 93);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(407, 23);
            this.progressBar1.TabIndex = 2;
            // 
            // frmUpdate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(472, 145);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblHeader);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdate";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update";
            this.Load += new System.EventHandler(this.frmUpdate_Load);
            this.Controls.SetChildIndex(this.lblHeader, 0);
            this.Controls.SetChildIndex(this.lblProgress, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
