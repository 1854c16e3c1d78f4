/*
 * A custom WinForms control that draws a thin horizontal progress bar with five circular stage
 * markers placed along it. Value, MaxValue and the bulk-scan stage each store the new value and
 * then request a repaint. If the setter runs on a thread other than the UI thread, the Invalidate
 * call is marshalled there through Invoke. OnPaint draws, in order, the grey track, the dark
 * filled part scaled from Value as a percent of the width, and the markers. Each marker is a light
 * or dark outer disc, chosen by the stage, with a white disc drawn inside it, leaving a one-pixel
 * coloured ring.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using static Reason.mpEngine.FileScanManager;

namespace ixraRa
{
    public class ctlProgress : Control
    {
        /// <summary>
        /// Disposed in Dispose(true); nothing in this class adds components to it.
        /// </summary>
        private Container components = new Container();
        private int m_MaxValue;
        /// <summary>
        /// Read by drawBackground as a percent of the client width, not as a fraction of
        /// m_MaxValue.
        /// </summary>
        private int m_Value;

        /// <summary>
        /// Cast to int when painting and compared with the thresholds 1, 2, 5, 6 and 7 to decide
        /// which markers are dark.
        /// </summary>
        private stageBulkScan m_currentStageBulkScan;

        public ctlProgress()
        {
            CreateControl();
            InitializeComponent();
            // With the Opaque style, WinForms paints no background before OnPaint, so only the
            // shapes drawn in drawBackground cover the client area.
            SetStyle(ControlStyles.Opaque, true);
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x20 is the Win32 WS_EX_TRANSPARENT extended style; together with the Opaque
                // style, whatever lies beneath shows through wherever drawBackground does not
                // paint.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
        }
        public int MaxValue
        {
            get
            {
                return m_MaxValue;
            }
            set
            {
                MethodInvoker action = null;
                m_MaxValue = value;
                try
                {
                    if (IsDisposed == false)
                    {
                        // Invoke blocks the calling thread until the UI thread has run
                        // invalidateMaxValue.
                        if (this.InvokeRequired == true)
                        {
                            if ((action == null))
                            {
                                action = new MethodInvoker(invalidateMaxValue);
                            }
                            Invoke(action);
                        }
                        else
                        {
                            Invalidate();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void invalidateMaxValue()
        {
            Invalidate();
        }
        public int Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                MethodInvoker action = null;
                // Setting the same value returns before any repaint or cross-thread Invoke; the
                // MaxValue and stage setters have no such check and always repaint.
                if (m_Value == value)
                {
                    return;
                }
                m_Value = value;
                try
                {
                    if (IsDisposed == false)
                    {
                        if (this.InvokeRequired == true)
                        {
                            if ((action == null))
                            {
                                action = new MethodInvoker(invalidateValue);
                            }
                            Invoke(action);
                        }
                        else
                        {
                            Invalidate();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void invalidateValue()
        {
            Invalidate();
        }
        internal stageBulkScan currentStageBulkScan
        {
            get
            {
                return m_currentStageBulkScan;
            }
            set
            {
                MethodInvoker action = null;
                m_currentStageBulkScan = value;
                try
                {
                    if (IsDisposed == false)
                    {
                        // Same marshalling as Value: off the UI thread the repaint goes through
                        // invalidateStage via a blocking Invoke.
                        if (this.InvokeRequired == true)
                        {
                            if ((action == null))
                            {
                                action = new MethodInvoker(invalidateStage);
                            }
                            Invoke(action);
                        }
                        else
                        {
                            Invalidate();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>The bar's value, in percent.</summary>
        public int Percent
        {
            get { return Value; }
            set { Value = value; }
        }

        public int Minimum { get; set; }

        /// <summary>
        /// Goes through the property setter, so it repaints and marshals to the UI thread like a
        /// direct assignment.
        /// </summary>
        internal void SetStage(stageBulkScan stage)
        {
            currentStageBulkScan = stage;
        }

        private void invalidateStage()
        {
            Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            drawBackground(e);
        }
        protected void drawBackground(PaintEventArgs pevent)
        {
            try
            {
                Rectangle rect = ClientRectangle;
                // Example: width 200 and Value 45 give 200 / 100 * 45 = 90 pixels. A Value above
                // 100 is clamped to the full width just below. A zero or negative Value gives a
                // length of 0 or less, so no fill is drawn.
                int barLength = Convert.ToInt32((double) rect.Width / 100 * Value);
                if (barLength > rect.Width)
                {
                    barLength = rect.Width;
                }
                // The track is 5 pixels tall at y 16, so its vertical centre is 18.5. The 19-pixel
                // markers at y 9 share that centre.
                Rectangle barAreaRect = new Rectangle(0, 16, rect.Width, 5);
                SolidBrush barHatchStyle = new SolidBrush(Color.FromArgb(220, 220, 220));
                try
                {
                    pevent.Graphics.FillRectangle(barHatchStyle, barAreaRect);
                }
                finally
                {
                    if (barHatchStyle != null)
                    {
                        barHatchStyle.Dispose();
                    }
                }
                if (barLength > 0)
                {
                    Rectangle barRect = new Rectangle(0, 16, barLength, 5);
                    SolidBrush progressHatchStyle = new SolidBrush(Color.FromArgb(51, 51, 51));
                    try
                    {
                        pevent.Graphics.FillRectangle(progressHatchStyle, barRect);
                    }
                    finally
                    {
                        if (progressHatchStyle != null)
                        {
                            progressHatchStyle.Dispose();
                        }
                    }
                }
                // Add smoothing to the ellipses
                pevent.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                Rectangle ellipse1Rect = new Rectangle(3, 9, 19, 19);
                // Markers 2 to 4 are placed relative to the width. Example: at width 400, marker 2
                // sits at 400 - 220 = 180, marker 3 at 400 - 140 - 10 = 250, marker 4 at 400 - 100
                // - 2 = 298, and marker 5 at 400 - 30 = 370. Marker 1 is fixed at x 3.
                Rectangle ellipse2Rect = new Rectangle(rect.Width - (int) (rect.Width * 0.55f), 9, 19, 19);
                Rectangle ellipse3Rect = new Rectangle(rect.Width - (int) (rect.Width * 0.35f) - 10, 9, 19, 19);
                Rectangle ellipse4Rect = new Rectangle(rect.Width - (int) (rect.Width * 0.25f) - 2, 9, 19, 19);
                Rectangle ellipse5Rect = new Rectangle(rect.Width - 30, 9, 19, 19);
                SolidBrush lightGrayHatchBrush = new SolidBrush(Color.FromArgb(220, 220, 220));
                try
                {
                    // For any non-negative stage, each light condition here is the exact
                    // complement of the matching dark condition below, so every marker gets
                    // exactly one outer colour. Example: stage 5 makes markers 1 to 3 dark and
                    // leaves markers 4 and 5 light. Stages 3 and 4 look the same as stage 2.
                    if ((int) currentStageBulkScan == 0)
                    {
                        pevent.Graphics.FillEllipse(lightGrayHatchBrush, ellipse1Rect);
                    }
                    if ((int) currentStageBulkScan < 2)
                    {
                        pevent.Graphics.FillEllipse(lightGrayHatchBrush, ellipse2Rect);
                    }
                    if ((int) currentStageBulkScan < 5)
                    {
                        pevent.Graphics.FillEllipse(lightGrayHatchBrush, ellipse3Rect);
                    }
                    if ((int) currentStageBulkScan < 6)
                    {
                        pevent.Graphics.FillEllipse(lightGrayHatchBrush, ellipse4Rect);
                    }
                    if ((int) currentStageBulkScan < 7)
                    {
                        pevent.Graphics.FillEllipse(lightGrayHatchBrush, ellipse5Rect);
                    }
                }
                finally
                {
                    if (lightGrayHatchBrush != null)
                    {
                        lightGrayHatchBrush.Dispose();
                    }
                }
                SolidBrush darkGrayHatchBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
                try
                {
                    // Marker 1 turns dark as soon as the stage is 1 or more. Marker 2 needs 2,
                    // marker 3 needs 5, marker 4 needs 6 and marker 5 needs 7.
                    if ((int) currentStageBulkScan >= 1)
                    {
                        pevent.Graphics.FillEllipse(darkGrayHatchBrush, ellipse1Rect);
                    }
                    if ((int) currentStageBulkScan >= 2)
                    {
                        pevent.Graphics.FillEllipse(darkGrayHatchBrush, ellipse2Rect);
                    }
                    if ((int) currentStageBulkScan >= 5)
                    {
                        pevent.Graphics.FillEllipse(darkGrayHatchBrush, ellipse3Rect);
                    }
                    if ((int) currentStageBulkScan >= 6)
                    {
                        pevent.Graphics.FillEllipse(darkGrayHatchBrush, ellipse4Rect);
                    }
                    if ((int) currentStageBulkScan >= 7)
                    {
                        pevent.Graphics.FillEllipse(darkGrayHatchBrush, ellipse5Rect);
                    }
                }
                finally
                {
                    if (darkGrayHatchBrush != null)
                    {
                        darkGrayHatchBrush.Dispose();
                    }
                }
                SolidBrush whiteHatchBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
                try
                {
                    // Inflate(-1, -1) shrinks each 19-pixel rectangle to 17 pixels on the same
                    // centre. The white fill therefore leaves a one-pixel ring of the outer colour
                    // drawn above. This must run after both outer passes, or the white would be
                    // covered.
                    ellipse1Rect.Inflate(-1, -1);
                    pevent.Graphics.FillEllipse(whiteHatchBrush, ellipse1Rect);
                    ellipse2Rect.Inflate(-1, -1);
                    pevent.Graphics.FillEllipse(whiteHatchBrush, ellipse2Rect);
                    ellipse3Rect.Inflate(-1, -1);
                    pevent.Graphics.FillEllipse(whiteHatchBrush, ellipse3Rect);
                    ellipse4Rect.Inflate(-1, -1);
                    pevent.Graphics.FillEllipse(whiteHatchBrush, ellipse4Rect);
                    ellipse5Rect.Inflate(-1, -1);
                    pevent.Graphics.FillEllipse(whiteHatchBrush, ellipse5Rect);
                }
                finally
                {
                    if (whiteHatchBrush != null)
                    {
                        whiteHatchBrush.Dispose();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
