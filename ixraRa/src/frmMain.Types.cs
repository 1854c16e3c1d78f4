/*
 * Declares nested types for the partial main form class: a cloud status enumeration with fixed
 * integer values, and delegate signatures for showing a message box and for signalling that
 * loading or scanning has finished.
 */
using System.Resources;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using ixraRa.Extensions;
using Microsoft.Win32.TaskScheduler;
using Timer = System.Windows.Forms.Timer;

namespace ixraRa
{
    internal partial class frmMain : frmBase
    {
        #region CloudStatuses enum

        /// <summary>
        /// Each member has an explicit integer value, so casts to and from int keep the same
        /// mapping even if members are reordered.
        /// </summary>
        public enum CloudStatuses
        {
            Normal = 0,
            Connecting = 1,
            Error = 2,
            TurnedOff = 3
        }

        #endregion

        #region DelegateShowMessageBox

        internal delegate DialogResult DelegateShowMessageBox(string text,
            string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
            MessageBoxIcon icon, bool standard);

        #endregion DelegateShowMessageBox

        #region DelegateLoadComplete

        /// <summary>
        /// Takes no arguments and returns nothing, so any such method can be bound to it.
        /// </summary>
        private delegate void DelegateLoadComplete();

        #endregion //DelegateLoadComplete

        #region DelegateScanComplete

        private delegate void DelegateScanComplete();

        #endregion //DelegateScanComplete
    }
}
