/*
 * A container panel: the designer attribute lets child controls be placed on it at design time,
 * and the constructor swaps the gray designer background for a double-buffered, transparent one.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ixraRa
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public class ctlPanelDialog : UserControl
    {
        private IContainer components;

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(222, 222, 222);
            Name = "ctlPanelDialog";
            Size = new Size(540, 355);
            ResumeLayout(false);
        }

        public ctlPanelDialog()
        {
            InitializeComponent();
            DoubleBuffered = true;
            // This replaces the gray set in InitializeComponent, so the gray only lasts until the
            // constructor finishes.
            BackColor = Color.Transparent;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Any exception during cleanup is swallowed so that base.Dispose below still runs.
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    Paint -= new PaintEventHandler(this.ctlPanel_Paint);
                }
                catch { }
            }
            base.Dispose(disposing);
        }

        private void ctlPanel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                // The width and height are widened by one, then Inflate(-1,-1) trims one pixel per
                // side, so a 540x355 client area gives a 539x354 rectangle at (1,1).
                Rectangle rectangle = new Rectangle(ClientRectangle.Left, ClientRectangle.Top, ClientRectangle.Width + 1, ClientRectangle.Height + 1);
                rectangle.Inflate(-1, -1);
            }
            catch { }
        }
    }
}
