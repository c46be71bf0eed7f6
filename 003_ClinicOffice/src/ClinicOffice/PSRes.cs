using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// The program's texts for prompts.
    /// </summary>
    public static class PSRes
    {
        public const string SYS_OOPSCLICKDONEBEFORESIGNING = "Oops! Please sign before clicking OK.";
        public const string GUI_SIGN = "Sign";

        /// <summary>
        /// Shows Text under Caption, owned by Owner.
        /// </summary>
        public static void mboxprompt(IWin32Window Owner, string Text, string Caption)
        {
            MessageBox.Show(Owner, Text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
