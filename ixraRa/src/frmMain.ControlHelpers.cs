/*
 * Gives the frmMain partial class a set of static one-line helpers. Each takes its target as
 * object, casts it to the concrete WinForms, graph, button or scan-manager type, then reads a
 * property, sets one, calls a method, or adds or removes an event handler. Every helper is marked
 * NoInlining, so each stays a separate call instead of being folded into its caller. Some results
 * feed others: GetControls returns the collection SetChildIndex takes, GetToolStripItems returns
 * the collection AddToolStripItems fills, and AddGraphLine returns the handle the line setters
 * take. A wrong argument type fails at the cast with InvalidCastException, and a null target
 * passes the cast but throws NullReferenceException on member access.
 */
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
        /// Casts straight to PictureBox, so passing any other control type throws
        /// InvalidCastException; SetControlTabStop further down accepts any Control instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPictureBoxTabStop(object pictureBox, bool value)
        {
            ((PictureBox)pictureBox).TabStop = value;
        }

        /// <summary>
        /// BackgroundImageLayout only changes drawing when the control has a BackgroundImage; the
        /// ImageLayout values are None, Tile, Center, Stretch and Zoom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundImageLayout(object control, ImageLayout imageLayout)
        {
            ((Control)control).BackgroundImageLayout = imageLayout;
        }

        /// <summary>
        /// Returns the resource typed as object so callers can hand it to helpers that cast it
        /// back, for example SetButtonImage, which casts to Image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetScan96Image()
        {
            return global::ixraRa.Properties.Resources.scan96;
        }

        /// <summary>
        /// The graph setters from here through SetGraphLocker1Color each cast to ctl2DPushGraph and
        /// assign one property, so any range checking is left to the graph's own setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphAutoScale(object graph, bool value)
        {
            ((ctl2DPushGraph)graph).AutoScale = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphSmoothing(object graph, double value)
        {
            ((ctl2DPushGraph)graph).Smoothing = value;
        }

        /// <summary>
        /// Color is a struct passed by value, so Color.Empty, named colours and ARGB values are all
        /// accepted without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphLocker8Color(object graph, Color color)
        {
            ((ctl2DPushGraph)graph).Locker8Color = color;
        }

        /// <summary>
        /// Refreshes takes a ushort, so a caller holding an int must narrow it, and an unchecked
        /// cast wraps: (ushort)65536 becomes 0 and (ushort)70000 becomes 4464.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphRefreshes(object graph, ushort value)
        {
            ((ctl2DPushGraph)graph).Refreshes = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphShowGrid(object graph, bool value)
        {
            ((ctl2DPushGraph)graph).ShowGrid = value;
        }

        /// <summary>
        /// GridSize has the same ushort range as Refreshes, 0 to 65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphGridSize(object graph, ushort value)
        {
            ((ctl2DPushGraph)graph).GridSize = value;
        }

        /// <summary>
        /// The text argument is cast to string, so a non-string object throws InvalidCastException
        /// while null passes the cast and is assigned as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphMaxLabel(object graph, object text)
        {
            ((ctl2DPushGraph)graph).MaxLabel = (string)text;
        }

        /// <summary>
        /// RefreshRate and MinValue take a plain int, unlike the ushort setters, so negative values
        /// reach the graph unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphRefreshRate(object graph, int value)
        {
            ((ctl2DPushGraph)graph).RefreshRate = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphMinLabel(object graph, object text)
        {
            ((ctl2DPushGraph)graph).MinLabel = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphMinValue(object graph, int value)
        {
            ((ctl2DPushGraph)graph).MinValue = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphHighQuality(object graph, bool value)
        {
            ((ctl2DPushGraph)graph).HighQuality = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphShowLabels(object graph, bool value)
        {
            ((ctl2DPushGraph)graph).ShowLabels = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraphLocker1Color(object graph, Color color)
        {
            ((ctl2DPushGraph)graph).Locker1Color = color;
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
        /// Uses System.Resources.ResourceManager, whose GetString returns null when no resource has
        /// the given name, so a missing key yields null rather than an exception; a null name
        /// throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object resourceManager, object text)
        {
            return ((System.Resources.ResourceManager)resourceManager).GetString((string)text);
        }

        /// <summary>
        /// Does the same as SetPictureBoxTabStop but casts only to Control, so it works for any
        /// control type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlTabStop(object control, bool value)
        {
            ((Control)control).TabStop = value;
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
        /// AutoScaleMode chooses whether the container rescales its children by font size or by
        /// screen DPI when the scaling base differs from the one it was designed at.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object containerControl, AutoScaleMode autoScaleMode)
        {
            ((ContainerControl)containerControl).AutoScaleMode = autoScaleMode;
        }

        /// <summary>
        /// ClientSize excludes the title bar and borders, so the outer Size of the form ends up
        /// larger than the value passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, Size size)
        {
            ((Form)form).ClientSize = size;
        }

        /// <summary>
        /// Returns the child collection typed as object; this is the value SetChildIndex expects as
        /// its first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        /// <summary>
        /// Like GetResourceString but returns the raw object, such as an Icon for SetFormIcon; a
        /// missing name gives null, and SetFormIcon accepts that because casting null to Icon
        /// succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resourceManager, object text)
        {
            return ((System.Resources.ResourceManager)resourceManager).GetObject((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object form, object icon)
        {
            ((Form)form).Icon = (Icon)icon;
        }

        /// <summary>
        /// If the control is currently smaller than size, setting MinimumSize enlarges it to meet
        /// the new minimum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMinimumSize(object control, Size size)
        {
            ((Control)control).MinimumSize = size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object text)
        {
            ((Control)control).Name = (string)text;
        }

        /// <summary>
        /// Changing ShowInTaskbar after the window handle exists makes WinForms recreate the
        /// handle, so the cheapest time to set it is before the form is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object form, bool value)
        {
            ((Form)form).ShowInTaskbar = value;
        }

        /// <summary>
        /// StartPosition is read when the form is first shown, so setting it after that does not
        /// move a form already on screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object form, FormStartPosition formStartPosition)
        {
            ((Form)form).StartPosition = formStartPosition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// Index 0 is the top of the z-order, drawn above its siblings and docked last; higher
        /// indexes move the control back. controls must be a ControlCollection, such as the one
        /// GetControls returns, or the cast fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetChildIndex(object controls, object control, int index)
        {
            ((Control.ControlCollection)controls).SetChildIndex((Control)control, index);
        }

        /// <summary>
        /// Passing false resumes layout without running it, which is why PerformControlLayout can
        /// follow to force one pass; passing true lays out pending changes at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Runs layout now for the control and its children, applying bounds, anchor and dock
        /// changes made while layout was suspended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        /// <summary>
        /// Ends an ISupportInitialize batch so the component applies the settings it deferred since
        /// BeginInit; a component that does not implement the interface fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInit(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Has the same body as ResumeControlLayout; both forward to Control.ResumeLayout and
        /// accept any Control, not only forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Returns a constant and reads no state, so a branch on its result takes the same path on
        /// every call; AlwaysFalse below is its counterpart.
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
        /// Returns local wall-clock time with Kind set to Local, not UTC, so two readings taken
        /// across a daylight saving change can differ by an extra hour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Reading Handle creates the native window if it does not exist yet, so calling this
        /// before the form is shown forces handle creation early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetHandle(object control)
        {
            return ((Control)control).Handle;
        }

        /// <summary>
        /// Subscribes to a static event on FileScanManager, so the event keeps the handler and its
        /// target object alive until the matching remove helper is called with an equal delegate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanProgressHandler(object handler)
        {
            FileScanManager.BulkScanProgressEvent += (FileScanManager.BulkScanProgressEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanCompletedHandler(object handler)
        {
            FileScanManager.BulkScanCompletedEvent += (FileScanManager.BulkScanCompletedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanDetectionHandler(object handler)
        {
            FileScanManager.BulkScanDetection += (FileScanManager.BulkScanDetectionEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanStageHandler(object handler)
        {
            FileScanManager.BulkScanStageEvent += (FileScanManager.BulkScanStageEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBulkScanFileHandler(object handler)
        {
            FileScanManager.BulkScanFileEvent += (FileScanManager.BulkScanFileEventHandler)handler;
        }

        /// <summary>
        /// The cloud connection events on APIManager are also static; the start, end and error add
        /// helpers each have a remove helper further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCloudConnectStartHandler(object handler)
        {
            APIManager.CloudConectStartEvent += (APIManager.CloudConectStartEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCloudConnectEndHandler(object handler)
        {
            APIManager.CloudConectEndEvent += (APIManager.CloudConectEndEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCloudConnectErrorHandler(object handler)
        {
            APIManager.CloudConectErrorEvent += (APIManager.CloudConectErrorEventHandler)handler;
        }

        /// <summary>
        /// Here ResourceManager is the type from this program's own namespaces, not
        /// System.Resources.ResourceManager. These four getters return its fonts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultFont(object resourceManager)
        {
            // Reads the property with no check, so a null resourceManager throws
            // NullReferenceException and an object of another type throws InvalidCastException.
            return ((ResourceManager)resourceManager).Font_Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultBoldFont(object resourceManager)
        {
            return ((ResourceManager)resourceManager).Font_Default_Bold;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultPlus1Font(object resourceManager)
        {
            return ((ResourceManager)resourceManager).Font_Default_Plus1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultPlus2BoldFont(object resourceManager)
        {
            return ((ResourceManager)resourceManager).Font_Default_Plus2_Bold;
        }

        /// <summary>
        /// Paint handlers run on each repaint with a PaintEventArgs whose Graphics is valid only
        /// during that call; RemovePaintHandler detaches the handler again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPaintHandler(object control, object handler)
        {
            ((Control)control).Paint += (PaintEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRetryImage()
        {
            return global::ixraRa.Properties.Resources.retry;
        }

        /// <summary>
        /// Casts the image argument to Image, so the object returned by a getter such as
        /// GetRetryImage can be passed in directly; a null image passes the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImage(object button, object image)
        {
            ((ctlButton)button).Image = (Image)image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonInt(object button, int value)
        {
            ((ctlButton)button).hgMuxb7fBX = value;
        }

        /// <summary>
        /// ContentAlignment places the image in one of nine positions inside the button, for
        /// example MiddleLeft or TopCenter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonImageAlign(object button, ContentAlignment alignment)
        {
            ((ctlButton)button).ImageAlign = alignment;
        }

        /// <summary>
        /// The returned line handle is what SetLineThickness and SetLineVisible expect as their first
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddGraphLine(object graph, object text, Color color)
        {
            // Both arguments are cast before the call: text must be a string or null, and graph
            // must be a ctl2DPushGraph.
            return ((ctl2DPushGraph)graph).AddLine((string)text, color);
        }

        /// <summary>
        /// Thickness is a uint, so an int must be cast first, and an unchecked (uint)-1 becomes
        /// 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineThickness(object line, uint value)
        {
            ((ctl2DPushGraph.LineHandle)line).Thickness = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLineVisible(object line, bool value)
        {
            ((ctl2DPushGraph.LineHandle)line).Visible = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetButtonBoolean(object button, bool value)
        {
            ((ctlButton)button).ynHu2L8fST = value;
        }

        /// <summary>
        /// Handlers receive FormClosingEventArgs and can set Cancel to true to keep the form open;
        /// RemoveFormClosingHandler detaches one subscription.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object form, object handler)
        {
            ((Form)form).FormClosing += (FormClosingEventHandler)handler;
        }

        /// <summary>
        /// The menu icon getters return object so the result can go straight into a setter that
        /// casts it back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolsMenuIcon()
        {
            return global::ixraRa.Properties.Resources.menuicon_tools;
        }

        /// <summary>
        /// MouseHover fires once after the pointer rests on the control and does not fire again
        /// until the pointer leaves and re-enters; MouseEnter and MouseLeave bracket that period.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseEnterHandler(object control, object handler)
        {
            ((Control)control).MouseEnter += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseLeaveHandler(object control, object handler)
        {
            ((Control)control).MouseLeave += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddMouseHoverHandler(object control, object handler)
        {
            ((Control)control).MouseHover += (EventHandler)handler;
        }

        /// <summary>
        /// The ToolStripItem helpers mirror the Control ones but target strip and menu items, which
        /// are components rather than controls, so passing a Control here fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemForeColor(object toolStripItem, Color color)
        {
            ((ToolStripItem)toolStripItem).ForeColor = color;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemName(object toolStripItem, object text)
        {
            ((ToolStripItem)toolStripItem).Name = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemSize(object toolStripItem, Size size)
        {
            ((ToolStripItem)toolStripItem).Size = size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemText(object toolStripItem, object text)
        {
            ((ToolStripItem)toolStripItem).Text = (string)text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemClickHandler(object toolStripItem, object handler)
        {
            ((ToolStripItem)toolStripItem).Click += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemMouseEnterHandler(object toolStripItem, object handler)
        {
            ((ToolStripItem)toolStripItem).MouseEnter += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemMouseLeaveHandler(object toolStripItem, object handler)
        {
            ((ToolStripItem)toolStripItem).MouseLeave += (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        /// <summary>
        /// first must be a ToolStripItemCollection, such as GetToolStripItems returns; second may
        /// be a ToolStripMenuItem[] because array covariance lets it cast to ToolStripItem[].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToolStripItems(object first, object second)
        {
            ((ToolStripItemCollection)first).AddRange((ToolStripItem[])second);
        }

        /// <summary>
        /// With false, the drop-down leaves out the left column reserved for item images, so item
        /// text starts nearer the left edge.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowImageMargin(object toolStripDropDownMenu, bool value)
        {
            ((ToolStripDropDownMenu)toolStripDropDownMenu).ShowImageMargin = value;
        }

        /// <summary>
        /// Opening handlers get CancelEventArgs, and setting Cancel to true stops the drop-down
        /// from showing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddOpeningHandler(object toolStripDropDown, object handler)
        {
            ((ToolStripDropDown)toolStripDropDown).Opening += (CancelEventHandler)handler;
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
        /// Height is the outer height in pixels, including any border, not the client area.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object control)
        {
            return ((Control)control).Height;
        }

        /// <summary>
        /// Moves the control to index 0 of its parent's collection, the same position SetChildIndex
        /// gives with index 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BringControlToFront(object control)
        {
            ((Control)control).BringToFront();
        }

        /// <summary>
        /// Each argument is cast to string or Exception before the call, so a wrong type throws
        /// InvalidCastException here rather than inside LogManager; nulls pass through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogError(object source, object method, object caption, object details, object exception)
        {
            LogManager.logError((string)source, (string)method, (string)caption, (string)details, (Exception)exception);
        }

        /// <summary>
        /// DisposeObject works for any IDisposable, while DisposeComponent further down casts to
        /// Component; each throws InvalidCastException for an object of another type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Delegate removal matches on method and target, so the handler passed must equal the one
        /// added; removing a handler that was never added leaves the event unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanProgressHandler(object handler)
        {
            FileScanManager.BulkScanProgressEvent -= (FileScanManager.BulkScanProgressEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanCompletedHandler(object handler)
        {
            FileScanManager.BulkScanCompletedEvent -= (FileScanManager.BulkScanCompletedEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanDetectionHandler(object handler)
        {
            FileScanManager.BulkScanDetection -= (FileScanManager.BulkScanDetectionEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanStageHandler(object handler)
        {
            FileScanManager.BulkScanStageEvent -= (FileScanManager.BulkScanStageEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveBulkScanFileHandler(object handler)
        {
            FileScanManager.BulkScanFileEvent -= (FileScanManager.BulkScanFileEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveCloudConnectStartHandler(object handler)
        {
            APIManager.CloudConectStartEvent -= (APIManager.CloudConectStartEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveCloudConnectEndHandler(object handler)
        {
            APIManager.CloudConectEndEvent -= (APIManager.CloudConectEndEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveCloudConnectErrorHandler(object handler)
        {
            APIManager.CloudConectErrorEvent -= (APIManager.CloudConectErrorEventHandler)handler;
        }

        /// <summary>
        /// The same removal rule applies to the control, form and item events: an unmatched
        /// delegate leaves the invocation list as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemovePaintHandler(object control, object handler)
        {
            ((Control)control).Paint -= (PaintEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveFormClosingHandler(object form, object handler)
        {
            ((Form)form).FormClosing -= (FormClosingEventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeComponent(object component)
        {
            ((Component)component).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMouseDownHandler(object control, object handler)
        {
            ((Control)control).MouseDown -= (MouseEventHandler)handler;
        }

        /// <summary>
        /// Lets callers check before touching a control after disposal, since reading Handle on a
        /// disposed control throws ObjectDisposedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlDisposed(object control)
        {
            return ((Control)control).IsDisposed;
        }

        /// <summary>
        /// Reverses AddItemMouseEnterHandler; together with the next two helpers it undoes the item
        /// MouseEnter, MouseLeave and Click subscriptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveItemMouseEnterHandler(object toolStripItem, object handler)
        {
            ((ToolStripItem)toolStripItem).MouseEnter -= (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveItemMouseLeaveHandler(object toolStripItem, object handler)
        {
            ((ToolStripItem)toolStripItem).MouseLeave -= (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveItemClickHandler(object toolStripItem, object handler)
        {
            ((ToolStripItem)toolStripItem).Click -= (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveClickHandler(object control, object handler)
        {
            ((Control)control).Click -= (EventHandler)handler;
        }

        /// <summary>
        /// Reverses AddMouseEnterHandler; together with the next two helpers it undoes the control
        /// MouseEnter, MouseLeave and MouseHover subscriptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMouseEnterHandler(object control, object handler)
        {
            ((Control)control).MouseEnter -= (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMouseLeaveHandler(object control, object handler)
        {
            ((Control)control).MouseLeave -= (EventHandler)handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMouseHoverHandler(object control, object handler)
        {
            ((Control)control).MouseHover -= (EventHandler)handler;
        }
    }
}
