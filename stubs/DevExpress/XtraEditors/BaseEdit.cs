// Stand-in for DevExpress.XtraEditors.BaseEdit (DevExpress WinForms suite, not served here): the
// base of the text edits, a WinForms TextBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : TextBox
    {
        /// <summary>The error the editor shows; a validation provider sets it when the editor's rule fails.</summary>
        public string ErrorText { get; set; } = "";
        /// <summary>The editor's value: its text.</summary>
        public object EditValue { get { return Text; } set { Text = value?.ToString() ?? ""; } }
    }
}
