// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo and GridGroupRowInfo (DevExpress
// WinForms suite, not served here): what lies under a point of a grid (row, cell), and a group row's caption.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; } = int.MinValue;
        public bool InRow { get { return RowHandle >= 0; } }
        public GridHitTest HitTest { get { return !InRow ? GridHitTest.None : Column != null ? GridHitTest.RowCell : GridHitTest.Row; } }
    }

    public enum GridHitTest { None, Row, RowCell, RowIndicator }

    public class GridGroupRowInfo
    {
        public string CaptionRowText { get; set; }
        public string GroupText { get; set; }
        public int RowHandle { get; set; }
    }
}
