// Stand-in for the DevExpress grid view's preview and custom-draw event arguments (DevExpress WinForms
// suite, not served here): CalcPreviewText, CustomDrawCell and CustomDrawColumnHeader.
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CalcPreviewTextEventHandler(object sender, CalcPreviewTextEventArgs e);

    public class CalcPreviewTextEventArgs : EventArgs
    {
        public CalcPreviewTextEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public string PreviewText { get; set; } = "";
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
        public GridColumnInfoArgs Info { get; } = new GridColumnInfoArgs();
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, int rowHandle, GridColumn column, AppearanceObject appearance, Rectangle bounds)
        { Cache = cache; RowHandle = rowHandle; Column = column; Appearance = appearance; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
        /// <summary>The cell's value and the text drawn for it (a handler may change the text).</summary>
        public object Value { get; set; }
        public object CellValue { get { return Value; } }
        public string DisplayText { get; set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        /// <summary>The default drawing of the cell (Painter.DrawObject(Info)).</summary>
        public ObjectPainter Painter { get; } = new ObjectPainter();
        /// <summary>
        /// Info stays null unless the code raising the event sets it, and nothing here fills it; in
        /// DevExpress the grid supplies the cell's own view info, which Painter.DrawObject(Info)
        /// uses to draw the default cell.
        /// </summary>
        public object Info { get; set; }
    }
}
