// Stand-in for DevExpress.XtraEditors.TextEdit (DevExpress WinForms suite, not served here):
// a WinForms TextBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
    }
}
