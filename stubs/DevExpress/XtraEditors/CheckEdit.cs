// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress WinForms suite, not served here):
// a WinForms CheckBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
    }
}
