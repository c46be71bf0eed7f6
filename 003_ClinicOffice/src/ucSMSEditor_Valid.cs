/*
 * Adds a nested ValidationRule to ucSMSEditor whose Validate returns true for every control and
 * value, so anything checked with it passes.
 */
using System.Windows.Forms;
// Validation
using DevExpress.XtraEditors.DXErrorProvider;

namespace ClinicOffice
{
    public partial class ucSMSEditor : DevExpress.XtraEditors.XtraUserControl 
        
    {
        // Validation Rule Classes...
        #region Validation Classes
        private class cValidationRuleForSMSMsg : ValidationRule
        {
            // Validation
            public override bool Validate(Control control, object value)
            {
                return true;
            }
        }
        #endregion

    }
}
