// Stand-in for DevExpress.XtraEditors.DateEdit (DevExpress WinForms suite, not served here):
// a WinForms DateTimePicker.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class DateEdit : DateTimePicker
    {
    }
}
