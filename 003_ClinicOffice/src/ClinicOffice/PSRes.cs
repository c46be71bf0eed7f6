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
        public const string SYS_ENTERGROUPNAME = "Enter Group Name:";
        public const string GUI_ADDGROUP = "Add Group";
        public const string GUI_RENAMEGROUP = "Rename Group";
        public const string HDR_CONFIRM = "Confirm";

        /// <summary>The text of a prompt (the constants here are the texts).</summary>
        public static string MakeString(string ID) { return ID; }

        /// <summary>
        /// Shows Text under Caption, owned by Owner.
        /// </summary>
        public static void mboxprompt(IWin32Window Owner, string Text, string Caption)
        {
            MessageBox.Show(Owner, Text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
