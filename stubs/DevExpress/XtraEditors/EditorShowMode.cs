// Stand-in for DevExpress.XtraEditors.EditorShowMode (DevExpress WinForms suite, not served here): when a
// grid cell's editor opens; the stand-in grid edits its cells in the WinForms way whatever it says.
namespace DevExpress.XtraEditors
{
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
}
