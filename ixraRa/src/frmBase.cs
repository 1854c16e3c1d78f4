/*
 * Provides a borderless, captionless top-level window that draws its own chrome: a dark header
 * band, title text, a one-pixel frame and a resize grip, plus minimize and close buttons in a
 * right-anchored panel. With no system border, the form is moved by passing each mouse press to
 * Windows as a caption press, and resized by answering hit-test messages with edge and corner
 * codes. A private flag decides whether CreateParams adds the composited extended style, and the
 * Shown, Resize and ResizeEnd handlers change it through DoubleBuff. On load the form may start
 * transparent and fade in, and it creates its frmDropshadow; on dispose it releases these and
 * unhooks its handlers.
 */
using Reason.mpEngine.Utilities;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ixraRa
{
	internal class frmBase : Form
	{
		private const int CS_DROPSHADOW = 131072;

		private const int CS_SAVEBITS = 2048;

		private const int WS_EX_COMPOSITED = 33554432;

		private bool animateshow;

		private bool activateonshown;

		private bool hasactivateonshown;

		private bool enablecomposite;

		/// <summary>
		/// Set only through DoubleBuff and read by CreateParams: when true, and enablecomposite is
		/// also true, the window gets the composited extended style the next time its style is
		/// built.
		/// </summary>
		private bool _enablecompositeExStyle;

		private bool showtitle;

		private int titleoffsetx;

		private bool showheader;

		private bool showheaderclose;

		private bool showheaderspacing;

		private bool showthickheader;

		private bool isdraggable;

		private bool isresizable;

		internal ctlDblBufferPanel panelControls;

		private ctlButton btnControlClose;

		private ctlButton btnControlMinimize;

		private AnimationManager animationManagerMain;

		private frmDropshadow ofrmDropshadow;

		/// <summary>
		/// Starts at -1 as a "not captured yet" marker, and CreateParams fills it once with the
		/// base extended style.
		/// </summary>
		private int originalExStyle;

		internal bool AnimateShow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				animateshow = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return animateshow;
			}
		}

		internal bool ActivateOnShow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				activateonshown = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return activateonshown;
			}
		}

		internal bool AllowCompositeControlDraw
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				enablecomposite = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return enablecomposite;
			}
		}

		public bool AllowMove
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isdraggable = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isdraggable;
			}
		}

		internal bool FormAllowDragging
		{
			get
			{
				return AllowMove;
			}
			set
			{
				AllowMove = value;
			}
		}

		internal bool AllowResize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isresizable = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isresizable;
			}
		}

		internal bool ShowTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showtitle = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showtitle;
			}
		}

		internal int TitleOffsetX
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				titleoffsetx = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return titleoffsetx;
			}
		}

		internal bool ShowHeader
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showheader = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showheader;
			}
		}

		internal bool ShowHeaderClose
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showheaderclose = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showheaderclose;
			}
		}

		internal bool ShowHeaderSpacing
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showheaderspacing = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showheaderspacing;
			}
		}

		internal bool ShowThickHeader
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				showthickheader = value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return showthickheader;
			}
		}

		/// <summary>
		/// Adds WS_EX_COMPOSITED only when composite drawing is allowed, the DoubleBuff flag is on
		/// and the system is Vista or later. Any exception is swallowed, so the base parameters are
		/// returned unchanged.
		/// </summary>
		protected override CreateParams CreateParams
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				CreateParams createParams = base.CreateParams;
				try
				{
					if (originalExStyle == -1)
					{
						originalExStyle = base.CreateParams.ExStyle;
					}
					if (enablecomposite)
					{
						if (_enablecompositeExStyle)
						{
							if (OSVersion.IsAboveOrEqual(WindowsVersion.WindowsVista))
							{
								createParams.ExStyle |= WS_EX_COMPOSITED;
							}
						}
						else
						{
							createParams.ExStyle = base.CreateParams.ExStyle;
						}
					}
				}
				catch (Exception)
				{
				}
				return createParams;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal frmBase()
		{
			// The defaults turn on every chrome and behaviour flag; derived forms switch off what
			// they do not want before the window loads.
			enablecomposite = true;
			_enablecompositeExStyle = true;
			showtitle = true;
			showheader = true;
			showheaderclose = true;
			showheaderspacing = true;
			showthickheader = true;
			isdraggable = true;
			isresizable = true;
			originalExStyle = -1;
			try
			{
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				SetStyle(ControlStyles.UserPaint, true);
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.ResizeRedraw, true);
				DoubleBuffered = true;
				base.Load += FrmBase_Load;
				base.Shown += FrmBase_Shown;
				base.ResizeEnd += FrmBase_ResizeEnd;
				base.Resize += FrmBase_Resize;
				// Borderless, manually positioned, hidden and outside the taskbar; the caller
				// places and shows the form.
				Parent = null;
				TopLevel = true;
				ControlBox = false;
				base.StartPosition = FormStartPosition.Manual;
				FormBorderStyle = FormBorderStyle.None;
				ShowInTaskbar = false;
				Visible = false;
				AutoScaleMode = AutoScaleMode.None;
				BackColor = Color.FromArgb(255, 255, 255);
				// The padding keeps docked child content 28 pixels below the top, clear of the
				// painted header and the button panel, and inside thin side and bottom margins.
				Padding = new Padding(6, 28, 6, 7);
				panelControls = new ctlDblBufferPanel();
				btnControlClose = new ctlButton();
				btnControlMinimize = new ctlButton();
				panelControls.SuspendLayout();
				SuspendLayout();
				panelControls.Size = new Size(44, 25);
				// Anchoring to the top right keeps the button panel against the right edge as the
				// form resizes; its initial position is set in FrmBase_Load.
				panelControls.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
				panelControls.Padding = new Padding(0, 4, 0, 0);
				panelControls.BackColor = Color.Transparent;
				Controls.Add(panelControls);
				btnControlMinimize.Cursor = Cursors.Default;
				btnControlMinimize.Text = "0";
				btnControlMinimize.Font = (Font)Program.oResourceManager.GetHeaderFont();
				btnControlMinimize.Dock = DockStyle.Right;
				btnControlMinimize.Name = "ctlbase_min";
				btnControlMinimize.Size = new Size(22, 22);
				btnControlMinimize.TabStop = false;
				btnControlMinimize.ForceNoFocus = true;
				panelControls.Controls.Add(btnControlMinimize);
				btnControlMinimize.Click += BtnControlMinimize_Click;
				btnControlClose.Cursor = Cursors.Default;
				btnControlClose.Text = "r";
				btnControlClose.Font = (Font)Program.oResourceManager.GetHeaderFont();
				btnControlClose.Dock = DockStyle.Right;
				btnControlClose.Name = "ctlbase_close";
				btnControlClose.Size = new Size(22, 22);
				btnControlClose.TabStop = false;
				btnControlClose.ForceNoFocus = true;
				panelControls.Controls.Add(btnControlClose);
				btnControlClose.Click += BtnControlClose_Click;
				panelControls.ResumeLayout(false);
				ResumeLayout(false);
				// Only the form's own surface starts a drag; presses on child controls reach this
				// handler only if a derived form hooks it to them, which is why it is internal.
				base.MouseDown += FrmBase_MouseDown;
				// AllowResize is still true here, so this always calls
				// DoubleBuff(enablecomposite), and composited drawing starts on whenever it is
				// allowed.
				if (AllowResize)
				{
					if (enablecomposite)
					{
						DoubleBuff(true);
					}
					else
					{
						DoubleBuff(false);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Widens the button panel by the control's width so the default buttons keep their room.
		/// The panel's position comes from its width in the load handler, so controls added before
		/// load stay flush with the right edge. Example: one 30-pixel control makes the panel 74
		/// pixels wide.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AddFlowToControl(Control control)
		{
			control.Dock = DockStyle.Left;
			panelControls.Width += control.Width;
			panelControls.Controls.Add(control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmBase_Load(object sender, EventArgs e)
		{
			try
			{
				if (showheaderspacing)
				{
					// Puts the panel 5 pixels in from the right and 4 from the top. Example: a
					// 400-pixel-wide form with the default 44-pixel panel gives X = 400 - 44 - 5 =
					// 351.
					panelControls.Location = new Point(base.Width - panelControls.Width - 5, 4);
					btnControlMinimize.Visible = base.MinimizeBox;
					btnControlClose.Visible = showheaderclose;
					Padding = new Padding(6, 28, 6, 7);
				}
				else
				{
					panelControls.Visible = false;
					Padding = new Padding(6, 28, 6, 7);
				}
				// The fade needs layered-window opacity, so it is used only on systems after XP;
				// all other cases show the form fully opaque at once.
				if (animateshow && OSVersion.IsAbove(WindowsVersion.WindowsXP))
				{
					base.Opacity = 0.0;
					animationManagerMain = new AnimationManager();
					animationManagerMain.Clear();
					// Queues a 200 ms animation of the Opacity property from the 0 set above
					// toward 1.
					animationManagerMain.Add(new AnimationSequence(new Animation[]
					{
						new PropertyAnimation("Opacity", this, 1, new TimeSpan(0, 0, 0, 0, 200), new DoubleAnimator())
					}));
				}
				else
				{
					base.Opacity = 1.0;
				}
				// The shadow window gets this form as its owner and is released in Dispose.
				ofrmDropshadow = new frmDropshadow(this);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Records the flag that CreateParams checks; the parameter deliberately shadows the field,
		/// so this. is required.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void DoubleBuff(bool _enablecompositeExStyle)
		{
			this._enablecompositeExStyle = _enablecompositeExStyle;
			base.MaximizeBox = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmBase_Shown(object sender, EventArgs e)
		{
			// The clip region can be built only once the form is visible, which is why Shown sets
			// it again.
			RefreshRegion();
			// Fixed-size forms turn composited drawing off once shown. FrmBase_Resize turns it
			// back on during a size change, and ResizeEnd turns it off again.
			if (!AllowResize)
			{
				DoubleBuff(false);
			}
			// Moves the cursor to client point (10, 10) in screen coordinates and sends a left
			// press and release there, so the click activates the form; the user's cursor position
			// is then put back.
			if (ActivateOnShow && !hasactivateonshown)
			{
				try
				{
					Point position = Cursor.Position;
					Point point = new Point(10, 10);
					NativeMethods.ClientToScreen(Handle, ref point);
					Cursor.Position = new Point(point.X, point.Y);
					NativeMethods.mouse_event(2u, 0u, 0u, 0u, UIntPtr.Zero);
					NativeMethods.mouse_event(4u, 0u, 0u, 0u, UIntPtr.Zero);
					Cursor.Position = position;
				}
				catch
				{
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmBase_ResizeEnd(object sender, EventArgs e)
		{
			Refresh();
			if (!AllowResize)
			{
				DoubleBuff(false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FrmBase_Resize(object sender, EventArgs e)
		{
			RefreshRegion();
			// Turns composited drawing back on while a non-resizable form changes size, but only
			// if composite drawing is allowed and currently off.
			if (!_enablecompositeExStyle && enablecomposite && !AllowResize)
			{
				DoubleBuff(true);
			}
		}

		/// <summary>
		/// Clips the window to a rectangle; a round-rect region with zero corner size has square
		/// corners. The width is one pixel larger so the right column is not cut off.
		/// Region.FromHrgn copies the GDI region, so the native handle is deleted in finally even
		/// if the assignment throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RefreshRegion()
		{
			if (!base.Visible)
			{
				return;
			}
			IntPtr region = NativeMethods.CreateRoundRectRgn(0, 0, base.Width + 1, base.Height, 0, 0);
			try
			{
				Region = Region.FromHrgn(region);
			}
			finally
			{
				NativeMethods.DeleteObject(region);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void WndProc(ref Message m)
		{
			try
			{
				// Message 132 is the Win32 non-client hit test. Answering it with border codes
				// lets Windows resize this borderless form from a 16-pixel band along the left,
				// right and bottom edges.
				if (m.Msg == 132 && isresizable)
				{
					// The screen coordinates are packed as two 16-bit halves of lParam. Casting
					// each half to short keeps negative values, which occur on monitors left of or
					// above the primary one.
					int x = (short)(m.LParam.ToInt64() & 65535L);
					int y = (short)((m.LParam.ToInt64() >> 16) & 65535L);
					Point point = PointToClient(new Point(x, y));
					Size clientSize = base.ClientSize;
					// The corner checks come before the edge checks so a point inside the 16-pixel
					// bottom-right square resizes diagonally instead of only sideways or downward.
					// Mirrored layouts swap left and right hit codes; top and bottom stay.
					if (point.X >= clientSize.Width - 16 && point.Y >= clientSize.Height - 16 && clientSize.Height >= 16)
					{
						m.Result = (IsMirrored ? new IntPtr(16) : new IntPtr(17));
						return;
					}
					if (point.X <= 16 && point.Y >= clientSize.Height - 16)
					{
						m.Result = (IsMirrored ? new IntPtr(17) : new IntPtr(16));
						return;
					}
					// The side edges start only below Y = 28, so the header strip never resizes
					// sideways. Example: in a 300x200 client, (290, 195) hits the bottom-right
					// corner, (290, 100) the right edge, and (290, 20) falls through to default
					// handling.
					if (point.X >= clientSize.Width - 16 && point.Y > 28)
					{
						m.Result = (IsMirrored ? new IntPtr(10) : new IntPtr(11));
						return;
					}
					if (point.Y >= clientSize.Height - 16)
					{
						m.Result = new IntPtr(15);
						return;
					}
					if (point.X <= 16 && point.Y > 28)
					{
						m.Result = (IsMirrored ? new IntPtr(11) : new IntPtr(10));
						return;
					}
				}
			}
			catch (Exception)
			{
			}
			// Every message not answered above, including failed hit tests, goes to the default
			// handler.
			base.WndProc(ref m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				if (showthickheader)
				{
					Rectangle clientRectangle = base.ClientRectangle;
					// The dark band is 63 pixels tall across the full client width, under the
					// title and buttons.
					Rectangle rect = new Rectangle(clientRectangle.Left, base.ClientRectangle.Top, base.ClientRectangle.Width, 63);
					using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(51, 51, 51)))
					{
						e.Graphics.FillRectangle(solidBrush, rect);
					}
				}
				if (Text.Length > 0 && ShowHeader && ShowTitle)
				{
					using (Font font = (Font)Program.oResourceManager.GetHeaderFont())
					{
						// Light on the dark thick header band, dark on the plain background.
						using (SolidBrush solidBrush2 = new SolidBrush(showthickheader ? Color.White : Color.FromArgb(51, 51, 51)))
						{
							// The title starts 12 pixels in plus TitleOffsetX. Its top is one
							// pixel higher with large fonts, so the text stays inside the header.
							e.Graphics.DrawString(Text, font, solidBrush2, (float)(12 + TitleOffsetX), (float)(Program.oResourceManager.IsLargeFont() ? 8 : 9));
						}
					}
				}
				Rectangle clientRectangle2 = base.ClientRectangle;
				// The frame rectangle is one pixel narrower and two shorter than the client area;
				// DrawRectangle includes the right and bottom pixels, so this keeps the border
				// inside the visible region.
				Rectangle rect2 = new Rectangle(clientRectangle2.Left, base.ClientRectangle.Top, base.ClientRectangle.Width - 1, base.ClientRectangle.Height - 2);
				using (Pen pen = new Pen(Color.FromArgb(51, 51, 51)))
				{
					e.Graphics.DrawRectangle(pen, rect2);
				}
				if (AllowResize)
				{
					// Ten single pixels near the bottom-right corner form the resize grip.
					// Example: on a 300x200 form, the first dot is at (296, 195) and the highest
					// at (296, 189).
					using (SolidBrush solidBrush3 = new SolidBrush(Color.FromArgb(51, 51, 51)))
					{
						e.Graphics.FillRectangle(solidBrush3, base.Width - 4, base.Height - 5, 1, 1);
						e.Graphics.FillRectangle(solidBrush3, base.Width - 6, base.Height - 5, 1, 1);
						e.Graphics.FillRectangle(solidBrush3, base.Width - 6, base.Height - 7, 1, 1);
						e.Graphics.FillRectangle(solidBrush3, base.Width - 4, base.Height - 7, 1, 1);
						e.Graphics.FillRectangle(solidBrush3, base.Width - 6, base.Height - 9, 1, 1);
						e.Graphics.FillRectangle(solidBrush3, base.Width - 4, base.Height - 9, 1, 1);
						e.Graphics.FillRectangle(solidBrush3, base.Width - 8, base.Height - 5, 1, 1);
						e.Graphics.FillRectangle(solidBrush3, base.Width - 8, base.Height - 7, 1, 1);
						e.Graphics.FillRectangle(solidBrush3, base.Width - 10, base.Height - 5, 1, 1);
						e.Graphics.FillRectangle(solidBrush3, base.Width - 4, base.Height - 11, 1, 1);
					}
				}
				base.OnPaint(e);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BtnControlMinimize_Click(object sender, EventArgs e)
		{
			try
			{
				WindowState = FormWindowState.Minimized;
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BtnControlClose_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Releasing mouse capture and sending message 161 with code 2 makes Windows treat the
		/// press as a caption press, so the system moves the window while the button is held.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void FrmBase_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				if (isdraggable)
				{
					NativeMethods.ReleaseCapture();
					NativeMethods.SendMessage(Handle, 161u, new IntPtr(2), IntPtr.Zero);
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Each owned part is disposed only if it exists. Exceptions are swallowed so that
			// base.Dispose still runs.
			try
			{
				if (panelControls != null)
				{
					panelControls.Dispose();
				}
				if (btnControlClose != null)
				{
					btnControlClose.Dispose();
				}
				if (btnControlMinimize != null)
				{
					btnControlMinimize.Dispose();
				}
				if (animationManagerMain != null)
				{
					animationManagerMain.Dispose();
				}
				if (ofrmDropshadow != null)
				{
					ofrmDropshadow.Dispose();
				}
				Load -= FrmBase_Load;
				Shown -= FrmBase_Shown;
				ResizeEnd -= FrmBase_ResizeEnd;
				Resize -= FrmBase_Resize;
			}
			catch
			{
			}
			base.Dispose(disposing);
		}
	}
}
