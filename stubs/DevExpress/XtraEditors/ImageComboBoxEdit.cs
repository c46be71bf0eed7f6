// Stand-in for DevExpress.XtraEditors.ImageComboBoxEdit (DevExpress WinForms suite, not served here):
// a drop-down list whose entries may show a picture; here the combo box edit's list.
namespace DevExpress.XtraEditors
{
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList; }
    }
}
