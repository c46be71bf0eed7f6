// Stand-in for DevExpress.XtraEditors.ButtonEdit (DevExpress WinForms suite, not served here):
// a text edit.
namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
    }
}
