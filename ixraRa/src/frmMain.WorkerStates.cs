/*
 * Small state objects carry values from background work to the main form and write them onto its
 * labels, link and cursor, alongside static one-line wrappers over WinForms, Marshal, Process and
 * engine calls. A caller constructs a state object, sets its public fields (always including the
 * form or a route to it) and then runs one of its instance methods. AntiMalwareTextState has no
 * form of its own and reaches it through a ConnectionState, so that object and its form must be
 * filled first. Most show methods write controls directly, while ResultsLoadState.LoadResults
 * routes every control change through Control.Invoke so it can run from a worker thread.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32.TaskScheduler;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
	internal partial class frmMain : frmBase
	{
		/// <summary>
		/// Holds the outcome of an API connectivity check together with the form whose labels
		/// report it.
		/// </summary>
		private sealed class ConnectionState
		{
			/// <summary>
			/// Zero is treated as "no specific error": ShowConnectionError then shows a fixed text
			/// instead of looking up an engine message.
			/// </summary>
			public Reason.mpEngine.APIManager.canConnectToAPI_Errors error;

			/// <summary>
			/// Only selects which of two fixed texts ShowConnectionStatus writes.
			/// </summary>
			public bool cannconnect;

			/// <summary>
			/// Dereferenced by both show methods, so it must be set before either runs, or a
			/// NullReferenceException follows.
			/// </summary>
			public frmMain form;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ConnectionState()
			{
				// Fields keep their defaults here (error 0, cannconnect false, form null) until
				// the caller assigns them.
				InitializeRuntime();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void ShowConnectionError()
			{
				// With error nonzero the text is the engine's message plus a fixed suffix; with
				// error 0 it is a fixed text alone; a newline and a fixed trailer follow in both
				// cases. The label is written directly without Invoke, so this belongs on the
				// thread that owns it.
				SetText(form.lblLoadStatusTwoError, ConcatThree((error != 0) ? ConcatTwo(GetConnectErrorMessage(error), e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136102)) : e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136012), GetNewLine(), e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136108)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void ShowConnectionStatus()
			{
				SetText(form.lblStatusTwo, cannconnect ? e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136196) : e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136166));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeRuntime()
			{
				eNTBWeICFVKVYfGbsc.e1ixUHfYEqqdo6H67a.CyLY3TkzKUhuq();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetConnectErrorMessage(Reason.mpEngine.APIManager.canConnectToAPI_Errors error)
			{
				// The engine result is later cast to string in ConcatTwo, so a non-string return
				// would throw InvalidCastException there.
				return Reason.mpEngine.APIManager.getConnectToAPIErrorMessage(error);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatTwo(object first, object second)
			{
				// string.Concat treats null as empty, so a null message leaves just the suffix.
				return string.Concat((string)first, (string)second);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetNewLine()
			{
				return Environment.NewLine;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatThree(object first, object second, object third)
			{
				return string.Concat((string)first, (string)second, (string)third);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetText(object control, object text)
			{
				((Control)control).Text = (string)text;
			}
		}

		/// <summary>
		/// Pairs a text with the ConnectionState whose form owns the anti-malware label.
		/// </summary>
		private sealed class AntiMalwareTextState
		{
			public frmMain.ConnectionState connection;

			public string text;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public AntiMalwareTextState()
			{
				InitializeRuntime();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void ShowAntiMalwareText()
			{
				// Goes through connection.form, so both connection and its form field must be
				// non-null.
				SetText(connection.form.lblInfoAntiMalwareText, text);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeRuntime()
			{
				eNTBWeICFVKVYfGbsc.e1ixUHfYEqqdo6H67a.CyLY3TkzKUhuq();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetText(object control, object text)
			{
				((Control)control).Text = (string)text;
			}
		}

		/// <summary>
		/// Carries the date of the last bulk scan for display on the last-scan link.
		/// </summary>
		private sealed class LastScanState
		{
			public DateTime LastBulkScanDate;

			public frmMain form;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public LastScanState()
			{
				InitializeRuntime();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void ShowLastScanDate()
			{
				// Formatted with a fixed format string under the current culture; if the field was
				// never set it shows DateTime.MinValue.
				SetText(form.lnkInfoLastScan, LastBulkScanDate.ToString(e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136218)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeRuntime()
			{
				eNTBWeICFVKVYfGbsc.e1ixUHfYEqqdo6H67a.CyLY3TkzKUhuq();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetText(object control, object text)
			{
				((Control)control).Text = (string)text;
			}
		}

		/// <summary>
		/// Loads saved bulk-scan results from an XML file and hands them to the form, keeping the
		/// last-scan link and cursor in step.
		/// </summary>
		private sealed class ResultsLoadState
		{
			public string filepath;

			public frmMain form;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ResultsLoadState()
			{
				InitializeRuntime();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void LoadResults(object ignoredState)
			{
				// Invoke blocks until the UI thread has disabled the link, so it cannot be clicked
				// again while this load is still running.
				InvokeOnControl(form.lnkInfoLastScan, new MethodInvoker(DisableLastScanLink));
				InvokeOnForm(form, new MethodInvoker(SetWaitCursor));
				XmlDocument document = new XmlDocument();
				// With no resolver, external resources referenced by the file are not fetched
				// while it loads.
				document.XmlResolver = null;
				// Throws on a missing file or malformed XML; the failure is logged, and the link
				// and cursor are restored below all the same.
				try
				{
					LoadDocument(document, filepath);
					// The parsed results are stored on the form from this thread, before
					// scanComplete is marshalled.
					form.oResultsBulkScan = (Reason.mpEngine.FileScanManager.resultsBulkScan)ParseBulkScanResults(document);
					// Invoking on a disposed form throws, so the completion callback is skipped if
					// the form closed during the load.
					if (!IsControlDisposed(form))
					{
						InvokeOnForm(form, new DelegateScanComplete(form.scanComplete));
					}
				}
				catch (Exception ex)
				{
					LogManager.logError("frmMain", "LoadResults", "Could not load the last scan's results", filepath, ex);
				}
				// Reached after success or a logged failure, so the link is re-enabled and the
				// cursor restored either way; the link text set by DisableLastScanLink is not put
				// back here.
				InvokeOnControl(form.lnkInfoLastScan, new MethodInvoker(EnableLastScanLink));
				InvokeOnForm(form, new MethodInvoker(SetDefaultCursor));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void DisableLastScanLink()
			{
				// Disabled first, then relabelled with a fixed text while loading.
				SetEnabled(form.lnkInfoLastScan, false);
				SetText(form.lnkInfoLastScan, e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136272));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void SetWaitCursor()
			{
				SetCursor(form, GetWaitCursor());
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void EnableLastScanLink()
			{
				SetEnabled(form.lnkInfoLastScan, true);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void SetDefaultCursor()
			{
				SetCursor(form, GetDefaultCursor());
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeRuntime()
			{
				eNTBWeICFVKVYfGbsc.e1ixUHfYEqqdo6H67a.CyLY3TkzKUhuq();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOnControl(object control, object method)
			{
				// Control.Invoke is synchronous: the caller waits for the UI thread, and an
				// exception thrown by the delegate is rethrown here.
				return ((Control)control).Invoke((Delegate)method);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvokeOnForm(object control, object method)
			{
				return ((Control)control).Invoke((Delegate)method);
			}

			/// <summary>
			/// XmlDocument.Load throws on a missing file or malformed XML; LoadResults catches
			/// this.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void LoadDocument(object document, object path)
			{
				((XmlDocument)document).Load((string)path);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ParseBulkScanResults(object document)
			{
				// The engine builds the results object from the whole document.
				return Reason.mpEngine.FileScanManager.resultsBulkScan.fromXML((XmlDocument)document);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsControlDisposed(object control)
			{
				return ((Control)control).IsDisposed;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetEnabled(object control, bool enabled)
			{
				((Control)control).Enabled = enabled;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetText(object control, object text)
			{
				((Control)control).Text = (string)text;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetWaitCursor()
			{
				return Cursors.WaitCursor;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetCursor(object control, object cursor)
			{
				((Control)control).Cursor = (Cursor)cursor;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetDefaultCursor()
			{
				return Cursors.Default;
			}
		}

		/// <summary>
		/// Carries a signature version number for the status label.
		/// </summary>
		private sealed class SignatureVersionState
		{
			public long version;

			public frmMain form;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public SignatureVersionState()
			{
				InitializeRuntime();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void ShowSignatureVersion()
			{
				// Fixed prefix, the version as digits, fixed suffix; version 123 yields the
				// prefix, "123", then the suffix.
				SetText(form.lblStatus, ConcatThree(e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136296), version.ToString(), e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136364)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeRuntime()
			{
				eNTBWeICFVKVYfGbsc.e1ixUHfYEqqdo6H67a.CyLY3TkzKUhuq();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatThree(object first, object second, object third)
			{
				return string.Concat((string)first, (string)second, (string)third);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetText(object control, object text)
			{
				((Control)control).Text = (string)text;
			}
		}

		/// <summary>
		/// Carries the file whose scan found detections, for the detection status label.
		/// </summary>
		private sealed class DetectionState
		{
			public frmMain form;

			public Reason.mpEngine.FileObject oFileObject;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public DetectionState()
			{
				InitializeRuntime();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void ShowDetection()
			{
				// Ten parts: the form-wide total (formatted), a fixed text, a newline, a label,
				// the file name, a label, this file's detection count, a label, a plural suffix,
				// and a closing text. The suffix is added only when the count is not 1, so 0 or 3
				// get it and 1 gets an empty string.
				SetText(form.lblStatusDetection, ConcatAll(new object[10]
				{
					form.totalDetections.ToString(e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136370)),
					e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136378),
					GetNewLine(),
					e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136424),
					oFileObject.FileName,
					e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136452),
					CountDetections(oFileObject.ScanObject.ScanDetections),
					e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136484),
					(CountDetections(oFileObject.ScanObject.ScanDetections) != 1) ? e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136524) : "",
					e3nXyWx54eXrMCJOPu.eAcKHQHop2SvdpjExo.qkdh7TOm6M(136530)
				}));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeRuntime()
			{
				eNTBWeICFVKVYfGbsc.e1ixUHfYEqqdo6H67a.CyLY3TkzKUhuq();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetNewLine()
			{
				return Environment.NewLine;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int CountDetections(object detections)
			{
				// Expects exactly a List of ScanDetection; null throws NullReferenceException, and
				// any other collection type throws InvalidCastException.
				return ((global::System.Collections.Generic.List<ScanDetection>)detections).Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatAll(object values)
			{
				// string.Concat over object[] calls ToString on each element and treats null as
				// empty, so the boxed int count needs no conversion.
				return string.Concat((object[])values);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetText(object control, object text)
			{
				((Control)control).Text = (string)text;
			}
		}

		private sealed partial class ProgressState
		{
			/// <summary>
			/// Unlike the classes above, its constructor does not call InitializeRuntime.
			/// </summary>
			public frmMain form;

			public int percent;

			public string details;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ProgressState()
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentProcess()
		{
			// The returned Process is used to obtain the handle for TrimWorkingSet.
			return Process.GetCurrentProcess();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetProcessHandle(object process)
		{
			// Reading Handle opens the process handle on first access.
			return ((Process)process).Handle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void TrimWorkingSet(IntPtr handle)
		{
			ProcessesUtils.SupressWorkingSet(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWindowState(object form, FormWindowState state)
		{
			((Form)form).WindowState = state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowControl(object control)
		{
			((Control)control).Show();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FocusControl(object control)
		{
			return ((Control)control).Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ActivateForm(object form)
		{
			((Form)form).Activate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool BringToForeground(IntPtr handle)
		{
			// SetForegroundWindow returns false when Windows refuses to change the foreground
			// window.
			return NativeMethods.SetForegroundWindow(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatDisplayDateTime(DateTime value)
		{
			return StringUtils.FormatDisplayDateTime(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object text, object oldValue, object newValue)
		{
			// Replaces every occurrence with ordinal matching; an empty oldValue throws
			// ArgumentException.
			return ((string)text).Replace((string)oldValue, (string)newValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCloudOnImage()
		{
			return Properties.Resources.cloud_on;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCloudErrorImage()
		{
			return Properties.Resources.cloud_error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RefreshControl(object control)
		{
			((Control)control).Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCloudOverImage()
		{
			return Properties.Resources.cloud_over;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCloudOnOverImage()
		{
			return Properties.Resources.cloud_on_over;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCloudErrorOverImage()
		{
			return Properties.Resources.cloud_error_over;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
		{
			// Goes through Program.showMessageBox rather than MessageBox directly, passing owner,
			// buttons, default button and icon through unchanged.
			return Program.showMessageBox((IWin32Window)owner, (string)text, (string)caption, buttons, defaultButton, icon);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int SizeOfType(Type type)
		{
			// Returns the unmanaged size; a type with no marshalable layout throws
			// ArgumentException.
			return Marshal.SizeOf(type);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object PtrToStructure(IntPtr pointer, Type type)
		{
			// Copies unmanaged memory into a new boxed instance, so the pointer must cover at
			// least SizeOfType(type) bytes.
			return Marshal.PtrToStructure(pointer, type);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLowerText(object text)
		{
			// Lowercases with the current culture, so results can differ between cultures.
			return ((string)text).ToLower();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool TextEquals(object first, object second)
		{
			// The == operator compares ordinally and is null-safe: two nulls compare equal.
			return (string)first == (string)second;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowMainWindow()
		{
			Program.ShowMainWindow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStepOneFilledImage()
		{
			return Properties.Resources._1_filled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStepTwoFilledImage()
		{
			return Properties.Resources._2_filled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStepThreeFilledImage()
		{
			return Properties.Resources._3_filled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlTop(object control)
		{
			// Top and Left are relative to the parent's client area, not the screen.
			return ((Control)control).Top;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlLeft(object control)
		{
			return ((Control)control).Left;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UpdateSecurityOverview(object overview)
		{
			((ctlSecurityOverview)overview).RefreshProducts();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ShouldCheckSignatures()
		{
			return SignatureManager.shouldCheckSignatures();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool UpdateSignatures(bool firstOption, bool secondOption)
		{
			// The two flags are passed in order to the engine, which defines their meaning.
			return SignatureManager.updateSignatures(firstOption, secondOption);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetSignaturesVersion()
		{
			return SignatureManager.getSignaturesVersion();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RunBulkScan(bool option1, bool option2, bool option3, bool option4, bool option5, bool option6, bool option7, bool option8, bool option9)
		{
			// The nine flags are passed positionally, so their order must match runBulkScan's
			// parameters.
			return FileScanManager.runBulkScan(option1, option2, option3, option4, option5, option6, option7, option8, option9);
		}
	}
}
