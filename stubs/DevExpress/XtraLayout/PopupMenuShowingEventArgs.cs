// Stand-in for DevExpress.XtraLayout.PopupMenuShowingEventArgs (DevExpress WinForms suite, not
// served here): the project only names the type in a handler.
using System;

namespace DevExpress.XtraLayout
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
    }
}
