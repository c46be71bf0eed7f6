// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress WinForms suite, not served here):
// the Graphics a custom-draw event paints on.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public interface IGraphicsCache { Graphics Graphics { get; } }

    public class GraphicsCache : IGraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
        public void FillRectangle(Brush brush, Rectangle rect) { Graphics.FillRectangle(brush, rect); }
    }
}
