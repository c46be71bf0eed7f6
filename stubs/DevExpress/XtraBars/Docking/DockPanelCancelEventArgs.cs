// Stand-in for DevExpress.XtraBars.Docking.DockPanelCancelEventArgs (DevExpress WinForms suite, not
// served here): a dock panel about to close, which a handler may keep open.
using System.ComponentModel;

namespace DevExpress.XtraBars.Docking
{
    public class DockPanelCancelEventArgs : CancelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }
}
