// Stand-in for DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs (DevExpress WinForms suite,
// not served here): the data of an editor's event before its context menu opens.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class BeforeShowMenuEventArgs : EventArgs
    {
    }
}
