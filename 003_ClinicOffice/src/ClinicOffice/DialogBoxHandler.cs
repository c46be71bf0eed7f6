using System.Windows.Forms;

namespace ClinicOffice
{
    public enum eDialogButtons { OK, OKCancel, YesNo }

    public enum eDialogIcon { Information, Warning, QuestionWarning, Error }

    /// <summary>A message box with the program's buttons and icons; gives the button pressed.</summary>
    public static class DialogBoxHandler
    {
        public static DialogResult Show(string Text, string Caption, eDialogButtons Buttons, eDialogIcon Icon)
        {
            // Any value other than OKCancel or YesNo gives a single OK button.
            MessageBoxButtons buttons = Buttons == eDialogButtons.OKCancel ? MessageBoxButtons.OKCancel :
                Buttons == eDialogButtons.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            // QuestionWarning has no icon of its own here: it and Warning both show the warning
            // icon.
            MessageBoxIcon icon = Icon == eDialogIcon.Error ? MessageBoxIcon.Error :
                Icon == eDialogIcon.Information ? MessageBoxIcon.Information : MessageBoxIcon.Warning;
            return MessageBox.Show(Text, Caption, buttons, icon);
        }
    }
}
