using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DraraTix
{
    /// <summary>Paints text on an empty grid: lines one under another, a null line a blank one.</summary>
    public class EmptyForegroundPainter
    {
        private readonly CustomDrawEventArgs m_args;

        public EmptyForegroundPainter(CustomDrawEventArgs Args) { m_args = Args; }

        public void DrawMultiLineText(List<string> Lines, Color TextColor, Rectangle Bounds, DevExpress.Utils.PaintStyles Style)
        {
            int y = Bounds.Top;
            // Measured once with a tall and a descending letter, so every line gets the same
            // height.
            int height = TextRenderer.MeasureText("Ag", SystemFonts.DefaultFont).Height;
            foreach (string line in Lines)
            {
                if (line != null)
                    TextRenderer.DrawText(m_args.Graphics, line, SystemFonts.DefaultFont, new Rectangle(Bounds.Left, y, Bounds.Width, height), TextColor, TextFormatFlags.HorizontalCenter);
                // Advances even for a null line, which leaves a blank line.
                y += height;
            }
            // Stops the grid drawing its own empty-view text.
            m_args.Handled = true;
        }
    }
}
