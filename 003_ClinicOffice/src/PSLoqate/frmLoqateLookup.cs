using System.Windows.Forms;

namespace PSLoqate
{
    /// <summary>The window the lookup's addresses are listed in, opened under the postcode field; Escape closes it.</summary>
    public class frmLoqateLookup : Form
    {
        public readonly ucPostcodeLookup Lookup = new ucPostcodeLookup { Dock = DockStyle.Fill };

        public frmLoqateLookup()
        {
            Text = "Address lookup";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            KeyPreview = true;
            Size = new System.Drawing.Size(420, 260);
            Controls.Add(Lookup);
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }
    }
}
