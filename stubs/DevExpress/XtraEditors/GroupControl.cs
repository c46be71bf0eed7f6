// Stand-in for DevExpress.XtraEditors.GroupControl (DevExpress WinForms suite, not served here): a
// WinForms GroupBox, its caption the text.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class GroupControl : GroupBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
