// Stand-in for DevExpress.XtraGrid.Menu.GridMenuItemClickEventArgs (DevExpress WinForms suite, not
// served here): a click on an item of a grid's own column menu.
using System;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Menu
{
    public class GridMenuItemClickEventArgs : EventArgs
    {
        public GridMenuItemClickEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
        public bool Handled { get; set; }
    }
}
