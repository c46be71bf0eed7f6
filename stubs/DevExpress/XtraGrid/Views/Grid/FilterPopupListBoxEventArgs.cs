// Stand-in for DevExpress.XtraGrid.Views.Grid.FilterPopupListBoxEventArgs (DevExpress WinForms suite,
// not served here): the values offered in a column's filter drop-down.
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class FilterPopupListBoxEventArgs : EventArgs
    {
        public FilterPopupListBoxEventArgs(GridColumn column) { Column = column; }
        public GridColumn Column { get; }
        public List<object> ComboBox { get; } = new List<object>();
    }
}
