using System.Drawing;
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
        /// <summary>A borderless window without a taskbar button, in the shadow's grey.</summary>
        private static void InitializeShadowWindow(Form form)
        {
            form.FormBorderStyle = FormBorderStyle.None;
            form.ShowInTaskbar = false;
            form.BackColor = Color.FromArgb(200, 200, 200);
        }
    }
}
