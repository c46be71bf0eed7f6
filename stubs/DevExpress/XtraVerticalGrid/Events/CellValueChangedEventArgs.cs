// Stand-in for DevExpress.XtraVerticalGrid.Events (DevExpress WinForms suite, not served here): a row's
// value changed, and the drawing of a row's value and header cells.
using System.Drawing;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : System.EventArgs
    {
        public CellValueChangedEventArgs(BaseRow Row, object Value) { this.Row = Row; this.Value = Value; }
        public BaseRow Row { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomDrawRowValueCellEventArgs : System.EventArgs
    {
        public CustomDrawRowValueCellEventArgs(BaseRow Row, Graphics Graphics, Rectangle Bounds) { this.Row = Row; this.Graphics = Graphics; this.Bounds = Bounds; }
        public BaseRow Row { get; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
    }
    public delegate void CustomDrawRowValueCellEventHandler(object sender, CustomDrawRowValueCellEventArgs e);

    public class CustomDrawRowHeaderCellEventArgs : CustomDrawRowValueCellEventArgs
    {
        public CustomDrawRowHeaderCellEventArgs(BaseRow Row, Graphics Graphics, Rectangle Bounds) : base(Row, Graphics, Bounds) { }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
    public delegate void CustomDrawRowHeaderCellEventHandler(object sender, CustomDrawRowHeaderCellEventArgs e);
}
