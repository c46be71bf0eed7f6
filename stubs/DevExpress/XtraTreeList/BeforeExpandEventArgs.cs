// Stand-in for DevExpress.XtraTreeList's BeforeExpand event arguments (DevExpress WinForms suite, not served
// here): a handler may refuse to open the node.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class BeforeExpandEventArgs : EventArgs
    {
        public TreeListNode Node { get; set; }
        public bool CanExpand { get; set; } = true;
    }
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
}
