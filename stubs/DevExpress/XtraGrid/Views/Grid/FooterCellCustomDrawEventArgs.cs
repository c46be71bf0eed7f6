// Stand-in for DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs (DevExpress WinForms suite,
// not served here): a footer cell about to be painted. The grid stand-in draws no footer, so none is raised.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class FooterCellCustomDrawEventArgs : EventArgs
    {
        public GridColumn Column { get; set; }
        public bool Handled { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
