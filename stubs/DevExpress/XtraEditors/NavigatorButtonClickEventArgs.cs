// Stand-in for DevExpress.XtraEditors.NavigatorButtonClickEventArgs (DevExpress WinForms suite, not
// served here): a click on a button of a grid's record navigator.
using System;

namespace DevExpress.XtraEditors
{
    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }
}
