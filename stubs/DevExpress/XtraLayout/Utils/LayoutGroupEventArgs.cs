// Stand-in for DevExpress.XtraLayout.Utils.LayoutGroupEventArgs (DevExpress WinForms suite, not
// served here): the group an event is about.
using System;

namespace DevExpress.XtraLayout.Utils
{
    public class LayoutGroupEventArgs : EventArgs
    {
        public LayoutGroupEventArgs(LayoutGroup group) { Group = group; }

        public LayoutGroup Group { get; }
    }
}
