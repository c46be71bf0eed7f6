using System.Windows.Forms;

namespace ClinicOffice
{
    public static class Utilities
    {
        /// <summary>Asks the question over the owner; Yes or No.</summary>
        public static DialogResult ModalMessageDialog(IWin32Window Owner, string Question)
        {
            return MessageBox.Show(Owner, Question, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>True for a text with something in it.</summary>
        public static bool bTestString(string Value) { return !string.IsNullOrWhiteSpace(Value); }

        /// <summary>Starts a new message to the address in the user's mail program.</summary>
        public static void SendEmail(string Address) { System.Diagnostics.Process.Start("mailto:" + Address); }
    }
}
