// Stand-in for DevExpress.XtraEditors.MemoEdit (DevExpress WinForms suite, not served here):
// a multi-line text edit.
namespace DevExpress.XtraEditors
{
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
        }
    }
}
