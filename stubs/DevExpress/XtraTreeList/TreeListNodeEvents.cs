// Stand-in for DevExpress.XtraTreeList's node focus and drag event arguments (DevExpress WinForms
// suite, not served here): a handler may cancel the focus or the drag.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeFocusNodeEventArgs : EventArgs
    {
        public TreeListNode Node { get; set; }
        public bool CanFocus { get; set; } = true;
    }
    public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);

    public class BeforeDragNodeEventArgs : EventArgs
    {
        public TreeListNode Node { get; set; }
        public bool CanDrag { get; set; } = true;
    }
    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);
}
