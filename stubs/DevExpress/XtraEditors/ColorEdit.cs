// Stand-in for DevExpress.XtraEditors.ColorEdit (DevExpress WinForms suite, not served here): a text
// edit holding a colour, which its button picks from the colour dialog.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class ColorEdit : ButtonEdit
    {
        private Color m_color = Color.Empty;

        public ColorEdit() { ButtonClick += (s, e) => { using (var dlg = new ColorDialog { Color = Color }) if (dlg.ShowDialog(this) == DialogResult.OK) Color = dlg.Color; }; }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; BackColor = value.IsEmpty ? SystemColors.Window : value; }
        }
    }
}
