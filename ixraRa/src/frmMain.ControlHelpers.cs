using Microsoft.Win32.TaskScheduler;
using Reason.mpEngine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;

namespace ixraRa
{
    internal partial class frmMain : frmBase
    {
        /// <summary>
        /// Every helper here takes its target as object and casts it on entry, so passing the wrong
        /// type throws InvalidCastException at the call, not later. NoInlining keeps each helper as
        /// its own call frame, so a stack trace names the helper where a cast fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object d, bool e)
        {
            ((PictureBox)d).TabStop = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundImageLayout(object d, ImageLayout e)
        {
            ((Control)d).BackgroundImageLayout = e;
        }

        /// <summary>
        /// Properties.Resources getters read through the resource manager on each access, so
        /// callers that want one shared image should keep the returned object rather than call
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetScan96Image()
        {
            // Returned as object; the caller casts it to the image type the target property
            // expects.
            return global::ixraRa.Properties.Resources.scan96;
        }

        /// <summary>
        /// The graph helpers only forward a typed value to a ctl2DPushGraph member. Their effect is
        /// defined by that control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphAutoScale(object d, bool e)
        {
            ((ctl2DPushGraph)d).AutoScale = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphSmoothing(object d, double e)
        {
            ((ctl2DPushGraph)d).Smoothing = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphLocker8Color(object d, Color e)
        {
            ((ctl2DPushGraph)d).Locker8Color = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphRefreshes(object d, ushort e)
        {
            ((ctl2DPushGraph)d).Refreshes = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphShowGrid(object d, bool e)
        {
            ((ctl2DPushGraph)d).ShowGrid = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphGridSize(object d, ushort e)
        {
            ((ctl2DPushGraph)d).GridSize = e;
        }

        /// <summary>
        /// The text argument is cast with (string), so null passes through unchanged and any
        /// non-string value throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphMaxLabel(object d, object e)
        {
            ((ctl2DPushGraph)d).MaxLabel = (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphRefreshRate(object d, int e)
        {
            ((ctl2DPushGraph)d).RefreshRate = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphMinLabel(object d, object e)
        {
            ((ctl2DPushGraph)d).MinLabel = (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphMinValue(object d, int e)
        {
            ((ctl2DPushGraph)d).MinValue = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphHighQuality(object d, bool e)
        {
            ((ctl2DPushGraph)d).HighQuality = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphShowLabels(object d, bool e)
        {
            ((ctl2DPushGraph)d).ShowLabels = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphLocker1Color(object d, Color e)
        {
            ((ctl2DPushGraph)d).Locker1Color = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStepThreeImage()
        {
            return global::ixraRa.Properties.Resources._3;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStepTwoImage()
        {
            return global::ixraRa.Properties.Resources._2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStepOneImage()
        {
            return global::ixraRa.Properties.Resources._1;
        }

        /// <summary>
        /// ResourceManager.GetString returns null when the key is absent, so callers that assign
        /// the result to Text can end up with an empty label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object d, object e)
        {
            return ((System.Resources.ResourceManager)d).GetString((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabStop(object d, bool e)
        {
            ((Control)d).TabStop = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHeaderImage()
        {
            return global::ixraRa.Properties.Resources.header;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSignatureImage()
        {
            return global::ixraRa.Properties.Resources.signature;
        }

        /// <summary>
        /// AutoScaleMode is normally set before ClientSize, because scaling is worked out against
        /// the size that is set next.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object d, AutoScaleMode e)
        {
            ((ContainerControl)d).AutoScaleMode = e;
        }

        /// <summary>
        /// ClientSize excludes the border and title bar, so the outer window ends up larger than
        /// this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object d, Size e)
        {
            ((Form)d).ClientSize = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object d)
        {
            return ((Control)d).Controls;
        }

        /// <summary>
        /// GetObject also returns null for a missing key. SetFormIcon then casts that null to Icon
        /// without error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object d, object e)
        {
            return ((System.Resources.ResourceManager)d).GetObject((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object d, object e)
        {
            ((Form)d).Icon = (Icon)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinimumSize(object d, Size e)
        {
            ((Control)d).MinimumSize = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object d, object e)
        {
            ((Control)d).Name = (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object d, bool e)
        {
            ((Form)d).ShowInTaskbar = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object d, FormStartPosition e)
        {
            ((Form)d).StartPosition = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object d, object e)
        {
            ((Form)d).Load += (EventHandler)e;
        }

        /// <summary>
        /// A child index of 0 puts the control on top of the z-order and docks it last. Changing
        /// the order of these calls changes the layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChildIndex(object d, object e, int f)
        {
            ((Control.ControlCollection)d).SetChildIndex((Control)e, f);
        }

        /// <summary>
        /// ResumeLayout(false) resumes without laying out at once. A PerformLayout call, or
        /// ResumeFormLayout with true, is then needed for the controls to be placed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object d, bool e)
        {
            ((Control)d).ResumeLayout(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object d)
        {
            ((Control)d).PerformLayout();
        }

        /// <summary>
        /// EndInit must pair with an earlier BeginInit on the same component, and it must run
        /// before the form's own layout is resumed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInit(object d)
        {
            ((ISupportInitialize)d).EndInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object d, bool e)
        {
            ((Control)d).ResumeLayout(e);
        }

        /// <summary>
        /// A constant result kept behind a non-inlined call, so the branch that calls it is still a
        /// real runtime check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            eNTBWeICFVKVYfGbsc.e1ixUHfYEqqdo6H67a.CyLY3TkzKUhuq();
        }

        /// <summary>
        /// DateTime.Now is local time and can jump at daylight-saving changes. Intervals measured
        /// with it can come out wrong by an hour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Reading Handle creates the native window if it does not exist yet. On a thread other
        /// than the UI thread, that ties the window to the wrong thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetHandle(object d)
        {
            return ((Control)d).Handle;
        }

        /// <summary>
        /// The FileScanManager and APIManager events are static. Each handler added here keeps its
        /// target form alive until the matching Remove helper runs. Adding the same handler twice
        /// makes it fire twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanProgressHandler(object d)
        {
            FileScanManager.BulkScanProgressEvent += (FileScanManager.BulkScanProgressEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanCompletedHandler(object d)
        {
            FileScanManager.BulkScanCompletedEvent += (FileScanManager.BulkScanCompletedEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanDetectionHandler(object d)
        {
            FileScanManager.BulkScanDetection += (FileScanManager.BulkScanDetectionEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanStageHandler(object d)
        {
            FileScanManager.BulkScanStageEvent += (FileScanManager.BulkScanStageEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanFileHandler(object d)
        {
            FileScanManager.BulkScanFileEvent += (FileScanManager.BulkScanFileEventHandler)d;
        }

        /// <summary>
        /// The event and handler names are spelled "Conect" as declared on APIManager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCloudConnectStartHandler(object d)
        {
            APIManager.CloudConectStartEvent += (APIManager.CloudConectStartEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCloudConnectEndHandler(object d)
        {
            APIManager.CloudConectEndEvent += (APIManager.CloudConectEndEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCloudConnectErrorHandler(object d)
        {
            APIManager.CloudConectErrorEvent += (APIManager.CloudConectErrorEventHandler)d;
        }

        /// <summary>
        /// Here ResourceManager is the type from this program's own namespaces, not
        /// System.Resources.ResourceManager. These four getters return its fonts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultFont(object d)
        {
            return ((ResourceManager)d).Font_Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultBoldFont(object d)
        {
            return ((ResourceManager)d).Font_Default_Bold;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultPlus1Font(object d)
        {
            return ((ResourceManager)d).Font_Default_Plus1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultPlus2BoldFont(object d)
        {
            return ((ResourceManager)d).Font_Default_Plus2_Bold;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPaintHandler(object d, object e)
        {
            ((Control)d).Paint += (PaintEventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRetryImage()
        {
            return global::ixraRa.Properties.Resources.retry;
        }

        /// <summary>
        /// ctlButton members are forwarded as they stand; their meaning is set by ctlButton.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImage(object d, object e)
        {
            ((ctlButton)d).Image = (Image)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonInt(object d, int e)
        {
            ((ctlButton)d).hgMuxb7fBX = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImageAlign(object d, ContentAlignment e)
        {
            ((ctlButton)d).ImageAlign = e;
        }

        /// <summary>
        /// The returned line handle is what SetLineThickness and SetLineVisible expect as their first
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddGraphLine(object d, object e, Color f)
        {
            return ((ctl2DPushGraph)d).AddLine((string)e, f);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineThickness(object d, uint e)
        {
            ((ctl2DPushGraph.LineHandle)d).Thickness = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineVisible(object d, bool e)
        {
            ((ctl2DPushGraph.LineHandle)d).Visible = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonBoolean(object d, bool e)
        {
            ((ctlButton)d).ynHu2L8fST = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object d, object e)
        {
            ((Form)d).FormClosing += (FormClosingEventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolsMenuIcon()
        {
            return global::ixraRa.Properties.Resources.menuicon_tools;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseEnterHandler(object d, object e)
        {
            ((Control)d).MouseEnter += (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseLeaveHandler(object d, object e)
        {
            ((Control)d).MouseLeave += (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseHoverHandler(object d, object e)
        {
            ((Control)d).MouseHover += (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemForeColor(object d, Color e)
        {
            ((ToolStripItem)d).ForeColor = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemName(object d, object e)
        {
            ((ToolStripItem)d).Name = (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object d, Size e)
        {
            ((ToolStripItem)d).Size = e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemText(object d, object e)
        {
            ((ToolStripItem)d).Text = (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemClickHandler(object d, object e)
        {
            ((ToolStripItem)d).Click += (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemMouseEnterHandler(object d, object e)
        {
            ((ToolStripItem)d).MouseEnter += (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemMouseLeaveHandler(object d, object e)
        {
            ((ToolStripItem)d).MouseLeave += (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object d)
        {
            return ((ToolStrip)d).Items;
        }

        /// <summary>
        /// AddRange adds the items in array order, and that order is the display order in the strip
        /// or menu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object d, object e)
        {
            ((ToolStripItemCollection)d).AddRange((ToolStripItem[])e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowImageMargin(object d, bool e)
        {
            ((ToolStripDropDownMenu)d).ShowImageMargin = e;
        }

        /// <summary>
        /// Opening handlers receive a CancelEventArgs, and setting Cancel keeps the drop-down from
        /// showing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddOpeningHandler(object d, object e)
        {
            ((ToolStripDropDown)d).Opening += (CancelEventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHomeMenuIcon()
        {
            return global::ixraRa.Properties.Resources.menuicon_home;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCloudImage()
        {
            return global::ixraRa.Properties.Resources.cloud;
        }

        /// <summary>
        /// Height includes any border, so it is the outer height, not the client height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object d)
        {
            return ((Control)d).Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object d)
        {
            ((Control)d).BringToFront();
        }

        /// <summary>
        /// All five arguments are cast: the first four to string and the last to Exception. Null is
        /// allowed for any of them as far as the casts go.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogError(object d, object e, object f, object h, object m)
        {
            LogManager.logError((string)d, (string)e, (string)f, (string)h, (Exception)m);
        }

        /// <summary>
        /// Throws InvalidCastException if the object does not implement IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object d)
        {
            ((IDisposable)d).Dispose();
        }

        /// <summary>
        /// Removing succeeds only with a delegate equal to the one added, meaning the same method
        /// on the same target. Otherwise the call does nothing and the static event still holds the
        /// form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanProgressHandler(object d)
        {
            FileScanManager.BulkScanProgressEvent -= (FileScanManager.BulkScanProgressEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanCompletedHandler(object d)
        {
            FileScanManager.BulkScanCompletedEvent -= (FileScanManager.BulkScanCompletedEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanDetectionHandler(object d)
        {
            FileScanManager.BulkScanDetection -= (FileScanManager.BulkScanDetectionEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanStageHandler(object d)
        {
            FileScanManager.BulkScanStageEvent -= (FileScanManager.BulkScanStageEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanFileHandler(object d)
        {
            FileScanManager.BulkScanFileEvent -= (FileScanManager.BulkScanFileEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveCloudConnectStartHandler(object d)
        {
            APIManager.CloudConectStartEvent -= (APIManager.CloudConectStartEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveCloudConnectEndHandler(object d)
        {
            APIManager.CloudConectEndEvent -= (APIManager.CloudConectEndEventHandler)d;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveCloudConnectErrorHandler(object d)
        {
            APIManager.CloudConectErrorEvent -= (APIManager.CloudConectErrorEventHandler)d;
        }

        /// <summary>
        /// Unsubscribing from a control that is already disposed does no harm, but it also frees
        /// nothing once the control is gone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemovePaintHandler(object d, object e)
        {
            ((Control)d).Paint -= (PaintEventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveFormClosingHandler(object d, object e)
        {
            ((Form)d).FormClosing -= (FormClosingEventHandler)e;
        }

        /// <summary>
        /// Disposing a Control also disposes its child controls and releases its native handle. Any
        /// later use of Handle throws ObjectDisposedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object d)
        {
            ((Component)d).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMouseDownHandler(object d, object e)
        {
            ((Control)d).MouseDown -= (MouseEventHandler)e;
        }

        /// <summary>
        /// Check this before touching a control from a late event callback. A scan event can arrive
        /// after the form has closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlDisposed(object d)
        {
            return ((Control)d).IsDisposed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveItemMouseEnterHandler(object d, object e)
        {
            ((ToolStripItem)d).MouseEnter -= (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveItemMouseLeaveHandler(object d, object e)
        {
            ((ToolStripItem)d).MouseLeave -= (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveItemClickHandler(object d, object e)
        {
            ((ToolStripItem)d).Click -= (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveClickHandler(object d, object e)
        {
            ((Control)d).Click -= (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMouseEnterHandler(object d, object e)
        {
            ((Control)d).MouseEnter -= (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMouseLeaveHandler(object d, object e)
        {
            ((Control)d).MouseLeave -= (EventHandler)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMouseHoverHandler(object d, object e)
        {
            ((Control)d).MouseHover -= (EventHandler)e;
        }
    }
}
