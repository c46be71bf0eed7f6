// Stand-in for DevExpress.XtraGrid.Drawing.GridColumnInfoArgs and DevExpress.Utils.Drawing.DrawElementInfo
// (DevExpress WinForms suite, not served here): the parts a column header is painted from. The stand-in
// grid paints its headers itself, so the list of parts is empty.
using System.Collections.Generic;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnInfoArgs
    {
        public List<DrawElementInfo> InnerElements { get; } = new List<DrawElementInfo>();
    }
}

namespace DevExpress.Utils.Drawing
{
    public class DrawElementInfo
    {
        public object ElementPainter { get; set; }
        public object ObjectPainter { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public bool Visible { get; set; } = true;
    }
}
