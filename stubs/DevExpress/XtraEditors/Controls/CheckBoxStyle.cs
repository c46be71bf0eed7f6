// Stand-in for DevExpress.XtraEditors.Controls.CheckBoxStyle and a check edit's CheckBoxOptions
// (DevExpress WinForms suite, not served here): the look of a check edit's box; the stand-in's
// check box keeps its WinForms look.
namespace DevExpress.XtraEditors.Controls
{
    public enum CheckBoxStyle { Default, Radio, SvgCheckBox1, SvgCheckBox2 }

    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
    }
}
