using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace COv4_Skin
{
    /// <summary>
    /// A button painted with a vertical gradient and a border; the gradient lightens while the mouse is over it.
    /// </summary>
    public class XPBGButton : Button
    {
        private bool m_over;

        public Color BackStartColor { get; set; } = Color.White;
        public Color BackEndColor { get; set; } = Color.LightGray;
        public Color MouseOverBackStartColor { get; set; } = Color.White;
        public Color MouseOverBackEndColor { get; set; } = Color.Gainsboro;
        public Color BorderColor { get; set; } = Color.Gray;
        public Color GlyphColor { get; set; } = Color.Black;

        /// <summary>
        /// Invalidate repaints at once with the hover colours.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e) { m_over = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { m_over = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            // LinearGradientBrush throws on an empty rectangle, so a button of zero size paints
            // nothing.
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (var b = new LinearGradientBrush(r, m_over ? MouseOverBackStartColor : BackStartColor, m_over ? MouseOverBackEndColor : BackEndColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(b, r);
            using (var p = new Pen(BorderColor))
                e.Graphics.DrawRectangle(p, 0, 0, r.Width - 1, r.Height - 1);
            using (var g = new SolidBrush(GlyphColor))
                e.Graphics.FillEllipse(g, 6, r.Height / 2 - 3, 6, 6);
            // Disabled text is drawn in the system grey.
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
