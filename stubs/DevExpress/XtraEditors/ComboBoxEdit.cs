// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress WinForms suite, not served here):
// a WinForms ComboBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox
    {
    }
}
