using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ixraRa
{
    public partial class ctlLabel
    {
        private void InitializeComponent()
        {
        }
    }

    internal partial class frmDropshadow
    {
        /// <summary>
        /// A borderless window that never takes the focus. There are no layered windows here, so the
        /// shadow keeps to a frame around its owner (the region follows its size) instead of covering it.
        /// </summary>
        private static void InitializeShadowWindow(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.ShowInTaskbar = false;
            form.BackColor = Color.FromArgb(200, 200, 200);
            form.SizeChanged += delegate
            {
                GraphicsPath frame = new GraphicsPath();
                frame.AddRectangle(new Rectangle(0, 0, form.Width, form.Height));
                frame.AddRectangle(new Rectangle(6, 6, form.Width - 12, form.Height - 12));
                form.Region = new Region(frame);
            };
        }
    }
}
