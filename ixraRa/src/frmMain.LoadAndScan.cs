/*
 * Builds the main window's extra controls and tools menu in code, and wires its paint, closing,
 * scan-engine and cloud-connection events. The startup load runs on a thread-pool thread.
 * LoadScanEngine walks three steps in order (engine, cloud check, quarantine list), sends each UI
 * change to the UI thread with Invoke, and stops at the first failed step. Starting a scan resets
 * the scan view on the UI thread and creates all control handles before calling frmMain_Load. The
 * remaining members are mostly thin forwarders to other form methods, plus helpers that marshal
 * Visible, Text and tooltip changes onto a control's thread.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;
using ixraRa.Extensions;

namespace ixraRa
{
    /// <summary>
    /// The main window's parts that the designer pieces name but no piece holds: its constructor, the
    /// load sequence, the handlers the designer wires, and the small helpers the other pieces call.
    /// </summary>
    internal partial class frmMain : frmBase
    {
        /// <summary>
        /// Prompt texts for closing the window while a scan runs; cClosing spells out what the Yes,
        /// No and Cancel answers of that prompt do.
        /// </summary>
        private readonly string cUserClosing = "A scan is running.";
        private readonly string cClosing = "Yes stops the scan and closes ixraRa, No stops the scan, Cancel goes on scanning.";
        private readonly string cWindowTitle = "ixraRa";

        internal frmMain(bool scanOnLoad)
        {
            // Only stored here; the constructor itself does not act on it.
            startScanOnLoad = scanOnLoad;
            // Must come before the lines below, which set properties on designer labels, the
            // tooltip, the graph and the quarantine link that exist only after
            // InitializeComponent.
            InitializeComponent();
            Text = cWindowTitle;
            lblStageScan.Text = "Scanning files";
            lblStageScanASEPs.Text = "Startup items";
            lblStageConnect.Text = "Connecting";
            lblStageAnalysis.Text = "Cloud lookup";
            lblStagePost.Text = "Processing";

            // Starts hidden and is shown by ShowOverlay around modal dialogs; a mouse down on it
            // goes to MoveForm, so the window can still be dragged while the overlay covers it.
            panelOverlay = new ctlDblBufferPictureBox { Visible = false, BackColor = Color.White };
            panelOverlay.MouseDown += panelOverlay_MouseDown;

            // Has a fixed position with no right anchor and starts hidden until showScanActiveMenu
            // reveals it; hovering goes to the same handler as entering.
            imgMenuHome = new ctlDblBufferPictureBox { Location = new Point(210, 17), Size = new Size(26, 26), Image = Properties.Resources.Dashboard_Menu_Home, Visible = false, Cursor = Cursors.Hand };
            AddMouseEnterHandler(imgMenuHome, new EventHandler(imgMenuHome_MouseEnter));
            AddMouseLeaveHandler(imgMenuHome, new EventHandler(imgMenuHome_MouseLeave));
            imgMenuHome.Click += imgMenuHome_Click;
            imgMenuHome.MouseDown += imgMenuHome_MouseDown;
            AddMouseHoverHandler(imgMenuHome, new EventHandler(imgMenuHome_MouseHover));

            // Anchored Top|Right, so it keeps its distance from the right edge when the window is
            // resized.
            imgMenuTools = new ctlDblBufferPictureBox { Location = new Point(520, 6), Size = new Size(26, 24), Image = Properties.Resources.toolbarMenu, Anchor = AnchorStyles.Top | AnchorStyles.Right, Cursor = Cursors.Hand };
            AddMouseEnterHandler(imgMenuTools, new EventHandler(imgMenuTools_MouseEnter));
            AddMouseLeaveHandler(imgMenuTools, new EventHandler(imgMenuTools_MouseLeave));
            imgMenuTools.Click += imgMenuTools_Click;
            imgMenuTools.MouseDown += imgMenuTools_MouseDown;
            AddMouseHoverHandler(imgMenuTools, new EventHandler(imgMenuTools_MouseHover));
            ctlToolTip1.SetToolTip(imgMenuTools, "Tools");

            // Sits 30 px left of the tools image (490 against 520) and starts hidden with the
            // connecting image; ShowCloudIcon in the load sequence reveals it after the connection
            // check.
            imgCloud = new ctlDblBufferPictureBox { Location = new Point(490, 6), Size = new Size(26, 24), Image = Properties.Resources.Cloud_On_Connecting, Anchor = AnchorStyles.Top | AnchorStyles.Right, Visible = false, Cursor = Cursors.Hand };
            AddMouseEnterHandler(imgCloud, new EventHandler(imgCloud_MouseEnter));
            AddMouseLeaveHandler(imgCloud, new EventHandler(imgCloud_MouseLeave));
            imgCloud.Click += imgCloud_Click;

            // Created in the components container, so it is disposed along with the form's other
            // components.
            menuTools = new ContextMenuStrip(components);
            // Each item gets its click handler and the shared hover handlers from menuItem.
            menuItemTools_Settings = menuItem("Settings", menuItemTools_Settings_Click);
            menuItemTools_ScheduleScan = menuItem("Scheduled Scan", menuItemTools_ScheduleScan_Click);
            menuItemTools_Exclusions = menuItem("Exclusions", menuItemTools_Exclusions_Click);
            menuItemTools_ProtectionSeparator = new ToolStripSeparator();
            menuItemTools_Protection = menuItem("Turn Off Protection", menuItemTools_Protection_Click);
            menuToolStripSeparatorTools1 = new ToolStripSeparator();
            menuItemTools_FileDetails = menuItem("Scan a File...", menuItemTools_FileDetails_Click);
            menuItemTools_ProcessDetails = menuItem("Scan a Process...", menuItemTools_ProcessDetails_Click);
            // Array order is display order: the separators split the settings group, the
            // protection item and the two on-demand scans.
            menuTools.Items.AddRange(new ToolStripItem[] { menuItemTools_Settings, menuItemTools_ScheduleScan, menuItemTools_Exclusions, menuItemTools_ProtectionSeparator, menuItemTools_Protection, menuToolStripSeparatorTools1, menuItemTools_FileDetails, menuItemTools_ProcessDetails });
            // None of the items sets an image, so the margin would only be empty space.
            menuTools.ShowImageMargin = false;
            menuTools.Opening += menuTools_Opening;
            menuTools.Closed += menuTools_Closed;

            // These are added after the designer's controls; the BringToFront calls lift them
            // above the designer's controls, and the last call leaves imgCloud on top.
            Controls.Add(imgMenuHome);
            Controls.Add(imgMenuTools);
            Controls.Add(imgCloud);
            imgMenuHome.BringToFront();
            imgMenuTools.BringToFront();
            imgCloud.BringToFront();

            // The handle is kept so that ScanThread can clear this line before each scan.
            GraphScan_LineHandle = graphScan.AddLine("Process", graphScan.Locker1Color);

            // Mono's LinkLabel shows a right-aligned text only where a left-aligned one would stand: the quarantine
            // link takes its text's width instead, its right edge kept where the designer puts it.
            int quarantineLinkMargin = ClientSize.Width - lnkHeaderQuarantine.Right;
            // The margin is measured first because turning AutoSize on can resize the link and
            // move its Right edge.
            lnkHeaderQuarantine.AutoSize = true;
            // Example: client width 560 and designer Right 540 give a margin of 20; when the text
            // makes the link 120 wide, Left becomes 560 - 20 - 120 = 420, and the right edge stays
            // at 540.
            lnkHeaderQuarantine.SizeChanged += delegate { lnkHeaderQuarantine.Left = ClientSize.Width - quarantineLinkMargin - lnkHeaderQuarantine.Width; };

            AddPaintHandler(panelMain, new PaintEventHandler(panelMain_Paint));
            AddPaintHandler(panelScanWelcome, new PaintEventHandler(panelScanWelcome_Paint));
            AddPaintHandler(panelLoadStatusTwoError, new PaintEventHandler(panelLoadStatusTwoError_Paint));
            AddFormClosingHandler(this, new FormClosingEventHandler(frmMain_FormClosing));

            // The engine and cloud events each go to a handler below that forwards to another form
            // method.
            AddBulkScanProgressHandler(new FileScanManager.BulkScanProgressEventHandler(FileScanManager_BulkScanProgress));
            AddBulkScanCompletedHandler(new FileScanManager.BulkScanCompletedEventHandler(FileScanManager_BulkScanCompleted));
            AddBulkScanDetectionHandler(new FileScanManager.BulkScanDetectionEventHandler(FileScanManager_BulkScanDetection));
            AddBulkScanStageHandler(new FileScanManager.BulkScanStageEventHandler(FileScanManager_BulkScanStage));
            AddBulkScanFileHandler(new FileScanManager.BulkScanFileEventHandler(FileScanManager_BulkScanFile));
            AddCloudConnectStartHandler(new APIManager.CloudConectStartEventHandler(APIManager_CloudConectStart));
            AddCloudConnectEndHandler(new APIManager.CloudConectEndEventHandler(APIManager_CloudConectEnd));
            AddCloudConnectErrorHandler(new APIManager.CloudConectErrorEventHandler(APIManager_CloudConectError));
        }

        /// <summary>
        /// Builds a tools menu item with dark grey text, its click handler, and hover handlers that
        /// reuse the close image's enter and leave look.
        /// </summary>
        private ToolStripMenuItem menuItem(string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text) { ForeColor = Color.FromArgb(51, 51, 51) };
            item.Click += click;
            item.MouseEnter += menuItemTools_MouseEnter;
            item.MouseLeave += menuItemTools_MouseLeave;
            return item;
        }

        #region Load sequence

        /// <summary>
        /// Queues the load on the pool so the UI thread stays free. The load's Invoke calls wait on
        /// the UI thread, so nothing on the UI thread may block waiting for this work.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(LoadThreadProc);
        }

        /// <summary>
        /// The three load steps (engine, cloud, quarantine), each with its spinner and then a tick or an
        /// error; a cloud error leaves the retry button, which runs this again. Then the home view.
        /// </summary>
        private void LoadScanEngine()
        {
            Invoke(new MethodInvoker(ShowSpinnerOne));
            // && short-circuits, so privileges are only requested after initialize succeeds; the
            // engine is keyed by an MD5 hash of Manager.UUID.
            bool engineReady = Manager.initialize(StringUtils.createMD5Hash(Manager.UUID), Manager.Products.Unknown) && Manager.enablePrivileges();
            Invoke(new MethodInvoker(HideSpinnerOne));
            // On failure, steps two and three are never started, and panelLoad stays up showing
            // the step one error.
            if (!engineReady)
            {
                Invoke(new MethodInvoker(SetStatusOneError));
                Invoke(new MethodInvoker(SetStatusOneErrorImage));
                return;
            }

            // Clears what an earlier failed attempt left behind (refresh button, error panel and
            // status picture) before this attempt's spinner starts.
            Invoke(new MethodInvoker(HideRefreshTwo));
            Invoke(new MethodInvoker(HideStatusTwoErrorPanel));
            Invoke(new MethodInvoker(HideStatusTwoPicture));
            Invoke(new MethodInvoker(ShowSpinnerTwo));
            // MethodInvoker takes no arguments, so the result and error code travel to the
            // UI-thread delegates in this object.
            ConnectionState connection = new ConnectionState { form = this };
            APIManager.resetAPI_URL();
            // canConnectToAPI writes its error code into connection.error through ref, and its
            // bool result becomes cannconnect.
            connection.cannconnect = APIManager.canConnectToAPI(ref connection.error, true);
            Invoke(new MethodInvoker(StopSpinnerTwo));
            Invoke(new MethodInvoker(connection.ShowConnectionStatus));
            // The cloud icon is shown whether or not the check succeeded.
            Invoke(new MethodInvoker(ShowCloudIcon));
            if (!connection.cannconnect)
            {
                // Counts failed attempts across retries; nothing in this method resets it.
                cannconnectRetries++;
                Invoke(new MethodInvoker(SetStatusTwoError));
                Invoke(new MethodInvoker(connection.ShowConnectionError));
                Invoke(new MethodInvoker(ShowStatusTwoErrorPanel));
                Invoke(new MethodInvoker(ShowRefreshTwo));
                // The error code is turned into message text for the cloud status.
                SetCloudError(APIManager.getConnectToAPIErrorMessage(connection.error));
                return;
            }
            Invoke(new MethodInvoker(SetStatusTwoOkayImage));
            Invoke(new MethodInvoker(ShowStatusTwoPicture));
            // Normal status with an empty message once the cloud is reachable.
            SetCloudIcon(CloudStatuses.Normal, "");

            Invoke(new MethodInvoker(ShowSpinnerThree));
            // The quarantine list is read here on the background thread, between spinner three's
            // show and hide.
            Quarantine.getQuarantinedGUIDs();
            Invoke(new MethodInvoker(HideSpinnerThree));
            Invoke(new MethodInvoker(ShowLoadComplete));

            var products = AntiMalwareProductUtils.getAntiMalwareProducts();
            // hasInfo is true with one or more products found. For example, a count of 0 picks the
            // "No other anti-malware products" text, and a count of 2 picks the heading text.
            hasInfo = products.Count > 0;
            AntiMalwareTextState antiMalware = new AntiMalwareTextState
            {
                connection = connection,
                text = hasInfo ? "Security products found on this computer:\n" : "No other anti-malware products were found."
            };
            Invoke(new MethodInvoker(antiMalware.ShowAntiMalwareText));
            // The final home-view changes run in one UI-thread delegate, so the load panel
            // disappears in the same step that the overview appears.
            Invoke(new MethodInvoker(delegate
            {
                lblInfoAntiMalwareHeader.Text = "Security Overview";
                ShowSecurityOverview();
                setQuarantineHeaderCount();
                panelLoad.Visible = false;
                ScanStateChanged(true, true);
            }));
        }

        /// <summary>
        /// Retry also runs on the pool, so the UI thread stays responsive during the new connection
        /// attempt.
        /// </summary>
        private void cmdLoadRefreshTwo_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(ReloadThreadProc);
        }

        /// <summary>Shows the date of the last scan as a link to its results, when a scan was kept.</summary>
        private void UpdateLastScanInfo()
        {
            DateTime lastScan = Settings.getSettingDateTime("LastBulkScanDate");
            // Hidden either when no date was saved (MinValue) or when the saved results file is
            // gone; File.Exists also returns false for a null or empty path. Example: a saved date
            // whose file was deleted still hides the link.
            if (lastScan == DateTime.MinValue || !System.IO.File.Exists(lastScanPath))
            {
                HideLastScanLink();
                return;
            }
            lblInfoLastScanHeader.Text = "Last scan:";
            ShowLastScanHeader();
            // Formats and shows the saved date.
            new LastScanState { form = this, LastBulkScanDate = lastScan }.ShowLastScanDate();
            ShowLastScanLink();
            EnableLastScanLink();
        }

        private string lastScanPath
        {
            // Read from the settings on every access, so a path saved after construction is seen
            // at once.
            get { return Settings.getSettingString("LastScanPath"); }
        }

        /// <summary>Opens the last scan's results; they are shown as results even when the scan before was cancelled.</summary>
        private void lnkInfoLastScan_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileScanManager.cancelBulkScan = false;
            // QueueUserWorkItem hands the callback a single object, so the form and path travel in
            // this state object and LoadResults runs on a pool thread.
            ResultsLoadState state = new ResultsLoadState { form = this, filepath = lastScanPath };
            ThreadPool.QueueUserWorkItem(state.LoadResults);
        }

        /// <summary>The message setCloudStatus was last given, before it adds the status and time to it.</summary>
        private string cloudStatusRawMessage;

        private void UpdateStatusCloud()
        {
            // Passes the raw message rather than the text on screen, so setCloudStatus builds the
            // status and time text afresh.
            setCloudStatus(currentCloudStatus, cloudStatusRawMessage);
        }

        private void SecurityOverview_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on the overview rebuilds its contents.
            UpdateSecurityOverview(octlSecurityOverview);
        }

        #endregion

        #region Scan

        /// <summary>Shows the scan view, then checks the cloud, offers an update and runs the bulk scan (frmMain_Load(object)).</summary>
        private void ScanThread(object state)
        {
            Invoke(new MethodInvoker(delegate
            {
                // Resets run on the UI thread because the labels, progress bar and graph belong to
                // it.
                totalDetections = 0;
                // Clears any cancel request left over from an earlier scan, so the new scan is not
                // stopped at once.
                FileScanManager.cancelBulkScan = false;
                // All five stage labels start hidden and white, so each stage is revealed as it is
                // reached.
                foreach (Label stage in new Label[] { lblStageScan, lblStageScanASEPs, lblStageConnect, lblStageAnalysis, lblStagePost })
                {
                    stage.Visible = false;
                    stage.ForeColor = Color.White;
                }
                lblStatusDetection.Text = "";
                ctlProgress1.Percent = 0;
                GraphScan_LineHandle.Clear();
                panelLoad.Visible = false;
                panelScan.Visible = true;
                panelScan.BringToFront();
                // Runs after panelScan is shown and brought to front, so every control the scan
                // updates has a handle before the background work invokes on it.
                CreateHandles(this);
            }));
            // Called on this thread after Invoke returns (Invoke waits for the delegate);
            // frmMain_Load queues LoadThreadProc on the pool, with state passed as the sender.
            frmMain_Load(state);
        }

        /// <summary>
        /// Creates the window handles of the control and of all it holds, here on the UI thread: the scan thread invokes
        /// on them, and under Mono an Invoke on a control without a handle creates it on the calling thread, after which
        /// Invokes from another thread never arrive.
        /// </summary>
        private static void CreateHandles(Control control)
        {
            // Depth-first: each parent's handle is created before its children's.
            GetHandle(control);
            foreach (Control child in control.Controls)
            {
                CreateHandles(child);
            }
        }

        internal void StartScan()
        {
            // Goes through the same path as a click on the scan button.
            cmdScan_Click(this, EventArgs.Empty);
        }

        private void scanComplete()
        {
            // Compare the load sequence, which passes true, true.
            ScanStateChanged(false, true);
        }

        private void FileScanManager_BulkScanProgress(int percent, object item)
        {
            // The item is cast to string, so any other type throws InvalidCastException.
            BulkScan_ScanProgressUpdate(percent, (string)item);
        }

        private void FileScanManager_BulkScanCompleted()
        {
            ClearFileScanProgress();
        }

        private void FileScanManager_BulkScanDetection(object fileObject)
        {
            // The cast throws InvalidCastException if the engine passes anything other than a
            // FileObject.
            CloudStateChanged((FileObject)fileObject);
        }

        private void FileScanManager_BulkScanStage(FileScanManager.stageBulkScan stage)
        {
            BulkScan_StageUpdate(stage);
        }

        private void FileScanManager_BulkScanFile(FileObject file, bool reset)
        {
            BulkScan_OnProcessFile(file, reset);
        }

        private void updateFileProgress(ctlProgress progress, FileScanManager.stageBulkScan stage)
        {
            SetProgressStage(progress, stage);
        }

        private static int KB(long kiloBytes)
        {
            // Clamps large sizes: 3,000,000,000 becomes 2,147,483,647. Negative values pass
            // through unchanged.
            return (int)Math.Min(kiloBytes, int.MaxValue);
        }

        private string GetScanSummary()
        {
            // N0 groups digits by the current culture with no decimals, e.g. 12345 becomes
            // "12,345" under en-US. The leading space lets the summary be appended to other text.
            return string.Format(" Files: {0:N0}, processes: {1:N0}, modules: {2:N0}, startup items: {3:N0}.", oResultsBulkScan.statFilesCount, oResultsBulkScan.statProcessesCount, oResultsBulkScan.statModulesCount, oResultsBulkScan.statASEPsCount);
        }

        private void HideScanPanels()
        {
            panelScan.Visible = false;
            panelLoad.Visible = false;
            panelScanWelcome.Visible = false;
        }

        private void ShowScanWelcome()
        {
            panelScanWelcome.Visible = true;
            cmdScan.Visible = true;
        }

        private void octlScanResults_MouseClick(object sender, MouseEventArgs e)
        {
            octlScanResults.Focus();
        }

        internal void showScanActiveMenu()
        {
            // Safe to call from the scan thread, because the change is marshalled onto the image's
            // thread.
            invokeControlFromThread(imgMenuHome, delegate { imgMenuHome.Visible = true; });
        }

        internal void RefreshProShieldStatus()
        {
            // Only refreshes the quarantine count in the header.
            setQuarantineHeaderCount();
        }

        #endregion

        #region Update

        /// <summary>Whether to look for a newer version now (the "CheckForUpdates" setting, unless forced).</summary>
        private bool canUpdate(bool force, bool silent)
        {
            // force goes straight to Program.ShouldCheckForUpdates.
            return Program.ShouldCheckForUpdates(force);
        }

        /// <summary>Offers the cloud's newer version, when there is one, and downloads it in frmUpdate.</summary>
        internal sealed class CheckForUpdate
        {
            /// <summary>
            /// The version string as the cloud reported it.
            /// </summary>
            internal string version;
            internal frmMain form;

            internal void SelfRun()
            {
                Version latest;
                if (!Version.TryParse(version, out latest) || latest <= System.Reflection.Assembly.GetExecutingAssembly().GetName().Version)
                {
                    return;
                }
                // Any answer but Yes ends the check without downloading.
                if (form.ShowMessageBox("Version " + latest + " of ixraRa is available. Download and install it now?", "Update available", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, MessageBoxIcon.Question, false) != DialogResult.Yes)
                {
                    return;
                }
                // using disposes the dialog once it closes; the overlay covers the main window
                // only while the dialog is open.
                using (frmUpdate update = new frmUpdate())
                {
                    update.DownloadURL = APIManager.API_UpdateURL;
                    // The download goes to the temp folder as, for example, "ixraRa-update-2.2",
                    // with no extension.
                    update.DownloadFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ixraRa-update-" + latest);
                    form.ShowOverlay();
                    update.ShowDialog(form);
                    form.HideOverlay();
                }
            }
        }

        internal void PerformUpdate()
        {
            // Fetches the version from the cloud and runs the check on the calling thread, so the
            // question box appears over this form.
            new CheckForUpdate { version = APIManager.getClientVersion(), form = this }.SelfRun();
        }

        #endregion

        #region Cloud status

        private void SetCloudIcon(CloudStatuses status, string message)
        {
            setCloudStatus(status, message);
        }

        private void cloudStatusChanged(CloudStatuses status, string message)
        {
            setCloudStatus(status, message);
        }

        private void APIManager_CloudConectStart()
        {
            // A connection attempt starts with empty cloud info, which is cleared again when it
            // ends.
            SetCloudInfo("");
        }

        private void APIManager_CloudConectEnd()
        {
            ClearCloudInfo();
        }

        private void APIManager_CloudConectError(string message)
        {
            SetCloudError(message);
        }

        private void imgCloud_Click(object sender, EventArgs e)
        {
            OnCloudStatusClick(sender, e);
        }

        private string getConnectionErrorDetails()
        {
            // Starts as None and is filled in by a fresh check that passes false where the load
            // sequence passes true; only the message for that error code is returned, and the bool
            // result is dropped.
            APIManager.canConnectToAPI_Errors error = APIManager.canConnectToAPI_Errors.None;
            APIManager.canConnectToAPI(ref error, false);
            return APIManager.getConnectToAPIErrorMessage(error);
        }

        #endregion

        #region Quarantine, tools and window

        private void lnkHeaderQuarantine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link and the label share one click handler.
            lblHeaderQuarantine_Click(sender, e);
        }

        private void prepareQuarantineDialog()
        {
            // Wait cursor until updateQuarantineHeaderLink restores the default and refreshes the
            // count.
            Cursor = Cursors.WaitCursor;
        }

        private void updateQuarantineHeaderLink()
        {
            Cursor = Cursors.Default;
            setQuarantineHeaderCount();
        }

        private static Color[] getVistedLinkColors()
        {
            // Entry 0 is the normal colour and entry 1 the active colour; the visited and
            // unvisited sets differ only in entry 0.
            return new Color[] { Color.FromArgb(140, 140, 140), Color.FromArgb(100, 100, 100) };
        }

        private static Color[] getUnVistedLinkColors()
        {
            return new Color[] { Color.FromArgb(51, 51, 51), Color.FromArgb(100, 100, 100) };
        }

        private static void setLinkColors(LinkLabel link, Color[] colors)
        {
            // The visited colour is set equal to the link colour, so visiting a link does not
            // change its look; colors needs at least two entries.
            link.LinkColor = colors[0];
            link.VisitedLinkColor = colors[0];
            link.ActiveLinkColor = colors[1];
        }

        private void menuItemTools_FileDetails_Click(object sender, EventArgs e)
        {
            // The menu item and StartFileScan open the same file details path.
            ShowFileDetails_Click(sender, e);
        }

        private void menuItemTools_ProcessDetails_Click(object sender, EventArgs e)
        {
            ShowProcessDetails_Click(sender, e);
        }

        internal void StartFileScan()
        {
            ShowFileDetails_Click(this, EventArgs.Empty);
        }

        internal void StartProcessScan()
        {
            ShowProcessDetails_Click(this, EventArgs.Empty);
        }

        private void menuItemTools_MouseEnter(object sender, EventArgs e)
        {
            // Menu items share the close image's hover look.
            imgClose_MouseEnter(sender, e);
        }

        private void menuItemTools_MouseLeave(object sender, EventArgs e)
        {
            imgClose_MouseLeave(sender, e);
        }

        private void imgMenuTools_MouseHover(object sender, EventArgs e)
        {
            // Hover is treated like entering, so the hover look comes back if it was lost.
            imgMenuTools_MouseEnter(sender, e);
        }

        private void imgMenuHome_MouseEnter(object sender, EventArgs e)
        {
            imgMenu_MouseEnter(sender, e);
        }

        private void imgMenuHome_MouseHover(object sender, EventArgs e)
        {
            imgMenu_MouseEnter(sender, e);
        }

        private void imgMenuHome_MouseLeave(object sender, EventArgs e)
        {
            frmMain_MouseLeave(sender, e);
        }

        private void imgMenuHome_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse down calls the leave handler, so the hover look is cleared before the click
            // runs.
            imgMenu_MouseLeave(sender, e);
        }

        private void cmdHeaderHelp_Click(object sender, EventArgs e)
        {
            menuItemHelp_About_Click(sender, e);
        }

        private void dragForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Each of these drag handlers ends in FrmBase_MouseDown through MoveForm.
            MoveForm(sender, e);
        }

        private void content_MouseDown(object sender, MouseEventArgs e)
        {
            MoveForm(sender, e);
        }

        private void panelOverlay_MouseDown(object sender, MouseEventArgs e)
        {
            MoveForm(sender, e);
        }

        private void pictLogo_MouseDown(object sender, MouseEventArgs e)
        {
            imgLogo_MouseDown(sender, e);
        }

        private void panelHeaderSignature_MouseDown(object sender, MouseEventArgs e)
        {
            panelHeader_MouseDown(sender, e);
        }

        private void MoveForm(object sender, MouseEventArgs e)
        {
            FrmBase_MouseDown(sender, e);
        }

        private void CreateFormHandle()
        {
            // Forces the window handle to exist even while the form is not shown.
            CreateHandle();
        }

        private void BeginModal()
        {
            ShowOverlay();
        }

        private void EndModal()
        {
            HideOverlay();
        }

        private void BringWindowToFront()
        {
            ShowActivated();
        }

        private bool IsInTray()
        {
            // A hidden window counts as being in the tray.
            return !Visible;
        }

        private void LeaveTray()
        {
            ShowActivated();
        }

        internal void ExitApplication()
        {
            // Close raises FormClosing, which the constructor wired to frmMain_FormClosing, so
            // exiting takes the same path as closing the window.
            Close();
        }

        #endregion

        #region Message boxes and errors

        private DialogResult showMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool centerDesktop)
        {
            // These overloads all forward to ShowMessageBox with their arguments unchanged.
            return ShowMessageBox(text, caption, buttons, defaultButton, icon, centerDesktop);
        }

        internal DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool centerDesktop)
        {
            return ShowMessageBox(text, caption, buttons, defaultButton, icon, centerDesktop);
        }

        internal DialogResult showMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool centerDesktop)
        {
            return ShowMessageBox(text, caption, buttons, defaultButton, icon, centerDesktop);
        }

        /// <summary>
        /// Takes caption before text and swaps them back for ShowMessageBox.
        /// </summary>
        internal DialogResult ShowCustomMessageBox(string caption, string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, bool centerDesktop)
        {
            return ShowMessageBox(text, caption, buttons, defaultButton, icon, centerDesktop);
        }

        /// <summary>A message box over this window with an OK button, as the file details window reports its errors.</summary>
        internal DialogResult ShowDialog(string caption, string text, bool centerDesktop)
        {
            return ShowMessageBox(text, caption, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Error, centerDesktop);
        }

        private void HandleException(string source, string method, string caption, string details, Exception ex)
        {
            // Reports through MessageHandler, while writeError only logs through LogManager.
            MessageHandler.HandleException(source, method, caption, details, ex);
        }

        private static void writeError(string source, string method, string caption, string details, Exception ex)
        {
            LogManager.logError(source, method, caption, details, ex);
        }

        #endregion

        #region Thread-safe control helpers

        private static bool isControlHandleCreated(Control control)
        {
            // True once the control has a window handle; Invoke needs a handle to reach the right
            // thread.
            return control.IsHandleCreated;
        }

        private static void invokeControlFromThread(Control control, MethodInvoker method)
        {
            // IDMInvoke is this program's extension method; the helpers below wrap their change in
            // a delegate and pass it here.
            control.IDMInvoke(method);
        }

        private static void setControlVisible(Control control, bool visible)
        {
            // The control and the value are captured by the lambda, so the assignment happens on
            // the control's thread.
            invokeControlFromThread(control, delegate { control.Visible = visible; });
        }

        private static void setControlText(Control control, string text)
        {
            invokeControlFromThread(control, delegate { control.Text = text; });
        }

        private static void setControlToolTip(ctlToolTip toolTip, Control control, string text)
        {
            invokeControlFromThread(control, delegate { toolTip.SetToolTip(control, text); });
        }

        #endregion
    }
}
