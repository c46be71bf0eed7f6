// Stand-in for DevExpress.XtraEditors.DateEdit (DevExpress WinForms suite, not served here):
// a WinForms DateTimePicker; EditValue is its date and time.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class DateEdit : DateTimePicker
    {
        public object EditValue { get { return Value; } set { Value = value is System.DateTime d ? d : System.DateTime.Now; } }
    }
}
