// Stand-in for DevExpress.Utils.ToolTipAnchor (DevExpress WinForms suite, not served here):
// where a tool tip is placed.
namespace DevExpress.Utils
{
    public enum ToolTipAnchor { Default, Object, Cursor }
}
