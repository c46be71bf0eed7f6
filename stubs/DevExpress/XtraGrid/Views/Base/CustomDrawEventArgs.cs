// Stand-in for DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs/Handler (DevExpress WinForms suite, not
// served here): a view's area to paint (its empty foreground) with the graphics to paint it.
using System;
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(Graphics graphics, Rectangle bounds) { Graphics = graphics; Bounds = bounds; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
    }
}
