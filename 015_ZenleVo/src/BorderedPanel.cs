using System.Drawing;
using System.Windows.Forms;

namespace ZenleVo
{
    /// <summary>A panel that draws a one-pixel border in BorderColor around its client area.</summary>
    public class BorderedPanel : Panel
    {
        private Color m_borderColor = SystemColors.ControlDark;

        public BorderedPanel()
        {
            // ResizeRedraw repaints the whole panel on a resize, so the old border line does not
            // linger; double buffering stops flicker.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(m_borderColor))
            {
                // A one-pixel pen covers width + 1 pixels, hence the -1: a 100 × 50 panel draws x
                // 0–99 and y 0–49.
                e.Graphics.DrawRectangle(pen, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            }
        }
    }
}
