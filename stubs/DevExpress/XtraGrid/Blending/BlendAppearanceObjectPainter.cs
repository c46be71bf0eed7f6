// Stand-in for DevExpress.XtraGrid.Blending.BlendAppearanceObjectPainter (DevExpress WinForms suite, not
// served here): the painter of a blended (semi-transparent) grid element; it holds the text colour it paints in.
using System.Drawing;

namespace DevExpress.XtraGrid.Blending
{
    public class BlendAppearanceObjectPainter
    {
        public Color ForeColor { get; set; }
    }
}
