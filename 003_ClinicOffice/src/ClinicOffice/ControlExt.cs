using System;
using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    public static class ControlExt
    {
        /// <summary>Runs Method on the control's thread later; nothing when the control is gone or has no window yet.</summary>
        public static void SafeBeginInvoke(this Control Control, MethodInvoker Method)
        {
            if (!Control.IsDisposed && Control.IsHandleCreated)
                Control.BeginInvoke(Method);
        }

        /// <summary>
        /// Validates the owner's controls (their Validating handlers) and the rules of the owner's
        /// validation providers; false when any fails.
        /// </summary>
        public static bool Validate(this Control.ControlCollection Controls)
        {
            Control owner = Controls.Owner;
            bool valid = !(owner is ContainerControl container) || container.ValidateChildren();
            foreach (System.Reflection.FieldInfo field in owner.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                if (field.GetValue(owner) is DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider provider)
                    valid &= provider.Validate();
            return valid;
        }

        /// <summary>
        /// Moves into Target the controls under Source (at any depth, Target's own left out) that are
        /// of type Include and not of type Exclude.
        /// </summary>
        public static void CopyControlsOfType(Type Include, Type Exclude, Control Source, Panel Target)
        {
            foreach (Control c in Source.Controls.Cast<Control>().ToList())
            {
                if (c == Target) continue;
                if (Include.IsInstanceOfType(c) && !Exclude.IsInstanceOfType(c))
                    Target.Controls.Add(c);
                else
                    CopyControlsOfType(Include, Exclude, c, Target);
            }
        }
    }
}
