using System;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// Asks for a name (frmMembership's new and rename group commands call it): the box
    /// (frmQuickText) stays open with a message while the check refuses the name.
    /// </summary>
    public static class EditNameExtensions
    {
        public const string MSG_NAME_NOT_VALID = "The name is empty or is already used.";

        /// <summary>True when a name the check takes was entered (it is in Result); false when the box was cancelled.</summary>
        public static bool ShowEditName(this Form Owner, string Prompt, string Value, Func<string, bool> IsValid, ref string Result)
        {
            string name = frmQuickText.Execute(Owner, Owner.Text, Prompt, Value, 0, (string Text, out string ErrorMsg) =>
            {
                bool ok = IsValid(Text.Trim());
                ErrorMsg = ok ? "" : MSG_NAME_NOT_VALID;
                return ok;
            });
            if (name == null)
                return false;
            Result = name;
            return true;
        }
    }
}
