// Stand-in for DevExpress.XtraEditors.Controls.BorderStyles and ShowDropDown (DevExpress WinForms
// suite, not served here).
namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }
}
