/*
 * Declares a parameterless delegate type with no return value, nested inside the details form.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Reason.mpEngine;
using Reason.mpEngine.Utilities;

namespace ixraRa
{
    internal partial class frmFileDetails : frmBase
    {
        delegate void DelegateLoadComplete();
    }
}
