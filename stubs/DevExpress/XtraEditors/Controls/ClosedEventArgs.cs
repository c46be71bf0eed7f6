// Stand-in for DevExpress.XtraEditors.Controls.ClosedEventArgs (DevExpress WinForms suite, not served
// here): how a look-up's drop-down closed.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public enum PopupCloseMode { Normal, Cancel, Immediate, CloseUpKey }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; }
    }
}
