using System.Windows.Forms;

namespace ClinicOffice
{
    public static class PSMessageBox
    {
        public static DialogResult Show(string Text, string Caption, MessageBoxIcon Icon)
        {
            return MessageBox.Show(Text, Caption, MessageBoxButtons.OK, Icon);
        }
    }
}
