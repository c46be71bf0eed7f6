// Stand-in for DevExpress.Utils.KeyShortcut (DevExpress WinForms suite, not served here):
// the key combination that presses a button.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }
}
