/*
 * Draws a soft, rounded drop shadow in a separate borderless layered window that trails a parent
 * form. The constructor hooks the parent's show, move, resize, visibility and activation events,
 * and each of them funnels into UpdateShadow. UpdateShadow redraws a ring bitmap only when the
 * parent's size or foreground state changes or a redraw is forced, then re-stacks the window just
 * behind the parent. Nothing is drawn until the parent's first Shown event sets IsReady. A
 * thread-pool callback then waits briefly, clears HideShadow and forces a redraw back on the UI
 * thread, so the shadow fades in only after the parent has appeared.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Security.Permissions;
using System.Security;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Media;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
    internal partial class frmDropshadow : System.Windows.Forms.Form
    {
        /// <summary>
        /// The form being shadowed; Dispose sets it to null, and UpdateShadow returns early once it
        /// is null.
        /// </summary>
        private System.Windows.Forms.Form parentForm;
        /// <summary>
        /// False until the parent's first Shown event; while false, UpdateShadow does nothing, so
        /// earlier move or resize events neither draw nor position the shadow.
        /// </summary>
        private bool IsReady;
        /// <summary>
        /// When true, the next bitmap is pushed with opacity 0, giving an invisible shadow; only
        /// the two delayed callbacks set it back to false.
        /// </summary>
        private bool HideShadow;
        /// <summary>
        /// Makes UpdateShadow redraw even when neither size nor foreground state changed; the
        /// delayed callbacks set it, and every redraw clears it.
        /// </summary>
        private bool ForceUpdate;
        /// <summary>
        /// Extra pixels the shadow window has over the parent in each dimension, split evenly so 7
        /// show on every side.
        /// </summary>
        private int sizeoffset;
        /// <summary>
        /// Whether the parent was the foreground window at the last check; it picks opacity 160
        /// (active) or 120 (inactive).
        /// </summary>
        internal bool parentActive;

        internal frmDropshadow(Form parent)
        {
            // Starts hidden so any bitmap drawn before the delayed show callback runs is fully
            // transparent.
            this.HideShadow = true;
            this.sizeoffset = 14;
            InitializeShadowWindow(this);
            this.parentForm = parent;
            this.Visible = false;
            this.ShowInTaskbar = false;
            this.StartPosition = parent.StartPosition;
            this.AutoScaleMode = AutoScaleMode.None;
            // Every parent event below ends in UpdateShadow, so the shadow follows the parent
            // without the parent calling into this class.
            parentForm.Shown += new EventHandler(this.ParentForm_Shown);
            parentForm.Resize += new EventHandler(this.ParentForm_Resize);
            parentForm.Move += new EventHandler(this.ParentForm_Move);
            parentForm.VisibleChanged += new EventHandler(this.ParentForm_VisibleChanged);
            parentForm.Activated += new EventHandler(this.ParentForm_Activated);
            parentForm.Deactivate += new EventHandler(this.ParentForm_Deactivate);
            this.Activated += new EventHandler(this.frmDropshadow_Activated);
        }

        /// <summary>
        /// Unhooks every handler added in the constructor so the parent no longer calls into a
        /// disposed shadow; the empty catch swallows a failure such as a second Dispose reaching
        /// here after parentForm was already set to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Removing with a freshly created delegate works because delegates compare equal
                // when their target and method match.
                parentForm.Shown -= new EventHandler(this.ParentForm_Shown);
                parentForm.Resize -= new EventHandler(this.ParentForm_Resize);
                parentForm.Move -= new EventHandler(this.ParentForm_Move);
                parentForm.VisibleChanged -= new EventHandler(this.ParentForm_VisibleChanged);
                parentForm.Activated -= new EventHandler(this.ParentForm_Activated);
                this.Activated -= new EventHandler(this.frmDropshadow_Activated);
                parentForm.Deactivate -= new EventHandler(this.ParentForm_Deactivate);
                parentForm = null;
            }
            catch
            {
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds two extended window styles. UpdateLayeredWindow needs the layered style, and the
        /// transparent style lets mouse input pass through the shadow.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // 0x80000, WS_EX_LAYERED.
                createParams.ExStyle = createParams.ExStyle | 524288;
                // 0x20, WS_EX_TRANSPARENT.
                createParams.ExStyle = createParams.ExStyle | 32;
                return createParams;
            }
        }

        /// <summary>
        /// On the first Shown only, marks the shadow ready and queues the 200 ms delayed show;
        /// later Shown events just run UpdateShadow. The immediate call here still draws with
        /// HideShadow true, so it only sizes and positions an invisible shadow.
        /// </summary>
        private void ParentForm_Shown(object sender, EventArgs e)
        {
            if (!this.IsReady)
            {
                this.IsReady = true;
                this.HideShadow = true;
                try
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(this.ShowShadowDelayed));
                }
                catch
                {
                }
            }
            this.UpdateShadow();
        }

        private void ParentForm_Move(object sender, EventArgs e)
        {
            this.UpdateShadow();
        }

        private void ParentForm_Resize(object sender, EventArgs e)
        {
            this.UpdateShadow();
        }

        /// <summary>
        /// When the parent becomes visible again after being ready, a 100 ms delayed refresh makes
        /// the shadow visible; when the parent hides, HideShadow is set so a later redraw stays
        /// transparent until that refresh.
        /// </summary>
        private void ParentForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.parentForm.Visible)
            {
                if (this.IsReady)
                {
                    try
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(this.RefreshShadowDelayed));
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                this.HideShadow = true;
            }
            this.UpdateShadow();
        }

        private void ParentForm_Activated(object sender, EventArgs e)
        {
            this.UpdateShadow();
        }

        private void ParentForm_Deactivate(object sender, EventArgs e)
        {
            this.UpdateShadow();
        }

        private void frmDropshadow_Activated(object sender, EventArgs e)
        {
            this.UpdateShadow();
        }

        /// <summary>
        /// Called on the UI thread; the delayed callbacks marshal here with Invoke. It redraws the
        /// bitmap when needed and then always repositions and shows or hides the window. Any
        /// exception is swallowed, so a failed GDI call leaves the shadow as it was.
        /// </summary>
        internal void UpdateShadow()
        {
            try
            {
                if (this.IsDisposed || !this.IsReady || this.parentForm == null)
                {
                    return;
                }
                bool changed = false;
                // A parent of 400x300 expects a 414x314 shadow; any other current size means the
                // parent was resized.
                if (this.Width - this.sizeoffset != this.parentForm.Width || this.Height - this.sizeoffset != this.parentForm.Height)
                {
                    changed = true;
                }
                // Redrawing on a change of foreground state switches the opacity between 160 and
                // 120 without any change in size.
                bool active = Reason.mpEngine.Utilities.NativeMethods.GetForegroundWindow() == this.parentForm.Handle;
                if (active != this.parentActive)
                {
                    this.parentActive = active;
                    changed = true;
                }
                if (changed || this.ForceUpdate)
                {
                    // Sets the window size here; the SetWindowPos call below passes SWP_NOSIZE and
                    // only moves the window.
                    this.Size = new Size(this.parentForm.Width + this.sizeoffset, this.parentForm.Height + this.sizeoffset);
                    Bitmap bitmap = new Bitmap(this.parentForm.Width + this.sizeoffset, this.parentForm.Height + this.sizeoffset);
                    Graphics graphics = Graphics.FromImage(bitmap);
                    try
                    {
                        graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        // Every ring uses the same corner radius, even as the rectangles shrink.
                        int radius = 11;
                        // For a 400x300 parent the outer ring traces 414x314; eight one-pixel
                        // insets bring the innermost to 398x298, 8 px inside the edge.
                        Rectangle baseRect = new Rectangle(0, 0, this.parentForm.Width + this.sizeoffset, this.parentForm.Height + this.sizeoffset);
                        GraphicsPath graphicsPath = GraphicUtils.CreateRoundedRectangle(baseRect, radius, GraphicUtils.Corners.All);
                        try
                        {
                            // Nine one-pixel rings follow, darkening inward with alphas 5, 10, 20,
                            // 30, 50, 70, 90, 110, 130, which gives the soft fade. The pixels
                            // inside the innermost ring stay transparent.
                            Pen pen = new Pen(Color.FromArgb(5, 0, 0, 0), 1f);
                            try
                            {
                                graphics.DrawPath(pen, graphicsPath);
                            }
                            finally
                            {
                                if (pen != null)
                                {
                                    pen.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (graphicsPath != null)
                            {
                                graphicsPath.Dispose();
                            }
                        }
                        // Inflate(-1, -1) moves each side in by one pixel, so each later ring sits
                        // just inside the one before it.
                        baseRect.Inflate(-1, -1);
                        GraphicsPath graphicsPath2 = GraphicUtils.CreateRoundedRectangle(baseRect, radius, GraphicUtils.Corners.All);
                        try
                        {
                            Pen pen = new Pen(Color.FromArgb(10, 0, 0, 0), 1f);
                            try
                            {
                                graphics.DrawPath(pen, graphicsPath2);
                            }
                            finally
                            {
                                if (pen != null)
                                {
                                    pen.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (graphicsPath2 != null)
                            {
                                graphicsPath2.Dispose();
                            }
                        }
                        baseRect.Inflate(-1, -1);
                        GraphicsPath graphicsPath3 = GraphicUtils.CreateRoundedRectangle(baseRect, radius, GraphicUtils.Corners.All);
                        try
                        {
                            Pen pen = new Pen(Color.FromArgb(20, 0, 0, 0), 1f);
                            try
                            {
                                graphics.DrawPath(pen, graphicsPath3);
                            }
                            finally
                            {
                                if (pen != null)
                                {
                                    pen.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (graphicsPath3 != null)
                            {
                                graphicsPath3.Dispose();
                            }
                        }
                        baseRect.Inflate(-1, -1);
                        GraphicsPath graphicsPath4 = GraphicUtils.CreateRoundedRectangle(baseRect, radius, GraphicUtils.Corners.All);
                        try
                        {
                            Pen pen = new Pen(Color.FromArgb(30, 0, 0, 0), 1f);
                            try
                            {
                                graphics.DrawPath(pen, graphicsPath4);
                            }
                            finally
                            {
                                if (pen != null)
                                {
                                    pen.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (graphicsPath4 != null)
                            {
                                graphicsPath4.Dispose();
                            }
                        }
                        baseRect.Inflate(-1, -1);
                        GraphicsPath graphicsPath5 = GraphicUtils.CreateRoundedRectangle(baseRect, radius, GraphicUtils.Corners.All);
                        try
                        {
                            Pen pen = new Pen(Color.FromArgb(50, 0, 0, 0), 1f);
                            try
                            {
                                graphics.DrawPath(pen, graphicsPath5);
                            }
                            finally
                            {
                                if (pen != null)
                                {
                                    pen.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (graphicsPath5 != null)
                            {
                                graphicsPath5.Dispose();
                            }
                        }
                        baseRect.Inflate(-1, -1);
                        GraphicsPath graphicsPath6 = GraphicUtils.CreateRoundedRectangle(baseRect, radius, GraphicUtils.Corners.All);
                        try
                        {
                            Pen pen = new Pen(Color.FromArgb(70, 0, 0, 0), 1f);
                            try
                            {
                                graphics.DrawPath(pen, graphicsPath6);
                            }
                            finally
                            {
                                if (pen != null)
                                {
                                    pen.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (graphicsPath6 != null)
                            {
                                graphicsPath6.Dispose();
                            }
                        }
                        baseRect.Inflate(-1, -1);
                        GraphicsPath graphicsPath7 = GraphicUtils.CreateRoundedRectangle(baseRect, radius, GraphicUtils.Corners.All);
                        try
                        {
                            Pen pen = new Pen(Color.FromArgb(90, 0, 0, 0), 1f);
                            try
                            {
                                graphics.DrawPath(pen, graphicsPath7);
                            }
                            finally
                            {
                                if (pen != null)
                                {
                                    pen.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (graphicsPath7 != null)
                            {
                                graphicsPath7.Dispose();
                            }
                        }
                        baseRect.Inflate(-1, -1);
                        GraphicsPath graphicsPath8 = GraphicUtils.CreateRoundedRectangle(baseRect, radius, GraphicUtils.Corners.All);
                        try
                        {
                            Pen pen = new Pen(Color.FromArgb(110, 0, 0, 0), 1f);
                            try
                            {
                                graphics.DrawPath(pen, graphicsPath8);
                            }
                            finally
                            {
                                if (pen != null)
                                {
                                    pen.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (graphicsPath8 != null)
                            {
                                graphicsPath8.Dispose();
                            }
                        }
                        baseRect.Inflate(-1, -1);
                        GraphicsPath graphicsPath9 = GraphicUtils.CreateRoundedRectangle(baseRect, radius, GraphicUtils.Corners.All);
                        try
                        {
                            Pen pen = new Pen(Color.FromArgb(130, 0, 0, 0), 1f);
                            try
                            {
                                graphics.DrawPath(pen, graphicsPath9);
                            }
                            finally
                            {
                                if (pen != null)
                                {
                                    pen.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            if (graphicsPath9 != null)
                            {
                                graphicsPath9.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (graphics != null)
                        {
                            graphics.Dispose();
                        }
                    }
                    // SourceConstantAlpha scales the per-pixel ring alpha: 0 while hidden, 160
                    // when the parent is foreground, 120 otherwise. The ring at alpha 130 under an
                    // active parent ends up about 130*160/255, roughly 82.
                    this.SetBitmap(bitmap, this.HideShadow ? 0 : (this.parentActive ? 160 : 120));
                    // SetBitmap copies the pixels into a GDI bitmap of its own.
                    bitmap.Dispose();
                    // Cleared only after a successful redraw; if drawing throws, the flag stays
                    // set and the next UpdateShadow tries again.
                    this.ForceUpdate = false;
                }
                // Passing the parent's handle as the insert-after window places the shadow
                // directly below the parent in z-order. It is offset by half the margin (7 px up
                // and left) so the margin is centred around the parent. SWP_NOACTIVATE keeps the
                // parent from losing focus.
                NativeMethods.SetWindowPos(this.Handle, this.parentForm.Handle, this.parentForm.Left - this.sizeoffset / 2, this.parentForm.Top - this.sizeoffset / 2, this.parentForm.Width + this.sizeoffset, this.parentForm.Height + this.sizeoffset, NativeMethods.SetWindowPosFlags.SWP_NOSIZE | NativeMethods.SetWindowPosFlags.SWP_NOACTIVATE);
                // Follows the parent's visibility; the Show here is what first makes the shadow
                // window appear.
                if (this.parentForm.Visible)
                {
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pushes a premultiplied-alpha bitmap to the layered window through a screen-compatible
        /// memory DC, at the window's current Left and Top. Every handle it acquires is released in
        /// the finally block.
        /// </summary>
        internal void SetBitmap(Bitmap bitmap, int opacity)
        {
            IntPtr screenDc = NativeMethods.GetDC(IntPtr.Zero);
            IntPtr memDc = NativeMethods.CreateCompatibleDC(screenDc);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr oldBitmap = IntPtr.Zero;
            try
            {
                // The GDI copy gets its own handle, which must be deleted below; the transparent
                // background argument keeps empty pixels at alpha 0.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                oldBitmap = NativeMethods.SelectObject(memDc, hBitmap);
                Size size = new Size(bitmap.Width, bitmap.Height);
                Point pointSource = new Point(0, 0);
                Point topPos = new Point(this.Left, this.Top);
                // BlendOp 0 is AC_SRC_OVER, and AlphaFormat 1 (AC_SRC_ALPHA) makes the per-pixel
                // alpha count, with SourceConstantAlpha applied on top.
                NativeMethods.BLENDFUNCTION structure = new NativeMethods.BLENDFUNCTION
                {
                    BlendOp = 0,
                    BlendFlags = 0,
                    SourceConstantAlpha = (byte)opacity,
                    AlphaFormat = 1
                };
                // Flag 2 is ULW_ALPHA, so the blend function is used; the color key argument 0 is
                // ignored under that flag.
                NativeMethods.UpdateLayeredWindow(this.Handle, screenDc, ref topPos, ref size, memDc, ref pointSource, 0, ref structure, 2);
            }
            finally
            {
                NativeMethods.ReleaseDC(IntPtr.Zero, screenDc);
                // The bitmap is put back out of the memory DC before deletion, since GDI will not
                // delete a bitmap still selected into a DC. If GetHbitmap threw, hBitmap is still
                // zero and both steps are skipped.
                if (hBitmap != IntPtr.Zero)
                {
                    NativeMethods.SelectObject(memDc, oldBitmap);
                    NativeMethods.DeleteObject(hBitmap);
                }
                NativeMethods.DeleteDC(memDc);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, queued on the first Shown. After 200 ms it makes the
        /// shadow visible and forces a full redraw. The flags are set before the disposal check,
        /// and UpdateShadow is marshalled to the UI thread because it touches window handles and
        /// form properties.
        /// </summary>
        private void ShowShadowDelayed(object state)
        {
            try
            {
                Thread.Sleep(200);
                this.ForceUpdate = true;
                this.HideShadow = false;
                if (this.IsDisposed)
                {
                    return;
                }
                // From the pool thread InvokeRequired is normally true, and Invoke blocks until
                // UpdateShadow has run on the UI thread. The empty catch absorbs the exception if
                // the form's handle goes away before the call.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.UpdateShadow();
                    }));
                }
                else
                {
                    this.UpdateShadow();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same sequence as ShowShadowDelayed with a shorter 100 ms wait, used when an
        /// already-ready parent becomes visible again, to clear HideShadow and force a redraw.
        /// </summary>
        private void RefreshShadowDelayed(object state)
        {
            try
            {
                Thread.Sleep(100);
                this.ForceUpdate = true;
                this.HideShadow = false;
                if (this.IsDisposed)
                {
                    return;
                }
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.UpdateShadow();
                    }));
                }
                else
                {
                    this.UpdateShadow();
                }
            }
            catch
            {
            }
        }
    }
}
