using System.Windows.Forms;

namespace ClinicOffice
{
    public enum TASK_PROMPT { QUESTION, WARNING, INFORMATION }

    /// <summary>
    /// Prompts and the wait cursor of long jobs (the patients merge).
    /// </summary>
    public static class PSForm
    {
        /// <summary>
        /// Asks the question; the first button ("##YES##" is Yes) answers Yes, the second No.
        /// </summary>
        public static DialogResult frmPrompt(TASK_PROMPT Prompt, string Title, string Text, string[] Buttons, int Width)
        {
            string buttons = Buttons.Length > 1 ? "\n\nYes: " + Buttons[0].Replace("##YES##", "Yes").Replace("&", "") + "\nNo: " + Buttons[1].Replace("&", "") : "";
            return MessageBox.Show(Text + buttons, Title, MessageBoxButtons.YesNo, Prompt == TASK_PROMPT.QUESTION ? MessageBoxIcon.Question : MessageBoxIcon.Warning);
        }

        public static void ShowWaitForm()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void CloseWaitForm()
        {
            Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>The texts of the program's questions.</summary>
    public static class Msg
    {
        public const string HCUS003 = "The second patient's records will be moved to the first patient, and the second patient will be kept as an old record of the first. This cannot be undone.\n\nMerge the two patients?";
    }
}
