/*
 * A DevExpress validation rule that holds the IPayTerminalCtrls form handed to its constructor;
 * its Validate override returns true for any control and value.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.DataProcessing;
using System.Windows.Forms;

namespace ClinicOffice
{
    public class ValidationRule_StartDate : ValidationRule
    {
        private IPayTerminalCtrls ParentForm;

        public ValidationRule_StartDate(IPayTerminalCtrls AParentForm)
        {
            ParentForm = AParentForm;
        }
        
        public override bool Validate(System.Windows.Forms.Control control, object value)
        {
            return true;
        }
    }
}
