/*
 * Shows removal progress by writing a details string into the alert control's sub-header label,
 * and defines the two alert kinds.
 */
using System.Windows.Forms;

namespace ixraRa
{
    public partial class ctlProtectionAlert : UserControl
    {
        private sealed partial class RemovingProgressUpdate
        {
            public void Show()
            {
                SetControlText(alert.lblRemovingProgressSubHeader, details);
            }

            /// <summary>
            /// Both casts throw InvalidCastException when control isn't a Control or text isn't a
            /// string.
            /// </summary>
            internal static void SetControlText(object control, object text)
            {
                ((Control)control).Text = (string)text;
            }
        }

        internal enum AlertTypes
        {
            Malware,
            FirstSeen
        }
    }
}
