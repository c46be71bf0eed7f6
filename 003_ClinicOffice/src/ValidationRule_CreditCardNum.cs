/*
 * A DevExpress validation rule that keeps the IPayTerminalCtrls form passed to its constructor in
 * ParentForm; Validate returns true for every control and value.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.DataProcessing;
using System.Windows.Forms;

namespace ClinicOffice
{
    public class ValidationRule_CreditCardNum : ValidationRule
    {
        private IPayTerminalCtrls ParentForm;

        public ValidationRule_CreditCardNum(IPayTerminalCtrls AParentForm)
        {
            ParentForm = AParentForm;
        }
        
        public override bool Validate(System.Windows.Forms.Control control, object value)
        {
            return true;
        }
    }
}
