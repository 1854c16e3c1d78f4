/*
 * A label control that paints its own text on a transparent surface, with an optional drop shadow
 * drawn at an offset beneath the text. The shadow and wrap property setters store a new value and
 * call Refresh only when it differs from the current one. Text, font and size changes draw
 * immediately through a Graphics from CreateGraphics, while normal paint passes draw on the
 * surface they are given. Both paths go through Draw, which also resets the control's width to the
 * measured text width before drawing.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ixraRa
{
    public partial class ctlLabel : Control
    {
        private bool _Shadow;
        private int _ShadowOffsetX;
        private int _ShadowOffsetY;
        private Color _ShadowColor;
        private bool _Wrap;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Overrides the ExStyle parameters required for a Windows
        /// Form to support transparency.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Transparency
                CreateParams cParams = base.CreateParams;
                // OR-ing keeps every extended style the base class already set and only adds this
                // bit.
                cParams.ExStyle |= 0x20;
                return cParams;
            }
        }

        public bool Shadow
        {
            get
            {
                return _Shadow;
            }
            set
            {
                if (_Shadow != value)
                {
                    _Shadow = value;
                    Refresh();
                }
            }
        }

        public int ShadowOffsetX
        {
            get
            {
                return _ShadowOffsetX;
            }
            set
            {
                if (_ShadowOffsetX != value)
                {
                    _ShadowOffsetX = value;
                    Refresh();
                }
            }
        }

        public int ShadowOffsetY
        {
            get
            {
                return _ShadowOffsetY;
            }
            set
            {
                if (_ShadowOffsetY != value)
                {
                    _ShadowOffsetY = value;
                    Refresh();
                }
            }
        }

        public Color ShadowColor
        {
            get
            {
                return _ShadowColor;
            }
            set
            {
                if (_ShadowColor != value)
                {
                    _ShadowColor = value;
                    Refresh();
                }
            }
        }

        public bool Wrap
        {
            get
            {
                return _Wrap;
            }
            set
            {
                if (_Wrap != value)
                {
                    _Wrap = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// The shadow starts turned off, because _Shadow keeps its default of false, but it is
        /// preset to one pixel right and one pixel down in white.
        /// </summary>
        public ctlLabel()
        {
            _ShadowOffsetX = 1;
            _ShadowOffsetY = 1;

            _ShadowColor = Color.White;

            components = new System.ComponentModel.Container();
            InitializeComponent();
            // The handle is created here so the control exists as a window before the width is
            // first sized from the text.
            CreateControl();
            AutoSizeControl();

            // With Opaque set, the control does not paint its own background, so nothing covers
            // what lies behind it before Draw puts the text down.
            this.SetStyle(ControlStyles.Opaque, true);
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not on the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AutoSizeControl()
        {
            Size size = TextRenderer.MeasureText(this.Text, this.Font);
            // Only the width follows the text; the height is left as it was.
            this.Width = size.Width;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Passing null makes Draw obtain its own Graphics, so the change shows at once rather
            // than at the next paint message.
            Draw(null);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Draw(null);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Draw sets Width again, but to the width just measured, so the size does not change a
            // second time.
            Draw(null);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
        }

        private void Draw(Graphics graphics)
        {
            try
            {
                // The flag records whether Draw made this surface and must therefore dispose it.
                bool created = graphics == null;
                if (created)
                    graphics = this.CreateGraphics();

                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                Size size = TextRenderer.MeasureText(this.Text, this.Font);
                // For example, text that measures 57 pixels wide sets Width to 57, whether the
                // control was wider or narrower before.
                this.Width = size.Width;

                // The shadow is drawn first so the text covers it; with offsets of 1 and 1 it
                // shows one pixel to the right of and below the text at (0,0).
                if (_Shadow)
                    using (SolidBrush shadowBrush = new SolidBrush(_ShadowColor))
                        graphics.DrawString(this.Text, this.Font, shadowBrush, ShadowOffsetX, ShadowOffsetY);

                using (SolidBrush textBrush = new SolidBrush(ForeColor))
                    graphics.DrawString(this.Text, this.Font, textBrush, 0, 0);

                // Only a surface made by CreateGraphics is disposed; the paint pass's e.Graphics
                // belongs to the framework.
                if (created)
                    graphics.Dispose();
            }
            catch { } // Opacity/Transparency does not always work, better not draw in this case
        }
    }
}
