// Stand-in for DevExpress.XtraVerticalGrid.Events.GetCustomRowCellStyleEventArgs (DevExpress WinForms
// suite, not served here): asks the code for the colours of a row's value cell before it is shown.
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.Events
{
    public class GetCustomRowCellStyleEventArgs : System.EventArgs
    {
        public GetCustomRowCellStyleEventArgs(BaseRow Row, AppearanceObject Appearance) { this.Row = Row; this.Appearance = Appearance; }
        public BaseRow Row { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void GetCustomRowCellStyleEventHandler(object sender, GetCustomRowCellStyleEventArgs e);
}
