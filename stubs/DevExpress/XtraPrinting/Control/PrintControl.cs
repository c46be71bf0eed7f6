// Stand-in for DevExpress.XtraPrinting.Control.PrintControl (DevExpress WinForms suite, not served here;
// a renderer, not rebuilt): shows its printing system's document: the rows in a grid, then the pictures
// and lines of text.
using System.Windows.Forms;

namespace DevExpress.XtraPrinting.Control
{
    /// <summary>
    /// Unlike DevExpress's PrintControl, which draws the document's pages, this stub puts the rows
    /// in a grid and the pictures and lines in a 120-pixel bottom band.
    /// </summary>
    public class PrintControl : UserControl
    {
        private PrintingSystemBase m_ps;
        private readonly DataGridView m_grid = new DataGridView { Name = "gridDocument", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private readonly FlowLayoutPanel m_pictures = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoScroll = true, Height = 0 };

        public PrintControl()
        {
            Controls.Add(m_grid);
            Controls.Add(m_pictures);
        }

        public PrintingSystemBase PrintingSystem
        {
            get { return m_ps; }
            set { m_ps = value; ShowDocument(); }
        }

        private void ShowDocument()
        {
            Document doc = m_ps?.Document;
            m_grid.DataSource = doc?.Rows;
            m_grid.Visible = doc?.Rows != null;
            m_pictures.Controls.Clear();
            if (doc == null) return;
            foreach (var img in doc.Images)
                m_pictures.Controls.Add(new PictureBox { Image = img, SizeMode = PictureBoxSizeMode.AutoSize });
            foreach (string line in doc.Lines)
                m_pictures.Controls.Add(new Label { Text = line, AutoSize = true });
            m_pictures.Dock = doc.Rows == null ? DockStyle.Fill : DockStyle.Bottom;
            m_pictures.Height = doc.Images.Count + doc.Lines.Count == 0 ? 0 : 120;
        }
    }
}
