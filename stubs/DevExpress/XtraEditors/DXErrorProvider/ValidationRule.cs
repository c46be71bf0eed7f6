// Stand-in for DevExpress.XtraEditors.DXErrorProvider.ValidationRule (DevExpress WinForms suite,
// not served here): a rule that a DXValidationProvider checks one control's value with.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>How a failed rule's mark looks.</summary>
    public enum ErrorType { Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9, None }

    public abstract class ValidationRule
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }

        public abstract bool Validate(Control control, object value);
    }
}
