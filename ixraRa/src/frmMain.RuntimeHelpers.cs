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
		/// Every helper in this part takes object parameters and casts inside, so a value of the
		/// wrong type fails here with InvalidCastException and null fails with
		/// NullReferenceException. NoInlining keeps each one a separate frame in stack traces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object d, bool e)
		{
			((Control)d).Enabled = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool QueueWorkItem(object d)
		{
			// d must already be a WaitCallback; any other delegate type fails the cast before
			// anything is queued.
			return ThreadPool.QueueUserWorkItem((WaitCallback)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object d, object e)
		{
			// Invoke blocks the calling thread until the UI thread has run the delegate, so
			// calling it while the UI thread waits on this thread deadlocks. It throws if the
			// control's handle is not yet created or the control is disposed, which is why
			// IsControlDisposed exists as a separate check.
			return ((Control)d).Invoke((Delegate)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SleepThread(int d)
		{
			// 0 only yields the rest of the time slice, -1 sleeps forever, and any other negative
			// value throws ArgumentOutOfRangeException.
			Thread.Sleep(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeDelegateOnControl(object d, object e)
		{
			// Same blocking rules as InvokeOnControl: the caller waits for the UI thread and gets
			// back whatever the delegate returned.
			return ((Control)d).Invoke((Delegate)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearAnimations(object d)
		{
			((AnimationManager)d).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddAnimation(object d, object e)
		{
			((AnimationManager)d).Add((Animation)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetAntiMalwareProductCount(object d)
		{
			return ((List<AntiMalwareProductUtils.AntiMalwareProduct>)d).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object d)
		{
			return ((string)d).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringContains(object d, object e)
		{
			// Throws ArgumentNullException when e is null; an empty e always returns true.
			return ((string)d).Contains((string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwoStrings(object d, object e)
		{
			// The + operator treats a null operand as an empty string, so this never yields null.
			return (string)d + (string)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewLine()
		{
			return Environment.NewLine;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStringArray(object d)
		{
			// Null elements in the array count as empty, but a null array throws
			// ArgumentNullException.
			return string.Concat((string[])d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool EnumeratorMoveNext(object d)
		{
			// Returns false once past the last element; throws InvalidOperationException if the
			// underlying collection changed since the enumerator was created.
			return ((IEnumerator)d).MoveNext();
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
		internal static object GetConnectToAPIErrorMessage(APIManager.canConnectToAPI_Errors d)
		{
			return APIManager.getConnectToAPIErrorMessage(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetSettingDateTime(object d)
		{
			return Settings.getSettingDateTime((string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDateTimeLater(DateTime d, DateTime e)
		{
			// Strictly later: equal times give false. DateTime comparison uses ticks only and
			// ignores Kind, so a UTC and a local value are compared as if in the same zone.
			return d > e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExecutingAssembly()
		{
			return Assembly.GetExecutingAssembly();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyLocation(object d)
		{
			return ((Assembly)d).Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDirectoryName(object d)
		{
			// Returns null for a root path such as "C:\", so callers combining with the result
			// must handle that.
			return Path.GetDirectoryName((string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePath(object d, object e)
		{
			// If e is an absolute path, Path.Combine returns e and discards d.
			return Path.Combine((string)d, (string)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingString(object d)
		{
			return Settings.getSettingString((string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object d)
		{
			// Returns false rather than throwing for null, empty or malformed paths and for files
			// the process cannot access.
			return File.Exists((string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTop(object d, int e)
		{
			((Control)d).Top = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetSettingBool(object d)
		{
			return Settings.getSettingBool((string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallShouldCheckForUpdates(bool d)
		{
			return Program.ShouldCheckForUpdates(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFourStrings(object d, object e, object f, object h)
		{
			return (string)d + (string)e + (string)f + (string)h;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HideControl(object d)
		{
			((Control)d).Hide();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsAnimating(object d)
		{
			return ((AnimationManager)d).Animating;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearGraphLine(object d)
		{
			((ctl2DPushGraph.LineHandle)d).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlWidth(object d)
		{
			return ((Control)d).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetFileObjectCount(object d)
		{
			return ((List<FileObject>)d).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeStrings(object d, object e, object f)
		{
			return string.Concat((string)d, (string)e, (string)f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSetting(object d, object e)
		{
			Settings.setSetting((string)d, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlVisible(object d)
		{
			return ((Control)d).Visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFileProbablyIgnorable(object d)
		{
			return ((FileObject)d).IsProbablyIgnorable();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressStage(object d, FileScanManager.stageBulkScan value)
		{
			((ctlProgress)d).SetStage(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsInvokeRequired(object d)
		{
			return ((Control)d).InvokeRequired;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(long d)
		{
			// Convert.ToInt32 throws OverflowException for values outside the int range rather
			// than truncating, so a count of 3,000,000,000 (above 2,147,483,647) fails here
			// instead of wrapping negative.
			return Convert.ToInt32(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool PushGraphValue(object d, int e, object f)
		{
			return ((ctl2DPushGraph)d).Push(e, (string)f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UpdateGraph(object d)
		{
			((ctl2DPushGraph)d).UpdateGraph();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringListCount(object d)
		{
			return ((List<string>)d).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWaitCursor()
		{
			return Cursors.WaitCursor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlCursor(object d, object e)
		{
			((Control)d).Cursor = (Cursor)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ProcessPendingEvents()
		{
			// DoEvents runs queued messages now, so click handlers and other events can re-enter
			// this form before the calling method continues.
			Application.DoEvents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object d, object e)
		{
			return ((Form)d).ShowDialog((IWin32Window)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultCursor()
		{
			return Cursors.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPaintGraphics(object d)
		{
			return ((PaintEventArgs)d).Graphics;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSmoothingMode(object d, SmoothingMode e)
		{
			((Graphics)d).SmoothingMode = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPixelOffsetMode(object d, PixelOffsetMode e)
		{
			((Graphics)d).PixelOffsetMode = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPaintedControlWidth(object d)
		{
			return ((Control)d).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateRoundedRectanglePath(Rectangle d, int e, GraphicUtils.Corners f)
		{
			return GraphicUtils.CreateRoundedRectangle(d, e, f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillGraphicsPath(object d, object e, object f)
		{
			((Graphics)d).FillPath((Brush)e, (GraphicsPath)f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawLine(object d, object e, int f, int h, int m, int o)
		{
			((Graphics)d).DrawLine((Pen)e, f, h, m, o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawGraphicsPath(object d, object e, object f)
		{
			((Graphics)d).DrawPath((Pen)e, (GraphicsPath)f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillPolygon(object d, object e, object f)
		{
			((Graphics)d).FillPolygon((Brush)e, (Point[])f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawLines(object d, object e, object f)
		{
			((Graphics)d).DrawLines((Pen)e, (Point[])f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetBlackColor()
		{
			return Color.Black;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetFormSize(object d)
		{
			return ((Form)d).Size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GraphicsFromImage(object d)
		{
			return Graphics.FromImage((Image)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetGraphicsHdc(object d)
		{
			// The HDC taken here must be passed back to ReleaseGraphicsHdc before anything else
			// draws on the same Graphics; GDI+ calls on it fail while the handle is out.
			return ((Graphics)d).GetHdc();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool PrintWindowToHdc(IntPtr d, IntPtr e, uint f)
		{
			// The handle from GetGraphicsHdc is the target; the flags value in f is passed to
			// PrintWindow unchanged.
			return NativeMethods.PrintWindow(d, e, f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseGraphicsHdc(object d, IntPtr e)
		{
			((Graphics)d).ReleaseHdc(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color ColorFromArgb(int d, int e, int f, int h)
		{
			// Arguments are alpha, red, green, blue in that order; each must be 0 to 255 or
			// FromArgb throws ArgumentException.
			return Color.FromArgb(d, e, f, h);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetClientRectangle(object d)
		{
			return ((Control)d).ClientRectangle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillRectangle(object d, object e, Rectangle f)
		{
			((Graphics)d).FillRectangle((Brush)e, f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CloneImage(object d)
		{
			// Clone returns a separate Image, so the copy can be disposed without affecting the
			// source.
			return ((Image)d).Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBackgroundImage(object d, object e)
		{
			((Control)d).BackgroundImage = (Image)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBackgroundImage(object d)
		{
			return ((Control)d).BackgroundImage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeImage(object d)
		{
			((Image)d).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsControlInvokeRequired(object d)
		{
			return ((Control)d).InvokeRequired;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeWithArguments(object d, object e, object f)
		{
			// f is the argument array handed to the delegate; its length and element types must
			// match the delegate's parameters or Invoke throws.
			return ((Control)d).Invoke((Delegate)e, (object[])f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBox(object d, object e, object f, MessageBoxButtons h, MessageBoxIcon m, MessageBoxDefaultButton o)
		{
			// Passing the form as owner keeps the box modal to it and centred over it.
			return MessageBox.Show((IWin32Window)d, (string)e, (string)f, h, m, o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFormVisible(object d)
		{
			return ((Control)d).Visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FormWindowState GetWindowState(object d)
		{
			return ((Form)d).WindowState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormTopMost(object d, bool e)
		{
			((Form)d).TopMost = e;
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
		internal static object GetFileNameFromPath(object d)
		{
			return FileSystemUtils.getFileNameFromPath((string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsProxyFileDetected(object d, bool e)
		{
			return FileScanManager.isProxyFileDetected((string)d, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemVisible(object d, bool e)
		{
			((ToolStripItem)d).Visible = e;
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowDropDown(object d, object e, int f, int h)
		{
			((ToolStripDropDown)d).Show((Control)e, f, h);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CallIsRunningElevated()
		{
			return Program.IsRunningElevated();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogInitialDirectory(object d, object e)
		{
			((FileDialog)d).InitialDirectory = (string)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFilter(object d, object e)
		{
			((FileDialog)d).Filter = (string)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFilterIndex(object d, int e)
		{
			((FileDialog)d).FilterIndex = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogCheckFileExists(object d, bool e)
		{
			((FileDialog)d).CheckFileExists = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogMultiselect(object d, bool e)
		{
			((OpenFileDialog)d).Multiselect = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogTitle(object d, object e)
		{
			((FileDialog)d).Title = (string)e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object d, object e)
		{
			return ((CommonDialog)d).ShowDialog((IWin32Window)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDialogFileName(object d)
		{
			// With Multiselect on this holds only the first selected file; the others come from
			// FileNames.
			return ((FileDialog)d).FileName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallStartFileScan(object d)
		{
			((frmMain)d).StartFileScan();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallStartProcessScan(object d)
		{
			((frmMain)d).StartProcessScan();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedProcessPath(object d)
		{
			return ((frmProcessSelectDialog)d).GetSelectedProcessPath();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedProcessId(object d)
		{
			return ((frmProcessSelectDialog)d).GetSelectedProcessId();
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
		internal static void CallExitApplication(object d)
		{
			((frmMain)d).ExitApplication();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static CloseReason GetCloseReason(object d)
		{
			return ((FormClosingEventArgs)d).CloseReason;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancel(object d, bool e)
		{
			((CancelEventArgs)d).Cancel = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HideForm(object d)
		{
			((Control)d).Hide();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWindowsVersionAtLeast(WindowsVersion d)
		{
			return OSVersion.IsAboveOrEqual(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowNotifyBalloonTip(object d, int e, object f, object h, ToolTipIcon m)
		{
			((NotifyIcon)d).ShowBalloonTip(e, (string)f, (string)h, m);
		}
	}
}
