// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider (DevExpress WinForms
// suite, not served here): a component that checks each control with the rule set for it and
// shows the rule's ErrorText beside a control that fails.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ValidationMode { Default, Auto, Manual }

    public class DXValidationProvider : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private readonly Dictionary<Control, ValidationRule> rules = new Dictionary<Control, ValidationRule>();
        private readonly ErrorProvider errors = new ErrorProvider();

        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) { container.Add(this); }

        /// <summary>Manual: the controls are checked only when Validate is called.</summary>
        public ValidationMode ValidationMode { get; set; }

        public void SetValidationRule(Control control, ValidationRule rule)
        {
            if (rule == null) rules.Remove(control); else rules[control] = rule;
        }

        public void AddValidationRule(Control control, ValidationRule rule) { SetValidationRule(control, rule); }

        /// <summary>Clears the error shown beside the control.</summary>
        public void RemoveControlError(Control control) { errors.SetError(control, ""); }

        /// <summary>The controls whose rule failed when last checked.</summary>
        public IList<Control> GetInvalidControls()
        {
            List<Control> invalid = new List<Control>();
            foreach (Control control in rules.Keys)
                if (!string.IsNullOrEmpty(errors.GetError(control))) invalid.Add(control);
            return invalid;
        }

        /// <summary>Checks every control with its rule, showing the errors of those that fail.</summary>
        public void RaiseValidationFailedEvents() { Validate(); }

        public bool Validate()
        {
            bool valid = true;
            foreach (Control control in rules.Keys)
                valid &= Validate(control);
            return valid;
        }

        public bool Validate(Control control)
        {
            if (!rules.TryGetValue(control, out ValidationRule rule)) return true;
            // a DevExpress editor is checked on its EditValue, any other control on its Text
            object value = control.GetType().GetProperty("EditValue")?.GetValue(control) ?? control.Text;
            bool valid = rule.Validate(control, value);
            errors.SetError(control, valid ? "" : rule.ErrorText ?? "");
            if (control is BaseEdit) ((BaseEdit)control).ErrorText = valid ? "" : rule.ErrorText ?? "";
            if (control is ComboBoxEdit) ((ComboBoxEdit)control).ErrorText = valid ? "" : rule.ErrorText ?? "";
            return valid;
        }
    }
}
