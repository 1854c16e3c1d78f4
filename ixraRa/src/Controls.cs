/*
 * Windows Forms controls in the program's own style. Several only switch on double buffering. The
 * button changes its background on mouse enter and leave and ties Enabled to its state, and the
 * themed panel replaces wheel scrolling with a fixed step. The push graph keeps a bounded list of
 * values per named line, which any thread can push to. It repaints through the control's message
 * queue and scales each line between MinValue and its highest value. The security overview reads
 * the product list when it is built or refreshed and paints one text row per product.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
    /// <summary>A flat button in the program's style; its state picks the colours it paints with.</summary>
    internal class ctlButton : Button
    {
        private CustomButtonState buttonState = CustomButtonState.Normal;
        /// <summary>
        /// When set, ShowFocusCues reports false whatever the base says, so no focus rectangle is
        /// drawn.
        /// </summary>
        internal bool ForceNoFocus;
        internal bool fg;
        internal int hgMuxb7fBX;
        internal bool ynHu2L8fST;

        public ctlButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = Color.FromArgb(200, 200, 200);
            ForeColor = Color.FromArgb(51, 51, 51);
        }

        internal CustomButtonState ButtonState
        {
            get { return buttonState; }
            set
            {
                buttonState = value;
                // Disabled is the only state that disables the button, and setting any other state
                // enables it again. Invalidate repaints in the new state.
                Enabled = value != CustomButtonState.Disabled;
                Invalidate();
            }
        }

        protected override bool ShowFocusCues
        {
            get { return !ForceNoFocus && base.ShowFocusCues; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Sets the field rather than ButtonState, so Enabled is left as it is; the BackColor
            // change is what shows the hover.
            buttonState = CustomButtonState.Hot;
            BackColor = Color.FromArgb(240, 240, 240);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            buttonState = CustomButtonState.Normal;
            BackColor = Color.White;
            base.OnMouseLeave(e);
        }
    }

    internal class ctlToolTip : ToolTip
    {
        public ctlToolTip()
        {
        }

        public ctlToolTip(System.ComponentModel.IContainer container) : base(container)
        {
        }
    }

    internal class ctlDblBufferPanel : Panel
    {
        public ctlDblBufferPanel()
        {
            DoubleBuffered = true;
        }
    }

    internal class ctlDblBufferPictureBox : PictureBox
    {
        public ctlDblBufferPictureBox()
        {
            DoubleBuffered = true;
        }
    }

    internal class ctlDblBufferListView : ListView
    {
        internal bool LockColumnSize;
        internal bool ShowCustomTooltips;
        internal int ShowCustomTooltipsXOffset;

        public ctlDblBufferListView()
        {
            DoubleBuffered = true;
        }
    }

    /// <summary>A scrolling panel whose arrows are images; the wheel scrolls by the multiplier.</summary>
    internal class ctlThemedScroll : Panel
    {
        internal enum LayoutOrientation
        {
            Vertical,
            Horizontal
        }

        internal enum UpOrDown
        {
            Up,
            Down
        }

        internal LayoutOrientation Orientation;
        internal UpOrDown ScrollWheelUpOrDown;
        /// <summary>
        /// Pixels moved per wheel event. Only the wheel's direction counts, not how far it turned.
        /// </summary>
        internal int ScrollMultiplier = 1;
        internal int BoundAreaCorrection;
        internal Image ScrollUpImage;
        internal Image ScrollUpImageOver;
        internal Image ScrollDownImage;
        internal Image ScrollDownImageOver;

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Direction times multiplier, flipped by ScrollWheelUpOrDown. With Down and multiplier
            // 3, a turn away from the user (Delta 120) gives step 3, and with Up it gives -3.
            int step = Math.Sign(e.Delta) * ScrollMultiplier * (ScrollWheelUpOrDown == UpOrDown.Down ? 1 : -1);
            // AutoScrollPosition reads back negative and is set with positive offsets, hence the
            // negations. A read Y of -50 with step 3 sets Y to 47, and the floor of 0 stops
            // scrolling above the top. Base is not called, so the default wheel scroll does not
            // also run.
            AutoScrollPosition = new Point(-AutoScrollPosition.X, Math.Max(0, -AutoScrollPosition.Y - step));
        }
    }

    /// <summary>
    /// A graph that pushes values onto named lines and draws each line scaled to the highest value
    /// it holds; the scan feeds it the sizes of the files it reads.
    /// </summary>
    internal class ctl2DPushGraph : Control
    {
        internal sealed class LineHandle
        {
            internal string Name;
            internal Color Color;
            internal uint Thickness = 1;
            internal bool Visible = true;
            internal readonly List<int> Values = new List<int>();

            internal void Clear()
            {
                lock (Values)
                {
                    Values.Clear();
                }
            }
        }

        private readonly Dictionary<string, LineHandle> lines = new Dictionary<string, LineHandle>();
        internal bool ConnectionSpinner = true;

        internal new bool AutoScale { get; set; }
        internal double Smoothing { get; set; }
        internal Color Locker1Color { get; set; }
        internal Color Locker8Color { get; set; }
        internal ushort Refreshes { get; set; }
        internal bool ShowGrid { get; set; }
        internal ushort GridSize { get; set; }
        internal string MaxLabel { get; set; }
        internal string MinLabel { get; set; }
        internal int RefreshRate { get; set; }
        internal int MinValue { get; set; }
        internal bool HighQuality { get; set; }
        internal bool ShowLabels { get; set; }

        public ctl2DPushGraph()
        {
            DoubleBuffered = true;
        }

        /// <summary>Adds a line of this name and colour.</summary>
        internal LineHandle AddLine(string name, Color color)
        {
            lock (lines)
            {
                LineHandle line = new LineHandle { Name = name, Color = color };
                // The indexer replaces any line of the same name, dropping its values.
                lines[name] = line;
                return line;
            }
        }

        internal bool Push(int value, string lineName)
        {
            LineHandle line;
            lock (lines)
            {
                if (!lines.TryGetValue(lineName, out line))
                {
                    // An unknown name creates a new line in Locker1Color. AddLine takes the lock
                    // on lines again, which works because this thread already holds it.
                    line = AddLine(lineName, Locker1Color);
                }
            }
            lock (line.Values)
            {
                // Values below MinValue are raised to it. The list keeps at most one value per
                // pixel of width, and at least 2, dropping the oldest: with Width 300 the 301st
                // push removes the first.
                line.Values.Add(Math.Max(value, MinValue));
                if (line.Values.Count > Math.Max(Width, 2))
                {
                    line.Values.RemoveAt(0);
                }
            }
            return true;
        }

        internal void setSpecificCounterInKBytes(int kiloBytes, string lineName)
        {
            Push(kiloBytes, lineName);
            UpdateGraph();
        }

        internal void StopConnectionSpinner()
        {
            ConnectionSpinner = false;
        }

        internal void UpdateGraph()
        {
            if (IsHandleCreated && !IsDisposed)
            {
                // BeginInvoke queues Invalidate on the control's thread and returns at once, so
                // scan threads can call this. Without a handle, or after disposal, the request is
                // skipped because BeginInvoke would throw.
                BeginInvoke(new MethodInvoker(Invalidate));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = HighQuality ? SmoothingMode.AntiAlias : SmoothingMode.Default;
            // GridSize > 0 keeps the loop from never advancing. The grid lines are vertical, one
            // every GridSize pixels.
            if (ShowGrid && GridSize > 0)
            {
                using (Pen grid = new Pen(Locker8Color))
                {
                    for (int x = 0; x < Width; x += GridSize)
                    {
                        e.Graphics.DrawLine(grid, x, 0, x, Height);
                    }
                }
            }
            lock (lines)
            {
                foreach (LineHandle line in lines.Values)
                {
                    int[] values;
                    lock (line.Values)
                    {
                        // Copied under the line's own lock so pushes can go on during drawing.
                        // DrawLines needs at least two points, so shorter lines are skipped.
                        values = line.Values.ToArray();
                    }
                    if (!line.Visible || values.Length < 2)
                    {
                        continue;
                    }
                    // Top of the scale: the line's highest value, but never below MinValue or 1.
                    int max = Math.Max(1, Math.Max(MinValue, Max(values)));
                    PointF[] points = new PointF[values.Length];
                    for (int i = 0; i < values.Length; i++)
                    {
                        // The newest value sits at x = Width - 1 and each older one one pixel
                        // further left. y maps MinValue to Height - 1 and max to 1: with Height
                        // 100, MinValue 0 and max 100, a value of 50 lands at 99 - 98 * 50 / 100 =
                        // 50.
                        points[i] = new PointF(Width - (values.Length - i), Height - 1 - (float)(Height - 2) * (values[i] - MinValue) / Math.Max(1, max - MinValue));
                    }
                    using (Pen pen = new Pen(line.Color, line.Thickness))
                    {
                        e.Graphics.DrawLines(pen, points);
                    }
                }
            }
        }

        private static int Max(int[] values)
        {
            // Returns int.MinValue for an empty array; OnPaint calls it only with two or more
            // values.
            int max = int.MinValue;
            foreach (int value in values)
            {
                max = Math.Max(max, value);
            }
            return max;
        }
    }

    /// <summary>The security overview on the home view: the anti-malware products the engine finds on this machine.</summary>
    internal class ctlSecurityOverview : Control
    {
        private List<AntiMalwareProductUtils.AntiMalwareProduct> products = new List<AntiMalwareProductUtils.AntiMalwareProduct>();

        public ctlSecurityOverview()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            RefreshProducts();
        }

        /// <summary>Reads the products again and repaints.</summary>
        internal void RefreshProducts()
        {
            // Replaces the whole list. The constructor calls this too, so the products are read as
            // soon as the control is created.
            products = AntiMalwareProductUtils.getAntiMalwareProducts();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = Program.oResourceManager.GetDefaultFont())
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(51, 51, 51)))
            {
                // Rows start 2 pixels from the top and are one font height plus 2 apart; with a
                // 15-pixel font they fall at 2, 19 and 36.
                float y = 2;
                foreach (AntiMalwareProductUtils.AntiMalwareProduct product in products)
                {
                    e.Graphics.DrawString(product.DisplayName + "  (" + product.AntiMalwareProductType + ")", font, brush, 2, y);
                    y += font.GetHeight(e.Graphics) + 2;
                }
            }
        }
    }
}

namespace ixraRa.BaseControls
{
    internal class ctlFlowLayoutPanel : System.Windows.Forms.FlowLayoutPanel
    {
        public ctlFlowLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
