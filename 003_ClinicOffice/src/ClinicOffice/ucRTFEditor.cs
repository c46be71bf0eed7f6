using System;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>A rich-text editor: the text with its formatting (Rtf), and whether it was edited since set.</summary>
    public class ucRTFEditor : UserControl
    {
        private readonly RichTextBox m_box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };

        public ucRTFEditor()
        {
            Controls.Add(m_box);
            m_box.TextChanged += (s, e) => Modified = true;
        }

        /// <summary>The text with its formatting; a text that is no RTF is taken as plain text.</summary>
        public string Rtf
        {
            get { return m_box.Rtf; }
            set
            {
                if ((value ?? "").StartsWith(@"{\rtf")) m_box.Rtf = value; else m_box.Text = value ?? "";
                Modified = false;
            }
        }

        public string PlainText { get { return m_box.Text; } }

        public bool Modified { get; set; }
    }
}
