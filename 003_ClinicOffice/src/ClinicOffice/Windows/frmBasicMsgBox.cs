using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice.Windows
{
    /// <summary>A plain message box with the caption given.</summary>
    public static class frmBasicMsgBox
    {
        public static DialogResult Show(string Caption, string Text) { return XtraMessageBox.Show(Text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information); }
    }
}
