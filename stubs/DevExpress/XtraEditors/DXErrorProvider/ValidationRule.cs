// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ValidationRule (DevExpress WinForms suite,
// not served here): a rule that a DXValidationProvider checks one control's value with.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public abstract class ValidationRule
    {
        public string ErrorText { get; set; }

        public abstract bool Validate(Control control, object value);
    }
}
