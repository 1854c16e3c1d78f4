/*
 * Paints a light grey circle with the control's icon centred in it, adding a small remove or
 * warning badge at its lower right when one of those flags is set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ixraRa
{
    public partial class ctlProtectionAlert : UserControl
    {
        private void ctlProtectionAlert_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

            using (Brush brush = new SolidBrush(Color.FromArgb(220, 220, 220)))
            {
                e.Graphics.FillEllipse(brush, new Rectangle(15, 78, 32, 32));
            }
            // The 16x16 icon sits 8 pixels inside the 32x32 circle on each axis (15+8=23,
            // 78+8=86), so it is centred.
            e.Graphics.DrawIcon(this.oIcon, new Rectangle(23, 86, 16, 16));

            // Remove takes precedence over warning, so at most one badge is drawn.
            if (this.RecommendationRemove)
            {
                e.Graphics.DrawImage(Program.oResourceManager.imgRemove, new Rectangle(35, 99, 12, 12));
            }
            else if (this.RecommendationWarning)
            {
                e.Graphics.DrawImage(Program.oResourceManager.imgWarning, new Rectangle(35, 99, 12, 12));
            }
        }
    }
}
