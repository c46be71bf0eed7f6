/*
 * A DevExpress validation rule that stores the IPayTerminalCtrls form given to its constructor;
 * its Validate override returns true for any control and value.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.DataProcessing;
using System.Windows.Forms;

namespace ClinicOffice
{
    public class ValidationRule_CVCCode : ValidationRule
    {
        private IPayTerminalCtrls ParentForm;

        public ValidationRule_CVCCode(IPayTerminalCtrls AParentForm)
        {
            ParentForm = AParentForm;
        }
        
        public override bool Validate(System.Windows.Forms.Control control, object value)
        {
            return true;
        }
    }
}
