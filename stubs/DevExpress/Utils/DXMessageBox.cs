// Stand-in for DevExpress.Utils.DXMessageBox (DevExpress WinForms suite, not served here): the
// message box of the Utils namespace, handed on to XtraMessageBox.
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.Utils
{
    public static class DXMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return XtraMessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return XtraMessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
