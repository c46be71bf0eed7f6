// Stand-in for DevExpress.XtraBars.BarShortcut (DevExpress WinForms suite, not served here): the
// key combination that runs a bar item.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }
}
