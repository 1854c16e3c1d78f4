/*
 * Runs a staged connection diagnosis in a dialog and shows each stage (internet, proxy, host
 * reachability, API token) as a status icon beside a label. When the form is first shown, the
 * indicators are reset on the UI thread and checkConnection is queued on a thread-pool worker. The
 * worker walks the stages with half-second pauses and sends every control change back to the UI
 * thread through Invoke. checkProxy fills the proxy label and returns two flags, and the token
 * retry depends on one of them. isLoading stops a second run from being queued while one is
 * active, and cancel, set when the form starts closing, makes the worker return at its next
 * checkpoint.
 */
using ixraRa.Properties;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;
using System;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace ixraRa
{
    /// <summary>
    /// Dialog whose controls are written from a worker thread, so every change made after the check
    /// starts goes through Invoke.
    /// </summary>
    class frmAPIStatus : frmBase
    {
        /// <summary>
        /// Set at the start of checkConnection and cleared at its last line, so it is cleared only
        /// when the worker runs to the end; doStateAsyncronously checks it before queuing a run.
        /// </summary>
        bool isLoading = false;
        /// <summary>
        /// Set once by FormClosing and never reset; the worker tests it between stages and returns
        /// early, leaving the remaining indicators as they are.
        /// </summary>
        bool cancel = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblIcons;
        private ctlToolTip ctlToolTip1;
        private System.Windows.Forms.PictureBox imgIconNormal;
        private System.Windows.Forms.PictureBox imgIconConnecting;
        private System.Windows.Forms.PictureBox imgIconError;
        private System.Windows.Forms.PictureBox imgProgress;
        private System.Windows.Forms.Label lblRecommendadtion;
        private System.Windows.Forms.Label lblCheckProxy;
        private System.Windows.Forms.Label lblCheckDNS;
        private System.Windows.Forms.Label lblCheckAPI;
        private System.Windows.Forms.Label lblCheckInternet;
        private System.Windows.Forms.PictureBox imgCheckInternet;
        private System.Windows.Forms.PictureBox imgCheckProxy;
        private System.Windows.Forms.PictureBox imgCheckDNS;
        private System.Windows.Forms.PictureBox imgCheckAPI;

        internal frmAPIStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container and the tooltip, then calls the base Dispose. The
        /// tooltip field is set to null so a second call skips it. Any exception is logged, not
        /// rethrown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (ctlToolTip1 != null)
                    {
                        ctlToolTip1.Dispose();
                        ctlToolTip1 = null;
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                LogManager.logError("", "", "", "", ex);
            }
        }



        /// <summary>
        /// Shown is wired in InitializeComponent, so the check starts automatically after the
        /// dialog first appears.
        /// </summary>
        private void frmAPIStatus_Shown(object sender, EventArgs e)
        {
            try
            {
                doStateAsyncronously();
            }
            catch (Exception ex)
            {
                LogManager.logError("", "", "", "", ex);
            }
        }

        /// <summary>
        /// Hides every indicator and puts the loader image back on all four stage icons, so a rerun
        /// starts from the same state as the first run. It touches controls directly, so it must
        /// run on the UI thread, which it does when called from doStateAsyncronously.
        /// </summary>
        public void resetStats()
        {
            try
            {
                imgProgress.Visible = false;
                lblCheckDNS.Visible = false;
                imgIconNormal.Visible = false;
                imgIconConnecting.Visible = false;
                imgIconError.Visible = false;
                lblRecommendadtion.Visible = false;
                lblIcons.Visible = false;

                lblCheckInternet.Visible = false;
                lblCheckInternet.Text = Messages.guiConnectionChecking;
                lblCheckProxy.Visible = false;
                lblCheckProxy.Text = "";
                lblCheckAPI.Visible = false;
                lblCheckAPI.Text = "";

                imgCheckInternet.Visible = false;
                imgCheckProxy.Visible = false;
                imgCheckDNS.Visible = false;
                imgCheckAPI.Visible = false;

                imgCheckDNS.Image = Resources.statuscircle_loader;
                imgCheckProxy.Image = Resources.statuscircle_loader;
                imgCheckInternet.Image = Resources.statuscircle_loader;
                imgCheckAPI.Image = Resources.statuscircle_loader;

                lblCheckDNS.Text = Messages.guiConnectionChecking;
            }
            catch (Exception ex)
            {
                LogManager.logError("", "", "", "", ex);
            }
        }

        /// <summary>
        /// The reset and the progress strip run on the calling (UI) thread before the work is
        /// queued. Only the stage checks run on the pool thread.
        /// </summary>
        public void doStateAsyncronously()
        {
            try
            {
                // Skips the whole request while a previous worker is still running, so two workers
                // never write to the same controls at once.
                if (!isLoading)
                {
                    resetStats();
                    // The progress strip stays visible until the final Invoke in checkConnection
                    // hides it.
                    imgProgress.Visible = true;
                    WaitCallback callBack = null;
                    // Closing the dialog during the check disposes the controls the worker invokes
                    // on; the check then ends there instead of taking the process down.
                    callBack = delegate (object state) { try { checkConnection(state); } catch (Exception ex) { LogManager.logError("frmAPIStatus", "checkConnection", "", "", ex); } };
                    ThreadPool.QueueUserWorkItem(callBack);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.logError("", "", "", "", ex);
            }
        }

        /// <summary>
        /// Runs on a pool thread and picks one of three paths. If the API is reachable directly,
        /// every stage is marked good. If the API is not reachable but the machine is online, the
        /// hosts and the token are probed. If the machine is offline, every stage is marked as an
        /// error.
        /// </summary>
        private void checkConnection(object state)
        {
            bool isError;
            string recommendation;
            string token;

            isLoading = true;
            isError = false;
            recommendation = "";

            imgCheckInternet.Invoke(new MethodInvoker(delegate { imgCheckInternet.Visible = true; }));
            lblCheckInternet.Invoke(new MethodInvoker(delegate { lblCheckInternet.Visible = true; }));

            frmMain.ClearCanConnectToAPI();
            // On this path only the overall API probe is run. The DNS and API rows are marked good
            // after pauses, with no probe of their own.
            if (APIManager.canConnectToAPI(true))
            {
                if (cancel)
                    return;
                // Each pause makes the stages appear one after another. On this path there are six
                // pauses plus the one before the summary, so 7 × 500 ms = 3.5 s, on the worker so
                // the UI stays responsive.
                Thread.Sleep(500);

                lblCheckInternet.Invoke(new MethodInvoker(delegate { lblCheckInternet.Text = ""; }));
                imgCheckInternet.Invoke(new MethodInvoker(delegate { imgCheckInternet.Image = Resources.good24; }));
                Thread.Sleep(500);

                imgCheckProxy.Invoke(new MethodInvoker(delegate { imgCheckProxy.Visible = true; }));
                lblCheckProxy.Invoke(new MethodInvoker(delegate { lblCheckProxy.Visible = true; }));
                bool proxyError = false;
                bool internetCheck = false;
                lblCheckProxy.Invoke(new MethodInvoker(delegate { lblCheckProxy.Visible = true; }));
                // The two flags are not used on this path, and the proxy icon is set to good
                // whatever they hold.
                checkProxy(out proxyError, out internetCheck);
                imgCheckProxy.Invoke(new MethodInvoker(delegate { imgCheckProxy.Image = Resources.good24; }));
                Thread.Sleep(500);

                imgCheckDNS.Invoke(new MethodInvoker(delegate { imgCheckDNS.Visible = true; }));
                lblCheckDNS.Invoke(new MethodInvoker(delegate { lblCheckDNS.Visible = true; }));
                Thread.Sleep(500);

                lblCheckDNS.Invoke(new MethodInvoker(delegate { lblCheckDNS.Text = Messages.guiConnectionDnsOk; }));
                imgCheckDNS.Invoke(new MethodInvoker(delegate { imgCheckDNS.Image = Resources.good24; }));
                Thread.Sleep(500);

                imgCheckAPI.Invoke(new MethodInvoker(delegate { imgCheckAPI.Visible = true; }));
                lblCheckAPI.Invoke(new MethodInvoker(delegate { lblCheckAPI.Visible = true; }));
                Thread.Sleep(500);

                lblCheckAPI.Invoke(new MethodInvoker(delegate { lblCheckAPI.Text = ""; }));
                imgCheckAPI.Invoke(new MethodInvoker(delegate { imgCheckAPI.Image = Resources.good24; }));
            }
            else
            {
                // Failure path: isOnline separates a general loss of connectivity (the else branch
                // at the end) from a failure that affects only the API.
                Thread.Sleep(500);
                if (NetUtils.isOnline())
                {
                    lblCheckInternet.Invoke(new MethodInvoker(delegate { lblCheckInternet.Text = Messages.guiConnectionErrorInternetOk; }));
                    imgCheckInternet.Invoke(new MethodInvoker(delegate { imgCheckInternet.Image = Resources.good24; }));
                    if (cancel)
                        return;
                    Thread.Sleep(500);

                    bool proxyError = false;
                    bool internetCheck = false;
                    imgCheckProxy.Invoke(new MethodInvoker(delegate { imgCheckProxy.Visible = true; }));
                    lblCheckProxy.Invoke(new MethodInvoker(delegate { lblCheckProxy.Visible = true; }));
                    checkProxy(out proxyError, out internetCheck);
                    imgCheckProxy.Invoke(new MethodInvoker(delegate { imgCheckProxy.Image = Resources.good24; }));
                    Thread.Sleep(500);

                    imgCheckDNS.Invoke(new MethodInvoker(delegate { imgCheckDNS.Visible = true; }));
                    lblCheckDNS.Invoke(new MethodInvoker(delegate { lblCheckDNS.Visible = true; }));
                    if (cancel)
                        return;
                    Thread.Sleep(500);

                    // The primary host is tried first and the secondary only if it fails. An error
                    // is recorded only when both are unreachable, and then the token stage below
                    // is skipped.
                    if (NetUtils.canConnecteToServer(APIManager.APIHost_Primary))
                    {
                        lblCheckDNS.Invoke(new MethodInvoker(delegate { lblCheckDNS.Text = Messages.guiConnectionDnsOk; }));
                        imgCheckDNS.Invoke(new MethodInvoker(delegate { imgCheckDNS.Image = Resources.good24; }));
                    }
                    else if (NetUtils.canConnecteToServer(APIManager.APIHost_Secondary))
                    {
                        lblCheckDNS.Invoke(new MethodInvoker(delegate { lblCheckDNS.Text = ""; }));
                        imgCheckDNS.Invoke(new MethodInvoker(delegate { imgCheckDNS.Image = Resources.good24; }));
                    }
                    else
                    {
                        lblCheckDNS.Invoke(new MethodInvoker(delegate { lblCheckDNS.Text = ""; }));
                        lblCheckDNS.Invoke(new MethodInvoker(delegate { lblCheckDNS.Text = ""; }));
                        isError = true;
                        imgCheckDNS.Invoke(new MethodInvoker(delegate { imgCheckDNS.Image = Resources.error24; }));
                        imgCheckAPI.Invoke(new MethodInvoker(delegate { imgCheckAPI.Image = Resources.error24; }));
                    }

                    if (!isError)
                    {
                        Thread.Sleep(500);
                        imgCheckAPI.Invoke(new MethodInvoker(delegate { imgCheckAPI.Visible = true; }));
                        lblCheckAPI.Invoke(new MethodInvoker(delegate { lblCheckAPI.Visible = true; }));
                        if (cancel)
                            return;

                        // A token longer than two characters counts as success. For example, a
                        // returned "ab" (length 2) goes to the failure branch.
                        token = APIManager.getToken();
                        if (token.Length > 2)
                        {
                            lblCheckAPI.Invoke(new MethodInvoker(delegate { lblCheckAPI.Text = ""; }));
                            imgCheckAPI.Invoke(new MethodInvoker(delegate { imgCheckAPI.Image = Resources.good24; }));
                        }
                        else
                        {
                            lblCheckAPI.Invoke(new MethodInvoker(delegate { lblCheckAPI.Text = ""; }));
                            APIManager.getCurrentProxyType();
                            // internetCheck comes from checkProxy. It is true when a web proxy is
                            // required, or when a manual proxy was read. Without it the first
                            // token failure is final; with it, one more attempt is made through
                            // getToken(true).
                            if (!internetCheck)
                            {
                                isError = true;
                                lblCheckAPI.Invoke(new MethodInvoker(delegate { lblCheckAPI.Text = ""; }));
                                imgCheckAPI.Invoke(new MethodInvoker(delegate { imgCheckAPI.Image = Resources.error24; }));
                            }
                            else
                            {
                                if (cancel)
                                    return;
                                token = APIManager.getToken(true);
                                // Second and last token attempt. The same length rule decides the
                                // result.
                                if (token.Length <= 2)
                                {
                                    isError = true;
                                    lblCheckAPI.Invoke(new MethodInvoker(delegate { lblCheckAPI.Text = ""; }));
                                    imgCheckAPI.Invoke(new MethodInvoker(delegate { imgCheckAPI.Image = Resources.error24; }));
                                    recommendation = "";
                                }
                                else
                                {
                                    lblCheckAPI.Invoke(new MethodInvoker(delegate { lblCheckAPI.Text = ""; }));
                                    imgCheckAPI.Invoke(new MethodInvoker(delegate { imgCheckAPI.Image = Resources.good24; }));
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (cancel)
                        return;
                    lblCheckInternet.Invoke(new MethodInvoker(delegate { lblCheckInternet.Text = Messages.guiConnectionErrorInternet; }));
                    isError = true;
                    // This is the only place a non-empty recommendation is set, so the detailed
                    // text can appear only when the machine is offline.
                    recommendation = "No internet connection detected. Please check your connection and try again.";
                    imgCheckInternet.Invoke(new MethodInvoker(delegate { imgCheckInternet.Image = Resources.error24; }));
                    imgCheckProxy.Invoke(new MethodInvoker(delegate { imgCheckProxy.Image = Resources.error24; }));
                    imgCheckDNS.Invoke(new MethodInvoker(delegate { imgCheckDNS.Image = Resources.error24; }));
                    imgCheckAPI.Invoke(new MethodInvoker(delegate { imgCheckAPI.Image = Resources.error24; }));
                }
            }

            // Last cancel checkpoint. Past it, the worker runs through to the summary without
            // checking again.
            if (cancel)
                return;
            Thread.Sleep(500);

            // isError, set by any failed stage, picks which recommendation text is shown.
            if (isError)
            {
                if (recommendation.Length > 0)
                {
                    lblRecommendadtion.Invoke(new MethodInvoker(delegate
                    {
                        lblRecommendadtion.Visible = true;
                        lblRecommendadtion.Text = "" + recommendation;
                    }));
                }
                else
                {
                    lblRecommendadtion.Invoke(new MethodInvoker(delegate
                    {
                        lblRecommendadtion.Visible = true;
                        lblRecommendadtion.Text = "";
                    }));
                }
            }
            else
            {
                lblRecommendadtion.Invoke(new MethodInvoker(delegate { lblRecommendadtion.Visible = true; }));
                lblRecommendadtion.Invoke(new MethodInvoker(delegate { lblRecommendadtion.Text = ""; }));
            }

            // Final update done in one Invoke on the form. It hides the progress strip and shows
            // the icon legend.
            this.Invoke(new MethodInvoker(delegate
            {
                imgProgress.Visible = false;
                lblIcons.Visible = true;
                imgIconNormal.Visible = true;
                imgIconConnecting.Visible = true;
                imgIconError.Visible = true;
            }));
            isLoading = false;
        }

        /// <summary>
        /// Both flags start false and are raised only by the branches below. If an exception
        /// occurs, they keep whatever was set before it, and the error is logged. Example: an IE
        /// proxy is required but getWebProxy returns null. The result is internetCheck true and
        /// proxyError true, with no host line added to the label.
        /// </summary>
        void checkProxy(
            out bool proxyError,out bool internetCheck
            )
        {
            internetCheck = false;
            proxyError = false;
            try
            {
                // A required web proxy alone marks internetCheck, whichever proxy type follows.
                if (NetUtils.requiresWebProxy())
                {
                    internetCheck = true;
                }
                APIManager.ProxyTypes pType = APIManager.getCurrentProxyType();

                // In IE proxy mode, the proxy details are read only when a web proxy is required.
                if (pType == APIManager.ProxyTypes.IEProxy)
                {
                    lblCheckProxy.Invoke(new MethodInvoker(delegate { lblCheckProxy.Text = ""; }));
                    if (internetCheck)
                    {
                        lblCheckProxy.Invoke(new MethodInvoker(delegate { lblCheckProxy.Text = lblCheckProxy.Text + ""; }));
                        // The result is cast to WebProxy, so a proxy of another type throws, and
                        // the catch at the end handles it.
                        WebProxy oWebProxy = (WebProxy)NetUtils.getWebProxy();
                        if (oWebProxy != null)
                        {
                            // The file segment is added only when the proxy file path is
                            // non-empty, and then only its file name is shown.
                            var proxyFilePath = NetUtils.getProxyFilePath(oWebProxy);
                            lblCheckProxy.Invoke(
                                    new MethodInvoker(delegate
                                    {
                                        // Port is an int, and Concat's object overload formats it
                                        // as text. The text is built inside the Invoke so the
                                        // current label text is read on the UI thread.
                                        lblCheckProxy.Text = string.Concat(lblCheckProxy.Text,
                                                Environment.NewLine,
                                                "Host: ",
                                                oWebProxy.Address.Host,
                                                "Port: ",
                                                oWebProxy.Address.Port,
                                                (proxyFilePath.Length > 0 ? "File: " + FileSystemUtils.getFileNameFromPath(proxyFilePath) : ""),
                                                Environment.NewLine
                                            );
                                    })
                            );
                            internetCheck = true;
                        }
                        // proxyError is raised whenever a web proxy is required in IE mode,
                        // whether or not a proxy object was found.
                        proxyError = true;
                    }
                }
                else if (pType == APIManager.ProxyTypes.None)
                {
                    lblCheckProxy.Invoke(new MethodInvoker(delegate { lblCheckProxy.Text = Messages.guiConnectionProxyNone; }));
                    if (internetCheck)
                    {
                        lblCheckProxy.Invoke(new MethodInvoker(delegate { lblCheckProxy.Text = lblCheckProxy.Text + ""; }));
                    }
                }
                else if (pType == APIManager.ProxyTypes.Manual)
                {
                    lblCheckProxy.Invoke(new MethodInvoker(delegate { lblCheckProxy.Text = ""; }));
                    // For a manual proxy, internetCheck is raised only when getManualProxy returns
                    // a non-null proxy.
                    WebProxy oWebProxy = (WebProxy)APIManager.getManualProxy();
                    if (oWebProxy != null)
                    {
                        var proxyFilePath = NetUtils.getProxyFilePath(oWebProxy);
                        lblCheckProxy.Invoke(
                                new MethodInvoker(delegate
                                {
                                    lblCheckProxy.Text = string.Concat(lblCheckProxy.Text,
                                            Environment.NewLine,
                                            " Host: ",
                                            oWebProxy.Address.Host,
                                            " Port: ",
                                            oWebProxy.Address.Port,
                                            (proxyFilePath.Length > 0 ? "File: " + FileSystemUtils.getFileNameFromPath(proxyFilePath) : ""),
                                            Environment.NewLine
                                        );
                                })
                        );
                        internetCheck = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError("", "", "", "", ex);
            }
        }

        /// <summary>
        /// Only raises the flag. It does not wait for the worker, which stops at its next cancel
        /// checkpoint.
        /// </summary>
        private void frmAPIStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            cancel = true;
            
        }

        /// <summary>
        /// Builds the fixed layout. Stage rows sit 44 pixels apart, with icons at x = 15 and labels
        /// at x = 45, and the icons sit 5 pixels above their labels (49/54, 93/98, 137/142,
        /// 181/186). This method also wires the Shown and FormClosing handlers that drive the
        /// check. Each SetChildIndex(…, 0) moves a control to the front in turn, so imgCheckAPI
        /// ends frontmost. BeginInit/EndInit bracket the picture boxes' setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblIcons = new System.Windows.Forms.Label();
            this.ctlToolTip1 = new ctlToolTip();
            this.imgIconNormal = new System.Windows.Forms.PictureBox();
            this.imgIconConnecting = new System.Windows.Forms.PictureBox();
            this.imgIconError = new System.Windows.Forms.PictureBox();
            this.imgProgress = new System.Windows.Forms.PictureBox();
            this.lblRecommendadtion = new System.Windows.Forms.Label();
            this.lblCheckProxy = new System.Windows.Forms.Label();
            this.lblCheckDNS = new System.Windows.Forms.Label();
            this.lblCheckAPI = new System.Windows.Forms.Label();
            this.lblCheckInternet = new System.Windows.Forms.Label();
            this.imgCheckInternet = new System.Windows.Forms.PictureBox();
            this.imgCheckProxy = new System.Windows.Forms.PictureBox();
            this.imgCheckDNS = new System.Windows.Forms.PictureBox();
            this.imgCheckAPI = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgIconNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIconConnecting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIconError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckInternet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckProxy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckDNS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckAPI)).BeginInit();
            this.SuspendLayout();
            // 
            // lblIcons
            // 
            this.lblIcons.ForeColor = Color.FromArgb(120, 120, 120);
            this.lblIcons.Location = new Point(254, 281);
            this.lblIcons.Name = "lblIcons";
            this.lblIcons.Size = new Size(107, 19);
            this.lblIcons.TabIndex = 0;
            this.lblIcons.Text = "";
            this.lblIcons.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ctlToolTip1
            // 
            this.ctlToolTip1.BackColor = Color.White;
            this.ctlToolTip1.ForeColor = Color.FromArgb(51, 51, 51);
            this.ctlToolTip1.OwnerDraw = true;
            // 
            // imgIconNormal
            // 
            this.imgIconNormal.Image = Resources.cloud;
            this.imgIconNormal.Location = new Point(364, 279);
            this.imgIconNormal.Name = "imgIconNormal";
            this.imgIconNormal.Size = new Size(24, 24);
            this.imgIconNormal.TabIndex = 1;
            this.imgIconNormal.TabStop = false;
            // 
            // imgIconConnecting
            // 
            this.imgIconConnecting.Image = Resources.cloud_on_nonanimated;
            this.imgIconConnecting.Location = new Point(397, 279);
            this.imgIconConnecting.Name = "imgIconConnecting";
            this.imgIconConnecting.Size = new Size(24, 24);
            this.imgIconConnecting.TabIndex = 2;
            this.imgIconConnecting.TabStop = false;
            // 
            // imgIconError
            // 
            this.imgIconError.Image = Resources.cloud_error;
            this.imgIconError.Location = new Point(430, 279);
            this.imgIconError.Name = "imgIconError";
            this.imgIconError.Size = new Size(24, 24);
            this.imgIconError.TabIndex = 3;
            this.imgIconError.TabStop = false;
            // 
            // imgProgress
            // 
            this.imgProgress.Image = Resources.progresshorizontal;
            this.imgProgress.Location = new Point(13, 281);
            this.imgProgress.Name = "imgProgress";
            this.imgProgress.Size = new Size(220, 20);
            this.imgProgress.TabIndex = 4;
            this.imgProgress.TabStop = false;
            // 
            // lblRecommendadtion
            // 
            this.lblRecommendadtion.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblRecommendadtion.Location = new Point(45, 230);
            this.lblRecommendadtion.Name = "lblRecommendadtion";
            this.lblRecommendadtion.Size = new Size(411, 43);
            this.lblRecommendadtion.TabIndex = 5;
            this.lblRecommendadtion.Text = "";
            // 
            // lblCheckProxy
            // 
            this.lblCheckProxy.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblCheckProxy.Location = new Point(45, 98);
            this.lblCheckProxy.Name = "lblCheckProxy";
            this.lblCheckProxy.Size = new Size(411, 36);
            this.lblCheckProxy.TabIndex = 6;
            this.lblCheckProxy.Text = "";
            // 
            // lblCheckDNS
            // 
            this.lblCheckDNS.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblCheckDNS.Location = new Point(45, 142);
            this.lblCheckDNS.Name = "lblCheckDNS";
            this.lblCheckDNS.Size = new Size(411, 36);
            this.lblCheckDNS.TabIndex = 7;
            this.lblCheckDNS.Text = "";
            // 
            // lblCheckAPI
            // 
            this.lblCheckAPI.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblCheckAPI.Location = new Point(45, 186);
            this.lblCheckAPI.Name = "lblCheckAPI";
            this.lblCheckAPI.Size = new Size(411, 36);
            this.lblCheckAPI.TabIndex = 8;
            this.lblCheckAPI.Text = "";
            // 
            // lblCheckInternet
            // 
            this.lblCheckInternet.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblCheckInternet.Location = new Point(45, 54);
            this.lblCheckInternet.Name = "lblCheckInternet";
            this.lblCheckInternet.Size = new Size(411, 36);
            this.lblCheckInternet.TabIndex = 9;
            this.lblCheckInternet.Text = "";
            // 
            // imgCheckInternet
            // 
            this.imgCheckInternet.Image = Resources.good24;
            this.imgCheckInternet.Location = new Point(15, 49);
            this.imgCheckInternet.Name = "imgCheckInternet";
            this.imgCheckInternet.Size = new Size(24, 24);
            this.imgCheckInternet.TabIndex = 10;
            this.imgCheckInternet.TabStop = false;
            // 
            // imgCheckProxy
            // 
            this.imgCheckProxy.Image = Resources.statuscircle_loader;
            this.imgCheckProxy.Location = new Point(15, 93);
            this.imgCheckProxy.Name = "imgCheckProxy";
            this.imgCheckProxy.Size = new Size(24, 24);
            this.imgCheckProxy.TabIndex = 11;
            this.imgCheckProxy.TabStop = false;
            // 
            // imgCheckDNS
            // 
            this.imgCheckDNS.Image = Resources.statuscircle_loader;
            this.imgCheckDNS.Location = new Point(15, 137);
            this.imgCheckDNS.Name = "imgCheckDNS";
            this.imgCheckDNS.Size = new Size(24, 24);
            this.imgCheckDNS.TabIndex = 12;
            this.imgCheckDNS.TabStop = false;
            // 
            // imgCheckAPI
            // 
            this.imgCheckAPI.Image = Resources.statuscircle_loader;
            this.imgCheckAPI.Location = new Point(15, 181);
            this.imgCheckAPI.Name = "imgCheckAPI";
            this.imgCheckAPI.Size = new Size(24, 24);
            this.imgCheckAPI.TabIndex = 13;
            this.imgCheckAPI.TabStop = false;
            // 
            // frmAPIStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(472, 312);
            this.Controls.Add(this.imgCheckAPI);
            this.Controls.Add(this.imgCheckDNS);
            this.Controls.Add(this.imgCheckProxy);
            this.Controls.Add(this.imgCheckInternet);
            this.Controls.Add(this.lblCheckInternet);
            this.Controls.Add(this.lblCheckAPI);
            this.Controls.Add(this.lblCheckDNS);
            this.Controls.Add(this.lblCheckProxy);
            this.Controls.Add(this.lblRecommendadtion);
            this.Controls.Add(this.imgProgress);
            this.Controls.Add(this.imgIconError);
            this.Controls.Add(this.imgIconConnecting);
            this.Controls.Add(this.imgIconNormal);
            this.Controls.Add(this.lblIcons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAPIStatus";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAPIStatus_FormClosing);
            this.Shown += new System.EventHandler(this.frmAPIStatus_Shown);
            this.Controls.SetChildIndex(this.lblIcons, 0);
            this.Controls.SetChildIndex(this.imgIconNormal, 0);
            this.Controls.SetChildIndex(this.imgIconConnecting, 0);
            this.Controls.SetChildIndex(this.imgIconError, 0);
            this.Controls.SetChildIndex(this.imgProgress, 0);
            this.Controls.SetChildIndex(this.lblRecommendadtion, 0);
            this.Controls.SetChildIndex(this.lblCheckProxy, 0);
            this.Controls.SetChildIndex(this.lblCheckDNS, 0);
            this.Controls.SetChildIndex(this.lblCheckAPI, 0);
            this.Controls.SetChildIndex(this.lblCheckInternet, 0);
            this.Controls.SetChildIndex(this.imgCheckInternet, 0);
            this.Controls.SetChildIndex(this.imgCheckProxy, 0);
            this.Controls.SetChildIndex(this.imgCheckDNS, 0);
            this.Controls.SetChildIndex(this.imgCheckAPI, 0);
            ((System.ComponentModel.ISupportInitialize)(this.imgIconNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIconConnecting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIconError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckInternet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckProxy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckDNS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCheckAPI)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
