// Stand-in for DevExpress.XtraEditors.Controls.TextEditStyles (DevExpress WinForms suite, not served here):
// whether an editor's text may be typed in.
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
}
