// Stand-in for DevExpress.XtraEditors.LookUpEdit (DevExpress WinForms suite, not served here):
// a drop-down list bound to a table; EditValue is the chosen row's value member.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : ComboBox
    {
        public LookUpEdit() { DropDownStyle = ComboBoxStyle.DropDownList; }
        public object EditValue { get { return SelectedValue; } set { SelectedValue = value; } }
        public bool IsPopupOpen { get { return DroppedDown; } }
    }
}
