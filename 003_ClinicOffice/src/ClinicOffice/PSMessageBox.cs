using System.Windows.Forms;

namespace ClinicOffice
{
    public static class PSMessageBox
    {
        /// <summary>
        /// Always a single OK button.
        /// </summary>
        public static DialogResult Show(string Text, string Caption, MessageBoxIcon Icon)
        {
            return MessageBox.Show(Text, Caption, MessageBoxButtons.OK, Icon);
        }

        /// <summary>
        /// Unlike Show, takes the buttons and the default button.
        /// </summary>
        public static DialogResult show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
        {
            return MessageBox.Show(Text, Caption, Buttons, Icon, DefaultButton);
        }
    }
}
