using System.Windows.Forms;

namespace ixraRa
{
    partial class frmProcessSelectDialog
    {
        private System.ComponentModel.IContainer components = null;
        private ctlButton cmdCancel;
        private ctlDblBufferListView lvProcesses;
        private ctlButton cmdOK;
        private System.Windows.Forms.ImageList imageList16;
        private System.Windows.Forms.ColumnHeader columnPID;
        private ctlDblBufferPanel panelOuter;
        private System.Windows.Forms.ColumnHeader columnDetails;
    }
}
