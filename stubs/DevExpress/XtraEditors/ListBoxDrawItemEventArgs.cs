// Stand-in for DevExpress.XtraEditors.ListBoxDrawItemEventArgs (DevExpress WinForms suite, not served
// here): the item, its index, bounds and appearance for a list box's DrawItem handlers.
using System.Drawing;

namespace DevExpress.XtraEditors
{
    public class ListBoxDrawItemEventArgs : System.EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, int index, object item, Rectangle bounds, Utils.AppearanceObject appearance)
        { Graphics = graphics; Index = index; Item = item; Bounds = bounds; Appearance = appearance; }
        public Graphics Graphics { get; }
        public int Index { get; }
        public object Item { get; }
        public Rectangle Bounds { get; }
        public Utils.AppearanceObject Appearance { get; }
        public Utils.Drawing.GraphicsCache Cache { get { return new Utils.Drawing.GraphicsCache(Graphics); } }
        public void DrawFocusRectangle() { }
        /// <summary>Draws the item's text in its bounds, in the appearance's font and its style change.</summary>
        public void DrawText()
        {
            Font font = Appearance.Font ?? SystemFonts.DefaultFont;
            using (var f = new Font(font, font.Style | Appearance.FontStyleDelta))
                Graphics.DrawString(System.Convert.ToString(Item), f, Brushes.Black, Bounds);
        }
    }
    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
}
