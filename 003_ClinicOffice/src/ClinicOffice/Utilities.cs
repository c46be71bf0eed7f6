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
    }
}
