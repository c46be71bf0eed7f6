// Stand-in for DevExpress.XtraEditors.CalcEdit (DevExpress WinForms suite, not served here):
// a text edit.
namespace DevExpress.XtraEditors
{
    public class CalcEdit : TextEdit
    {
    }
}
