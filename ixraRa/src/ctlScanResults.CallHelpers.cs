/*
 * Builds and drives the statistics view of the scan-results control. InitializeStatsView first
 * creates the designer controls, then routes mouse-wheel events from the listed child controls
 * back through this control. It also fills the status labels according to the saved scan mode.
 * Scan statistics from other threads are marshalled onto the UI thread through Invoke into
 * UpdateUI, and each result dictionary becomes one ctlScanResults_Item in pnlStats. The static
 * helpers each cast their object arguments to a concrete WinForms or engine type and perform a
 * single property set, event wiring or call, so a wrongly typed argument fails with
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

using ParameterizedThreadStart = System.Threading.ParameterizedThreadStart;

namespace ixraRa
{
    internal partial class ctlScanResults : UserControl
    {
        /// <summary>
        /// Must run before anything else touches the designer fields, because
        /// InitializeStatsComponent is what creates every control referenced below; calling it
        /// later would hit null fields.
        /// </summary>
        private void InitializeStatsView()
        {
            InitializeStatsComponent();
            // The control itself becomes transparent, while the labels in the list below are
            // painted white one by one.
            this.BackColor = GetTransparentColor();

            // Setting LinkVisited to false makes lnkDetails draw with LinkColor rather than
            // VisitedLinkColor when it first appears.
            this.lnkDetails.LinkVisited = false;

            // These controls get both the wheel forwarding and the white background. The picture
            // boxes and the other panels are not in the list, so they keep their designer colours
            // and handle their own wheel events.
            System.Windows.Forms.Control[] controls = new System.Windows.Forms.Control[]
            {
                this.lblTotalCount,
                this.lblScanTime,
                this.lnkDetails,
                this.lblUnMalContent,
                this.lblUnsupportedContent, 
                this.lblCleanCount,
                this.lblMalContent,
                this.lblCompressedContent,
                this.lblPUPContent,
                this.lblCertificatesContent,
                this.lblUnMal,
                this.lblUnsupported,
                this.lblGoHerdFree,
                this.lblBottomLine,
                this.lblTotal,
                this.lblClean,
                this.lblTotalMalware,
                this.lblMimic,
                this.lblCompressed,
                this.lblCertificates,
                this.lblPUP,
                this.flpBottom,
                this.lblItemCount,
                this.lblScanPath
            };

            foreach (Control ctl in controls)
            {
                // Without this, a wheel event raised on one of these labels stays with that label
                // and never reaches this control's scrolling logic.
                ctl.MouseWheel += ctlScanResults_MouseWheel;
                ctl.BackColor = GetWhiteColor();
            }

            // This line must come after the loop, which has just painted flpBottom white; moving
            // it earlier would leave the panel white.
            this.flpBottom.BackColor = System.Drawing.Color.Transparent;
            
            // Each known mode sets the two status labels. Any other mode leaves both labels with
            // their designer values, which means empty text. FileScan shows the same texts as
            // FolderScan but also hides pbModule.
            if(ixraRa.Properties.Settings.Default.ScanMode == Scanner.sScanMode.QuickScan)
            {
                this.lblItemCount.Text = IxraRaUIStrings.ScanningDownloads;
                this.lblScanPath.Text = IxraRaUIStrings.QuickScanToolTipText;
            }
            else if (ixraRa.Properties.Settings.Default.ScanMode == Scanner.sScanMode.FolderScan)
            {
                this.lblItemCount.Text = IxraRaUIStrings.ScanningUserSelectedFolder;
                // Uses the property below, so a saved path that matches the current directory
                // ignoring case is shown with the current directory's casing.
                this.lblScanPath.Text = CurrentScanPath;
            }
            else if (ixraRa.Properties.Settings.Default.ScanMode == Scanner.sScanMode.MemoryScan)
            {
                this.lblItemCount.Text = IxraRaUIStrings.ScanningMemory;
                this.lblScanPath.Text = IxraRaUIStrings.MemoryScanToolTipText;
            }
            else if (ixraRa.Properties.Settings.Default.ScanMode == Scanner.sScanMode.FileScan)
            {
                this.lblItemCount.Text = IxraRaUIStrings.ScanningUserSelectedFolder;
                this.lblScanPath.Text = CurrentScanPath;
                pbModule.Visible = false;
            }

            // These repeat the designer values: a 5000 ms (5 s) pop delay and immediate showing
            // and reshowing. With OwnerDraw on, the tooltip's content is painted by a Draw event
            // handler.
            ttLargeScroll.AutoPopDelay = 5000;
            ttLargeScroll.InitialDelay = 0;
            ttLargeScroll.OwnerDraw = true;
            ttLargeScroll.ReshowDelay = 0;
        }

        /// <summary>
        /// e.Location is relative to the sender, so it is converted to screen coordinates and then
        /// to this control's client coordinates. For example, with the designer layout, point (5,3)
        /// on lblScanTime, which sits at (70,0) inside panel1 docked at (0,0), becomes (75,3). If
        /// the sender is not a Control, its location is treated as already being in screen
        /// coordinates.
        /// </summary>
        private void ctlScanResults_MouseWheel(object sender, MouseEventArgs e)
        {
            Point relative = sender is Control ? (sender as Control).PointToScreen(e.Location)
                       : e.Location;
            relative = this.PointToClient(relative);
            MouseEventArgs me = new MouseEventArgs(e.Button, e.Clicks, relative.X, relative.Y, e.Delta);
            OnMouseWheel(me);
        }

        /// <summary>
        /// A static event, so it is shared by every ctlScanResults instance; a subscriber stays
        /// attached until it is removed explicitly.
        /// </summary>
        public delegate void CloseLblClickedHandler(object sender, IxraRaStatEventObject e);
        public static event CloseLblClickedHandler OnCloseLblClicked;

        /// <summary>
        /// These delegate types match the BackgroundWorker event signatures, which lets UpdateUI be
        /// wrapped and passed to Control.Invoke.
        /// </summary>
        public delegate void BackgroundWorker_DoWorkCallback(object sender, DoWorkEventArgs e);
        public delegate void BackgroundWorker_RunWorkerCompletedCallback(object sender, RunWorkerCompletedEventArgs e);


        public delegate void QuarantinedClickedHandler(object sender, EventArgs e);
        public static event QuarantinedClickedHandler OnQuarantineClicked;


        /// <summary>
        /// Invoke blocks the calling thread until UpdateUI has run on the UI thread. The statistic
        /// travels as the Result of a RunWorkerCompletedEventArgs with no error, not cancelled, and
        /// a null sender. A null statObj fails the type test, so nothing is done. Invoke throws if
        /// the control's window handle does not exist.
        /// </summary>
        private void OnScanStatReceived(IxraRaStatEventObject statObj)
        {
            if (statObj is IxraRaStatEventObject)
            {
                BackgroundWorker_RunWorkerCompletedCallback d = new BackgroundWorker_RunWorkerCompletedCallback(UpdateUI);
                this.Invoke(d, new object[] {null, new RunWorkerCompletedEventArgs(statObj, null, false)});
            }
        }

        /// <summary>
        /// The sender must be a resultsBulkScan, otherwise the cast throws. The logged message is
        /// ScanResultUrlError followed by the result's scanResultPath, and the result's
        /// scanResultError is passed as the exception.
        /// </summary>
        private static void OnLogError(object sender, EventArgs eventArgs)
        {
            Reason.mpEngine.FileScanManager.resultsBulkScan results = (Reason.mpEngine.FileScanManager.resultsBulkScan)sender;
            LogManager.logError(IxraRaUIStrings.ScanResultsError, string.Concat(IxraRaUIStrings.ScanResultUrlError, results.scanResultPath), IxraRaUIStrings.ScanResults, Manager.CurrentDirectory, results.scanResultError);
        }

        #region Functions

        /// <summary>
        /// The saved LastScanPath is compared with the engine's current directory
        /// case-insensitively. For example, a saved "C:\Scan" against a current "c:\scan" returns
        /// "c:\scan"; any other saved path is returned as stored. A null LastScanPath makes ToLower
        /// throw.
        /// </summary>
        private string CurrentScanPath
        {
            get
            {
                var dir = Manager.CurrentDirectory;
                if (ixraRa.Properties.Settings.Default.LastScanPath.ToLower().Equals(dir.ToLower()))
                    return dir;
                return ixraRa.Properties.Settings.Default.LastScanPath;
            }
            set { }
        }

        public void Populate(double fileCount, Scanner.sScanMode scanmode, Reason.mpEngine.FileScanManager.resultsBulkScan results, CancellationToken token, string lastScanDescription = "")
        {
        }

        /// <summary>
        /// The restart runs on a new Thread, which is a foreground thread by default, so the
        /// process stays alive until Restart returns.
        /// </summary>
        private void RestartAfterRootKitClean()
        {
            ixraRaRestart t = new ixraRaRestart(IxraRaUIStrings.RootKitCleanFinished);
            if(t != null)
            {                        
                Thread NextThread = new Thread(new ThreadStart(t.Restart));
                NextThread.Start();
            }
        }

        /// <summary>
        /// Adds one item control per result dictionary to pnlStats, after any items already there.
        /// A failure in the constructor or in Add is logged and swallowed, so a caller adding many
        /// items carries on. The log text ends with the dictionary's size; for example, 3 entries
        /// gives "3 items loaded.".
        /// </summary>
        private void AddResultItem(Dictionary<string, string> results)
        {
            try
            {
                var cntrl = new ctlScanResults_Item(results);                
                pnlStats.Controls.Add(cntrl);                
            }
            catch (Exception ex)
            {
                LogError(ConcatStrings(IxraRaUIStrings.ScanResultHeaderError, Environment.MachineName), ConcatStrings(IxraRaUIStrings.ScanResultData, string.Concat(GetDictionaryCount(results).ToString(), " items loaded.")), IxraRaUIStrings.ScanResults, CurrentScanPath, ex);
            }


        }

        #endregion

        #region Helpers

        /// <summary>
        /// Each helper casts its object arguments before use: a wrong type throws
        /// InvalidCastException, and a null control passes the cast but throws
        /// NullReferenceException on the member access.
        /// </summary>
        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        internal static void SetControlTabIndex(object control, int tabIndex)
        {
            ((Control)control).TabIndex = tabIndex;
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static void SetControlAnchor(object control, AnchorStyles anchor)
        {
            ((Control)control).Anchor = anchor;
        }

        /// <summary>
        /// Returns the control's live ControlCollection, so adding to or removing from the result
        /// changes the control itself; GetOwnControls does the same.
        /// </summary>
        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// The collection must be a Control.ControlCollection, such as the one returned by
        /// GetChildControls; adding a control there makes its owner the new parent.
        /// </summary>
        internal static void AddChildControl(object collection, object control)
        {
            ((Control.ControlCollection)collection).Add((Control)control);
        }

        /// <summary>
        /// Uses System.Resources.ResourceManager, whose GetString returns null when no resource has
        /// that name.
        /// </summary>
        internal static object GetResourceString(object manager, object name)
        {
            return ((System.Resources.ResourceManager)manager).GetString((string)name);
        }

        internal static void SetLabelTextAlign(object label, ContentAlignment alignment)
        {
            ((Label)label).TextAlign = alignment;
        }

        internal static void SetActiveLinkColor(object link, Color color)
        {
            ((LinkLabel)link).ActiveLinkColor = color;
        }

        internal static void SetDisabledLinkColor(object link, Color color)
        {
            ((LinkLabel)link).DisabledLinkColor = color;
        }

        internal static void SetLinkBehavior(object link, LinkBehavior behavior)
        {
            ((LinkLabel)link).LinkBehavior = behavior;
        }

        internal static void SetLinkColor(object link, Color color)
        {
            ((LinkLabel)link).LinkColor = color;
        }

        internal static void SetControlMargin(object control, Padding margin)
        {
            ((Control)control).Margin = margin;
        }

        internal static void SetLabelTabStop(object label, bool tabStop)
        {
            ((Label)label).TabStop = tabStop;
        }

        internal static void SetVisitedLinkColor(object link, Color color)
        {
            ((LinkLabel)link).VisitedLinkColor = color;
        }

        /// <summary>
        /// The handler must be a LinkLabelLinkClickedEventHandler; any other delegate type fails
        /// the cast even if its signature matches.
        /// </summary>
        internal static void AddLinkClickedHandler(object link, object handler)
        {
            ((LinkLabel)link).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
        }

        internal static void SetFlowDirection(object panel, FlowDirection direction)
        {
            ((FlowLayoutPanel)panel).FlowDirection = direction;
        }

        internal static void SetWrapContents(object panel, bool wrap)
        {
            ((FlowLayoutPanel)panel).WrapContents = wrap;
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static void SetControlPadding(object control, Padding padding)
        {
            ((Control)control).Padding = padding;
        }

        internal static void SetControlVisible(object control, bool visible)
        {
            ((Control)control).Visible = visible;
        }

        internal static void SetControlDock(object control, DockStyle dock)
        {
            ((Control)control).Dock = dock;
        }

        /// <summary>
        /// Returns the same resource that the designer assigns to pbxXButton and pbxFooter.
        /// </summary>
        internal static object GetProgressHorizontalImage()
        {
            return ixraRa.Properties.Resources.progresshorizontal;
        }

        internal static void SetPictureImage(object picture, object image)
        {
            ((PictureBox)picture).Image = (Image)image;
        }

        internal static void SetPictureTabIndex(object picture, int tabIndex)
        {
            ((PictureBox)picture).TabIndex = tabIndex;
        }

        internal static void SetPictureTabStop(object picture, bool tabStop)
        {
            ((PictureBox)picture).TabStop = tabStop;
        }

        internal static void SetLabelAutoEllipsis(object label, bool autoEllipsis)
        {
            ((Label)label).AutoEllipsis = autoEllipsis;
        }

        internal static void SetAutoScroll(object control, bool autoScroll)
        {
            ((ScrollableControl)control).AutoScroll = autoScroll;
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void AddResizeHandler(object control, object handler)
        {
            ((Control)control).Resize += (EventHandler)handler;
        }

        internal static void SetAutoScaleMode(object control, AutoScaleMode mode)
        {
            ((ContainerControl)control).AutoScaleMode = mode;
        }

        internal static object GetOwnControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void SetOwnName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetOwnSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        /// <summary>
        /// Pairs with an earlier SuspendLayout; passing false defers the pending layout until
        /// PerformChildLayout or a later layout pass. ResumeOwnLayout is identical.
        /// </summary>
        internal static void ResumeChildLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformChildLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Closes a BeginInit on an ISupportInitialize component, as the designer does for each
        /// PictureBox.
        /// </summary>
        internal static void EndInitialization(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        internal static void ResumeOwnLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformOwnLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static bool ReturnTrue()
        {
            return true;
        }

        internal static bool ReturnFalse()
        {
            return false;
        }

        internal static void InitializeRuntime()
        {
            eNTBWeICFVKVYfGbsc.e1ixUHfYEqqdo6H67a.CyLY3TkzKUhuq();
        }

        /// <summary>
        /// DoubleBuffered is protected on Control, so it can only be set through a ctlScanResults
        /// reference from inside this class; any other control type fails the cast.
        /// </summary>
        internal static void SetDoubleBuffered(object control, bool doubleBuffered)
        {
            ((ctlScanResults)control).DoubleBuffered = doubleBuffered;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        /// <summary>
        /// The unqualified ResourceManager here is not System.Resources.ResourceManager, which is
        /// not imported; it is the type exposing the Font_Default properties. The three following
        /// getters use it the same way.
        /// </summary>
        internal static object GetDefaultMinus1Font(object manager)
        {
            return ((ResourceManager)manager).Font_Default_Minus1;
        }

        internal static object GetDefaultFont(object manager)
        {
            return ((ResourceManager)manager).Font_Default;
        }

        internal static object GetDefaultPlus1BoldFont(object manager)
        {
            return ((ResourceManager)manager).Font_Default_Plus1_Bold;
        }

        internal static object GetDefaultPlus4Font(object manager)
        {
            return ((ResourceManager)manager).Font_Default_Plus4;
        }

        /// <summary>
        /// Sets the fg field of ctlButton; the designer sets it to false on both btnQuarantined and
        /// btnCancel.
        /// </summary>
        internal static void SetButtonFlag(object button, bool value)
        {
            ((ctlButton)button).fg = value;
        }

        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static int GetControlWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static int GetOwnWidth(object control)
        {
            return ((Control)control).Width;
        }

        internal static void SetToolTipAutoPopDelay(object toolTip, int delay)
        {
            ((ToolTip)toolTip).AutoPopDelay = delay;
        }

        internal static void SetToolTipInitialDelay(object toolTip, int delay)
        {
            ((ToolTip)toolTip).InitialDelay = delay;
        }

        internal static void SetToolTipOwnerDraw(object toolTip, bool ownerDraw)
        {
            ((ToolTip)toolTip).OwnerDraw = ownerDraw;
        }

        internal static void SetToolTipReshowDelay(object toolTip, int delay)
        {
            ((ToolTip)toolTip).ReshowDelay = delay;
        }

        /// <summary>
        /// Null strings and a null exception pass through the casts unchanged; any non-string
        /// header, message, source or path throws InvalidCastException.
        /// </summary>
        internal static void LogError(object header, object message, object source, object path, object exception)
        {
            Reason.mpEngine.LogManager.logError((string)header, (string)message, (string)source, (string)path, (Exception)exception);
        }

        internal static bool IsControlDisposed(object control)
        {
            return ((Control)control).IsDisposed;
        }

        /// <summary>
        /// Removes the handler only if an equal delegate, meaning the same target and method, was
        /// attached; otherwise it does nothing.
        /// </summary>
        internal static void RemoveClickHandler(object control, object handler)
        {
            ((Control)control).Click -= (EventHandler)handler;
        }

        internal static void DisposeComponent(object component)
        {
            ((Component)component).Dispose();
        }

        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Calls the UserControl implementation of Dispose(bool) directly, bypassing any override
        /// declared in this class.
        /// </summary>
        private void DisposeBase(bool disposing)
        {
            base.Dispose(disposing);
        }

        internal static DateTime GetSettingDateTime(object name)
        {
            return Reason.mpEngine.Settings.getSettingDateTime((string)name);
        }

        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// The comparison is strict, so two equal times give false.
        /// </summary>
        internal static bool IsLater(DateTime first, DateTime second)
        {
            return first > second;
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so ConcatStrings(null, "x") returns "x".
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static object ConcatStringArray(object values)
        {
            return string.Concat((string[])values);
        }

        internal static int GetDictionaryCount(object dictionary)
        {
            return ((Dictionary<string, string>)dictionary).Count;
        }

        internal static object GetControlText(object control)
        {
            return ((Control)control).Text;
        }

        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static object GetNewLine()
        {
            return Environment.NewLine;
        }

        internal static void SetControlToolTip(object toolTip, object control, object text)
        {
            ((ToolTip)toolTip).SetToolTip((Control)control, (string)text);
        }

        internal static int GetDeterminationCount(object dictionary)
        {
            return ((Dictionary<Reason.mpEngine.ScanObject.ScanDeterminations, List<Reason.mpEngine.FileObject>>)dictionary).Count;
        }

        internal static bool FileExists(object path)
        {
            return FileSystemUtils.fileExistsEx((string)path);
        }

        /// <summary>
        /// Used together with GetControlsEnumerator and GetCurrent: MoveNext must return true
        /// before Current is read.
        /// </summary>
        internal static bool MoveNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        internal static void ResumeControlLayout(object control)
        {
            ((Control)control).ResumeLayout();
        }

        /// <summary>
        /// The callback must be a WaitCallback; it runs on a pool thread with null state. A true
        /// result means it was queued, not that it has run.
        /// </summary>
        internal static bool QueueWork(object callback)
        {
            return ThreadPool.QueueUserWorkItem((WaitCallback)callback);
        }

        internal static object ConcatObjects(object values)
        {
            return string.Concat((object[])values);
        }

        /// <summary>
        /// Math.Round rounds midpoints to even by default, so 2.5 rounded to 0 digits gives 2, and
        /// 1.25 rounded to 1 digit gives 1.2.
        /// </summary>
        internal static double RoundValue(double value, int digits)
        {
            return Math.Round(value, digits);
        }

        internal static Guid CreateGuid()
        {
            return Guid.NewGuid();
        }

        internal static void SetControlHeight(object control, int height)
        {
            ((Control)control).Height = height;
        }

        internal static int GetDetectionCount(object results, Reason.mpEngine.ScanObject.ScanDeterminations determination)
        {
            return ((Reason.mpEngine.FileScanManager.resultsBulkScan)results).statDetectionsCountbyScanDetermination(determination);
        }

        internal static object ConcatPair(object first, object second)
        {
            return string.Concat(first, second);
        }

        /// <summary>
        /// Accepts any ArrangedElementCollection, which includes Control.ControlCollection.
        /// </summary>
        internal static object GetControlsEnumerator(object collection)
        {
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).GetEnumerator();
        }

        internal static object GetCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        internal static object GetControlName(object control)
        {
            return ((Control)control).Name;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive: "a" and "A" differ, while two nulls are
        /// equal.
        /// </summary>
        internal static bool StringsDiffer(object first, object second)
        {
            return (string)first != (string)second;
        }

        internal static int GetStringLength(object value)
        {
            return ((string)value).Length;
        }

        internal static void ToggleItemExpanded(object item)
        {
            ((ctlScanResults_Item)item).ToggleExpanded();
        }

        /// <summary>
        /// Returns a Control array of the controls whose Name matches the key. With
        /// searchAllChildren set, nested children are searched too.
        /// </summary>
        internal static object FindControls(object collection, object key, bool searchAllChildren)
        {
            return ((Control.ControlCollection)collection).Find((string)key, searchAllChildren);
        }

        internal static void ScrollIntoView(object container, object control)
        {
            ((ScrollableControl)container).ScrollControlIntoView((Control)control);
        }

        internal static bool IsControlVisible(object control)
        {
            return ((Control)control).Visible;
        }

        /// <summary>
        /// Invoke blocks until the delegate has run on the control's UI thread and returns that
        /// delegate's result; InvokeOnOwner is identical.
        /// </summary>
        internal static object InvokeOnControl(object control, object method)
        {
            return ((Control)control).Invoke((Delegate)method);
        }

        internal static object InvokeOnOwner(object control, object method)
        {
            return ((Control)control).Invoke((Delegate)method);
        }

        internal static object GetHorizontalScroll(object control)
        {
            return ((ScrollableControl)control).HorizontalScroll;
        }

        internal static void SetScrollVisible(object scroll, bool visible)
        {
            ((ScrollProperties)scroll).Visible = visible;
        }

        internal static object GetVerticalScroll(object control)
        {
            return ((ScrollableControl)control).VerticalScroll;
        }

        internal static bool IsScrollVisible(object scroll)
        {
            return ((ScrollProperties)scroll).Visible;
        }

        /// <summary>
        /// The system vertical scroll-bar width, independent of any control, used when widths must
        /// allow for a visible scroll bar.
        /// </summary>
        internal static int GetScrollBarWidth()
        {
            return SystemInformation.VerticalScrollBarWidth;
        }

        internal static void SetControlWidth(object control, int width)
        {
            ((Control)control).Width = width;
        }

        internal static object GetCurrentDirectory()
        {
            return Reason.mpEngine.Manager.CurrentDirectory;
        }

        internal static object CombinePath(object first, object second)
        {
            return Path.Combine((string)first, (string)second);
        }

        internal static bool DirectoryExists(object path)
        {
            return Directory.Exists((string)path);
        }

        /// <summary>
        /// Directory.CreateDirectory returns a DirectoryInfo and succeeds when the directory
        /// already exists.
        /// </summary>
        internal static object CreateDirectory(object path)
        {
            return Directory.CreateDirectory((string)path);
        }

        internal static object FormatScanResults(object results)
        {
            return Reason.mpEngine.FileScanManager.resultsBulkScan.toString((Reason.mpEngine.FileScanManager.resultsBulkScan)results);
        }

        internal static void WriteFile(object path, object text, bool append)
        {
            FileSystemUtils.writeFile((string)path, (string)text, append);
        }

        internal static bool ExecuteProcess(object fileName, object arguments)
        {
            return ProcessesUtils.executeProcess((string)fileName, (string)arguments);
        }

        internal static void SetMainFormQuarantineCount(object form)
        {
            ((frmMain)form).setQuarantineHeaderCount();
        }

        /// <summary>
        /// True when the caller is not on the thread that created the control's handle; in that
        /// case, use InvokeOnControl before touching the control.
        /// </summary>
        internal static bool IsInvokeRequired(object control)
        {
            return ((Control)control).InvokeRequired;
        }

        /// <summary>
        /// ToLower uses the current culture, just like the comparison in CurrentScanPath.
        /// </summary>
        internal static object ToLowerCase(object value)
        {
            return ((string)value).ToLower();
        }

        #endregion
    }
}
