/*
 * Each method here wraps one framework, engine or control member as an internal static call that
 * takes its arguments as object, casts them to the real type and forwards them unchanged. A wrong
 * type fails the cast with InvalidCastException before anything runs, and a null fails when the
 * member is reached. NoInlining keeps every helper as a real call rather than letting it be folded
 * into its caller. Some helpers only work in a set order: control members belong on the UI thread
 * (checked with IsInvokeRequired, reached with InvokeOnControl), file dialogs are set up before
 * ShowCommonDialog, and a device context runs GraphicsFromImage, GetGraphicsHdc, PrintWindowToHdc,
 * then ReleaseGraphicsHdc.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;
#pragma warning disable 1591

namespace ixraRa
{
	internal partial class frmMain : frmBase
	{
		/// <summary>
		/// Windows Forms expects Enabled to be set on the thread that owns the control's handle, so
		/// a worker thread goes through InvokeOnControl first; disabling a container also disables
		/// its children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object control, bool value)
		{
			((Control)control).Enabled = value;
		}

		/// <summary>
		/// Returns true once the callback is queued, and the caller goes on at once; the pool later
		/// runs the callback on a worker thread with a null state argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool QueueWorkItem(object callback)
		{
			// callback must already be a WaitCallback; any other delegate type fails the cast before
			// anything is queued.
			return ThreadPool.QueueUserWorkItem((WaitCallback)callback);
		}

		/// <summary>
		/// Invoke blocks the calling thread until the delegate has run on the thread that owns the
		/// control's handle, then returns the delegate's result (null for a void delegate); if that
		/// thread is itself waiting on the caller, neither can go on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object control, object method)
		{
			return ((Control)control).Invoke((Delegate)method);
		}

		/// <summary>
		/// Blocks the current thread; on the UI thread nothing repaints until it returns. -1 waits
		/// forever and any other negative value throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SleepThread(int milliseconds)
		{
			Thread.Sleep(milliseconds);
		}

		/// <summary>
		/// Does the same as InvokeOnControl, with the same blocking and thread rules.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeDelegateOnControl(object control, object method)
		{
			return ((Control)control).Invoke((Delegate)method);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearAnimations(object animationManager)
		{
			((AnimationManager)animationManager).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddAnimation(object animationManager, object animation)
		{
			((AnimationManager)animationManager).Add((Animation)animation);
		}

		/// <summary>
		/// List&lt;T&gt; is not covariant, so a list of any other element type fails this cast even
		/// when its items would fit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetAntiMalwareProductCount(object list)
		{
			return ((List<AntiMalwareProductUtils.AntiMalwareProduct>)list).Count;
		}

		/// <summary>
		/// Length counts UTF-16 code units, so a character outside the Basic Multilingual Plane
		/// adds 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringContains(object first, object second)
		{
			// Throws ArgumentNullException when second is null; an empty second always returns true.
			return ((string)first).Contains((string)second);
		}

		/// <summary>
		/// String concatenation treats a null operand as empty: "scan" + null gives "scan".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwoStrings(object first, object second)
		{
			return (string)first + (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewLine()
		{
			return Environment.NewLine;
		}

		/// <summary>
		/// Null elements count as empty, so { "a", null, "b" } gives "ab"; a null array throws
		/// ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStringArray(object texts)
		{
			return string.Concat((string[])texts);
		}

		/// <summary>
		/// Returns false once the last element has been passed; a List enumerator throws
		/// InvalidOperationException if the list changed after the enumerator was created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool EnumeratorMoveNext(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearCanConnectToAPI()
		{
			APIManager.clearCanConnectToAPI();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSafeMode()
		{
			return SystemUtils.isSafeMode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetConnectToAPIErrorMessage(APIManager.canConnectToAPI_Errors error)
		{
			return APIManager.getConnectToAPIErrorMessage(error);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetSettingDateTime(object name)
		{
			return Settings.getSettingDateTime((string)name);
		}

		/// <summary>
		/// The test is strict, so equal values give false: 10:00 against 09:59 gives true, 10:00
		/// against 10:00 gives false. Only ticks are compared, so Kind is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDateTimeLater(DateTime first, DateTime second)
		{
			return first > second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExecutingAssembly()
		{
			return Assembly.GetExecutingAssembly();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyLocation(object assembly)
		{
			return ((Assembly)assembly).Location;
		}

		/// <summary>
		/// "C:\Tools\app.exe" gives "C:\Tools", but a root such as "C:\" gives null, which
		/// CombinePath would then reject with ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDirectoryName(object path)
		{
			return Path.GetDirectoryName((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePath(object first, object second)
		{
			// If second is an absolute path, Path.Combine returns second and discards first.
			return Path.Combine((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingString(object name)
		{
			return Settings.getSettingString((string)name);
		}

		/// <summary>
		/// Returns false rather than throwing for a null or malformed path, a directory, or a file
		/// the process may not read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}

		/// <summary>
		/// Top is in pixels, measured from the top of the parent's client area.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTop(object control, int value)
		{
			((Control)control).Top = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetSettingBool(object name)
		{
			return Settings.getSettingBool((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallShouldCheckForUpdates(bool force)
		{
			return Program.ShouldCheckForUpdates(force);
		}

		/// <summary>
		/// As in ConcatTwoStrings, a null piece counts as empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFourStrings(object first, object second, object third, object fourth)
		{
			return (string)first + (string)second + (string)third + (string)fourth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HideControl(object control)
		{
			((Control)control).Hide();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAnimating(object animationManager)
		{
			return ((AnimationManager)animationManager).Animating;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearGraphLine(object line)
		{
			((ctl2DPushGraph.LineHandle)line).Clear();
		}

		/// <summary>
		/// Width is the outer width in pixels, borders included; compare GetClientRectangle, which
		/// leaves them out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlWidth(object control)
		{
			return ((Control)control).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetFileObjectCount(object list)
		{
			return ((List<FileObject>)list).Count;
		}

		/// <summary>
		/// string.Concat treats each null argument as empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSetting(object name, object value)
		{
			Settings.setSetting((string)name, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlVisible(object control)
		{
			return ((Control)control).Visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFileProbablyIgnorable(object fileObject)
		{
			return ((FileObject)fileObject).IsProbablyIgnorable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressStage(object progress, FileScanManager.stageBulkScan value)
		{
			((ctlProgress)progress).SetStage(value);
		}

		/// <summary>
		/// True when the calling thread is not the one that owns the control's handle; it is false
		/// while no handle exists in the control's parent chain, even from another thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsInvokeRequired(object control)
		{
			return ((Control)control).InvokeRequired;
		}

		/// <summary>
		/// Convert.ToInt32 checks range instead of truncating: 42L gives 42, while 3,000,000,000L
		/// throws OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(long value)
		{
			return Convert.ToInt32(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool PushGraphValue(object graph, int value, object lineName)
		{
			return ((ctl2DPushGraph)graph).Push(value, (string)lineName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UpdateGraph(object graph)
		{
			((ctl2DPushGraph)graph).UpdateGraph();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringListCount(object list)
		{
			return ((List<string>)list).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWaitCursor()
		{
			return Cursors.WaitCursor;
		}

		/// <summary>
		/// The cursor applies only while the pointer is over this control; switching to
		/// GetWaitCursor and back to GetDefaultCursor brackets a long operation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlCursor(object control, object cursor)
		{
			((Control)control).Cursor = (Cursor)cursor;
		}

		/// <summary>
		/// Handles every queued window message before returning, so event handlers can re-enter
		/// here: a second click can run its handler before the current one finishes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ProcessPendingEvents()
		{
			Application.DoEvents();
		}

		/// <summary>
		/// Blocks until the form closes and returns its DialogResult; a modally shown form is
		/// hidden, not disposed, so the caller still owns it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object form, object owner)
		{
			return ((Form)form).ShowDialog((IWin32Window)owner);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultCursor()
		{
			return Cursors.Default;
		}

		/// <summary>
		/// The Graphics belongs to the paint event and is only valid while that handler runs; it
		/// must not be kept afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPaintGraphics(object paintEventArgs)
		{
			return ((PaintEventArgs)paintEventArgs).Graphics;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSmoothingMode(object graphics, SmoothingMode smoothingMode)
		{
			((Graphics)graphics).SmoothingMode = smoothingMode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPixelOffsetMode(object graphics, PixelOffsetMode pixelOffsetMode)
		{
			((Graphics)graphics).PixelOffsetMode = pixelOffsetMode;
		}

		/// <summary>
		/// Does the same as GetControlWidth.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPaintedControlWidth(object control)
		{
			return ((Control)control).Width;
		}

		/// <summary>
		/// The result goes out as object, and FillGraphicsPath and DrawGraphicsPath cast it to
		/// GraphicsPath, so it must be one for those calls to succeed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateRoundedRectanglePath(Rectangle rectangle, int radius, GraphicUtils.Corners corners)
		{
			return GraphicUtils.CreateRoundedRectangle(rectangle, radius, corners);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillGraphicsPath(object graphics, object brush, object path)
		{
			((Graphics)graphics).FillPath((Brush)brush, (GraphicsPath)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawLine(object graphics, object pen, int x1, int y1, int x2, int y2)
		{
			((Graphics)graphics).DrawLine((Pen)pen, x1, y1, x2, y2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawGraphicsPath(object graphics, object pen, object path)
		{
			((Graphics)graphics).DrawPath((Pen)pen, (GraphicsPath)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillPolygon(object graphics, object brush, object points)
		{
			((Graphics)graphics).FillPolygon((Brush)brush, (Point[])points);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawLines(object graphics, object pen, object points)
		{
			((Graphics)graphics).DrawLines((Pen)pen, (Point[])points);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetBlackColor()
		{
			return Color.Black;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetFormSize(object form)
		{
			return ((Form)form).Size;
		}

		/// <summary>
		/// Graphics.FromImage throws for images with an indexed pixel format; the returned Graphics
		/// must be disposed by the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GraphicsFromImage(object image)
		{
			return Graphics.FromImage((Image)image);
		}

		/// <summary>
		/// Between this call and ReleaseGraphicsHdc, other drawing calls on the same Graphics
		/// throw, so the handle must be released before GDI+ drawing resumes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetGraphicsHdc(object graphics)
		{
			return ((Graphics)graphics).GetHdc();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool PrintWindowToHdc(IntPtr window, IntPtr hdc, uint flags)
		{
			// The handle from GetGraphicsHdc is the target; flags is passed to
			// PrintWindow unchanged.
			return NativeMethods.PrintWindow(window, hdc, flags);
		}

		/// <summary>
		/// The handle passed here must be the one GetGraphicsHdc returned; after release it no
		/// longer refers to a usable device context.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseGraphicsHdc(object graphics, IntPtr handle)
		{
			((Graphics)graphics).ReleaseHdc(handle);
		}

		/// <summary>
		/// Each component must lie in 0 to 255 or ArgumentException is thrown; (128, 0, 0, 0) is
		/// black at about half opacity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color ColorFromArgb(int alpha, int red, int green, int blue)
		{
			return Color.FromArgb(alpha, red, green, blue);
		}

		/// <summary>
		/// ClientRectangle starts at (0, 0) and leaves out borders and title bar, so it can be
		/// narrower than GetControlWidth.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetClientRectangle(object control)
		{
			return ((Control)control).ClientRectangle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillRectangle(object graphics, object brush, Rectangle rectangle)
		{
			((Graphics)graphics).FillRectangle((Brush)brush, rectangle);
		}

		/// <summary>
		/// The clone is a separate Image with its own Dispose, independent of the source's
		/// lifetime.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CloneImage(object image)
		{
			return ((Image)image).Clone();
		}

		/// <summary>
		/// Assigning a new image does not dispose the previous one; GetBackgroundImage and
		/// DisposeImage are the means here to release it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackgroundImage(object control, object image)
		{
			((Control)control).BackgroundImage = (Image)image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBackgroundImage(object control)
		{
			return ((Control)control).BackgroundImage;
		}

		/// <summary>
		/// After Dispose, any use of the image throws, including painting it as a control's
		/// background.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeImage(object image)
		{
			((Image)image).Dispose();
		}

		/// <summary>
		/// Does the same as IsInvokeRequired.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlInvokeRequired(object control)
		{
			return ((Control)control).InvokeRequired;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeWithArguments(object control, object method, object arguments)
		{
			// arguments is the argument array handed to the delegate; its length and element types must
			// match the delegate's parameters or Invoke throws.
			return ((Control)control).Invoke((Delegate)method, (object[])arguments);
		}

		/// <summary>
		/// With an owner the box is modal to that window; the result names the button the user
		/// clicked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
		}

		/// <summary>
		/// Visible is false whenever any parent is hidden, even if this control's own flag is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFormVisible(object control)
		{
			return ((Control)control).Visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FormWindowState GetWindowState(object form)
		{
			return ((Form)form).WindowState;
		}

		/// <summary>
		/// A TopMost form stays above every window that is not TopMost, even when it loses focus.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormTopMost(object form, bool value)
		{
			((Form)form).TopMost = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool RequiresWebProxy()
		{
			return NetUtils.requiresWebProxy();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProxyFilePath()
		{
			return NetUtils.getProxyFilePath();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFileNameFromPath(object path)
		{
			return FileSystemUtils.getFileNameFromPath((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsProxyFileDetected(object path, bool value)
		{
			return FileScanManager.isProxyFileDetected((string)path, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemVisible(object toolStripItem, bool value)
		{
			((ToolStripItem)toolStripItem).Visible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallIsAdvancedMode()
		{
			return Program.IsAdvancedMode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolsMenuHotIcon()
		{
			return Properties.Resources.menuicon_tools_hot;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolsMenuPressedIcon()
		{
			return Properties.Resources.menuicon_tools_pressed;
		}

		/// <summary>
		/// x and y are in the client coordinates of control, not screen coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowDropDown(object dropDown, object control, int x, int y)
		{
			((ToolStripDropDown)dropDown).Show((Control)control, x, y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallIsRunningElevated()
		{
			return Program.IsRunningElevated();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogInitialDirectory(object dialog, object directory)
		{
			((FileDialog)dialog).InitialDirectory = (string)directory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFilter(object dialog, object filter)
		{
			((FileDialog)dialog).Filter = (string)filter;
		}

		/// <summary>
		/// FilterIndex counts from 1: with the filter "Text|*.txt|All|*.*", index 2 selects the All
		/// entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFilterIndex(object dialog, int index)
		{
			((FileDialog)dialog).FilterIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogCheckFileExists(object dialog, bool value)
		{
			((FileDialog)dialog).CheckFileExists = value;
		}

		/// <summary>
		/// The cast is to OpenFileDialog, so passing a SaveFileDialog fails here even though the
		/// other dialog setters accept it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogMultiselect(object dialog, bool value)
		{
			((OpenFileDialog)dialog).Multiselect = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogTitle(object dialog, object title)
		{
			((FileDialog)dialog).Title = (string)title;
		}

		/// <summary>
		/// All Set Dialog calls must come before this, since the dialog reads its settings when
		/// shown; the call blocks until the user closes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object dialog, object owner)
		{
			return ((CommonDialog)dialog).ShowDialog((IWin32Window)owner);
		}

		/// <summary>
		/// With Multiselect on, FileName holds only the first selected file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDialogFileName(object dialog)
		{
			return ((FileDialog)dialog).FileName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallStartFileScan(object form)
		{
			((frmMain)form).StartFileScan();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallStartProcessScan(object form)
		{
			((frmMain)form).StartProcessScan();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedProcessPath(object form)
		{
			return ((frmProcessSelectDialog)form).GetSelectedProcessPath();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedProcessId(object form)
		{
			return ((frmProcessSelectDialog)form).GetSelectedProcessId();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHomeMenuHotIcon()
		{
			return Properties.Resources.menuicon_home_hot;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHomeMenuPressedIcon()
		{
			return Properties.Resources.menuicon_home_pressed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallExitApplication(object form)
		{
			((frmMain)form).ExitApplication();
		}

		/// <summary>
		/// The reason lets a closing handler tell UserClosing apart from cases such as
		/// WindowsShutDown or ApplicationExitCall before it decides on SetCancel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static CloseReason GetCloseReason(object formClosingEventArgs)
		{
			return ((FormClosingEventArgs)formClosingEventArgs).CloseReason;
		}

		/// <summary>
		/// FormClosingEventArgs derives from CancelEventArgs, so closing arguments can be passed
		/// here; true keeps the form open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancel(object cancelEventArgs, bool value)
		{
			((CancelEventArgs)cancelEventArgs).Cancel = value;
		}

		/// <summary>
		/// Does the same as HideControl: Visible becomes false while the form stays alive and
		/// undisposed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HideForm(object control)
		{
			((Control)control).Hide();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWindowsVersionAtLeast(WindowsVersion windowsVersion)
		{
			return OSVersion.IsAboveOrEqual(windowsVersion);
		}

		/// <summary>
		/// timeout is in milliseconds and a negative value throws ArgumentOutOfRangeException;
		/// recent Windows versions ignore it and use the system's notification timing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowNotifyBalloonTip(object notifyIcon, int timeout, object title, object text, ToolTipIcon icon)
		{
			((NotifyIcon)notifyIcon).ShowBalloonTip(timeout, (string)title, (string)text, icon);
		}
	}
}
