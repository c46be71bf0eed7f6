using System.Drawing;
using System.Windows.Forms;

namespace DraraTix
{
    /// <summary>
    /// A title strip: an optional image, the caption in bold (Text when no Caption is set) and a
    /// description after it.
    /// </summary>
    public class CaptionBar : Panel
    {
        private string m_caption, m_description;
        private Image m_image;
        private Point m_imageLocation = new Point(8, 4);
        private bool m_showImage = true;
        private int m_textIndent = 8, m_rightIndent;
        private Font m_captionFont;

        public CaptionBar()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            this.Height = 40;
        }

        /// <summary>The bar's colour.</summary>
        public Color Color { get { return BackColor; } set { BackColor = value; } }
        /// <summary>The field the bar stands for (its caption and column).</summary>
        public cFieldInfo fieldinfo { get; set; }

        public string Caption { get { return m_caption; } set { m_caption = value; Invalidate(); } }
        public string Description { get { return m_description; } set { m_description = value; Invalidate(); } }
        public string CaptionText { get { return Caption; } set { Caption = value; } }
        public string SubCaptionText { get { return Description; } set { Description = value; } }

        /// <summary>The message the bar shows under its caption.</summary>
        public CaptionBarMessage DisplayMessage { get { return new CaptionBarMessage(this); } }

        public class CaptionBarMessage
        {
            private readonly CaptionBar m_bar;
            public CaptionBarMessage(CaptionBar Bar) { m_bar = Bar; }
            public void Update(string Text) { m_bar.Description = Text; }
        }
        public Image Image { get { return m_image; } set { m_image = value; Invalidate(); } }
        public Point ImageLocation { get { return m_imageLocation; } set { m_imageLocation = value; Invalidate(); } }
        public bool ShowImage { get { return m_showImage; } set { m_showImage = value; Invalidate(); } }
        /// <summary>The gap before the caption, after the image when one is shown.</summary>
        public int TextIndent { get { return m_textIndent; } set { m_textIndent = value; Invalidate(); } }
        /// <summary>The space kept free at the right edge.</summary>
        public int RightIndent { get { return m_rightIndent; } set { m_rightIndent = value; Invalidate(); } }
        public Font CaptionFont { get { return m_captionFont; } set { m_captionFont = value; Invalidate(); } }
        public Color CaptionForeColor { get { return ForeColor; } set { ForeColor = value; } }
        public int CaptionHeight { get { return Height; } set { Height = value; } }
        public Image CaptionImage { get { return Image; } set { Image = value; } }
        public Image CaptionIcon { get { return Image; } set { Image = value; } }
        /// <summary>The strip's button (its look and whether it and its picture show); the strip draws none.</summary>
        public DevExpress.XtraEditors.Controls.BorderStyles ButtonStyle { get; set; }
        public bool ShowButton { get; set; }
        /// <summary>Set when the caption's picture was changed, so that its form keeps it.</summary>
        public bool Modified { get; set; }
        public bool ShowButtonImage { get; set; }
        /// <summary>The bar's colours: its top border and its background's gradient (drawn in its back colour).</summary>
        public Color BorderColorTop { get; set; }
        public Color GradienStartColor { get { return BackColor; } set { BackColor = value; } }
        public Color GradienEndColor { get; set; }
        /// <summary>Kept as set; the caption is drawn from the left and the image where ImageLocation says.</summary>
        public ContentAlignment CaptionAlignment { get; set; }
        public Control CaptionDropDownControl { get; set; }
        public ToolStripItemImageAlignment CaptionImageLocation { get; set; }
        public Size CaptionImageSize { get; set; }
        /// <summary>The bar's colours: its back and fore colours where they are set.</summary>
        public DevExpress.Utils.AppearanceObject CaptionBarAppearance
        {
            get { return m_appearance; }
            set
            {
                m_appearance = value;
                if (value.Options.UseBackColor) BackColor = value.BackColor;
                if (value.Options.UseForeColor) ForeColor = value.ForeColor;
            }
        }
        private DevExpress.Utils.AppearanceObject m_appearance = new DevExpress.Utils.AppearanceObject();

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = m_textIndent;
            if (m_showImage && m_image != null)
            {
                e.Graphics.DrawImage(m_image, m_imageLocation.X, m_imageLocation.Y, m_image.Width, m_image.Height);
                x += m_imageLocation.X + m_image.Width;
            }
            string caption = string.IsNullOrEmpty(m_caption) ? Text : m_caption;
            const TextFormatFlags FLAGS = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPadding;
            using (Font bold = new Font(this.Font, FontStyle.Bold))
            {
                Font font = m_captionFont ?? bold;
                Rectangle area = new Rectangle(x, 0, ClientSize.Width - x - m_rightIndent, ClientSize.Height);
                TextRenderer.DrawText(e.Graphics, caption, font, area, ForeColor, FLAGS);
                if (!string.IsNullOrEmpty(m_description))
                {
                    int w = TextRenderer.MeasureText(caption ?? "", font, Size.Empty, FLAGS).Width + 6;
                    area = new Rectangle(x + w, 0, area.Width - w, area.Height);
                    TextRenderer.DrawText(e.Graphics, m_description, this.Font, area, ForeColor, FLAGS);
                }
            }
        }
    }
}
