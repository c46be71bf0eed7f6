// Stand-in for DevExpress.XtraEditors.Controls.BorderStyles (DevExpress WinForms suite, not served
// here): the border a control draws.
namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
}
