// Stand-in for DevExpress.XtraEditors.BaseEdit (DevExpress WinForms suite, not served here): the
// base of the text edits, a WinForms TextBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : TextBox
    {
    }
}
