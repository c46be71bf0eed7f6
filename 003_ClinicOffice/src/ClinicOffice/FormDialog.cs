using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>
    /// A question with up to three answer buttons: Yes, No and, when its text is given, Cancel.
    /// </summary>
    public class FormDialog : Form
    {
        /// <summary>
        /// Adds its controls on each call, so a second call on the same instance adds a second
        /// label and button row.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window Owner, string Text, string YesText, string NoText, string CancelText)
        {
            this.Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 100);
            Controls.Add(new Label { Text = Text, Location = new Point(12, 12), Size = new Size(336, 44) });
            // Right-to-left flow puts the first button added rightmost, so they read Yes, No,
            // Cancel from the left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            // Null CancelText leaves out Cancel; closing the window from its title bar still gives
            // Cancel.
            if (CancelText != null)
                buttons.Controls.Add(new Button { Text = CancelText, DialogResult = DialogResult.Cancel });
            buttons.Controls.Add(new Button { Text = NoText, DialogResult = DialogResult.No });
            buttons.Controls.Add(new Button { Text = YesText, DialogResult = DialogResult.Yes });
            Controls.Add(buttons);
            return ShowDialog(Owner);
        }
    }
}
