// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo and GridGroupRowInfo (DevExpress
// WinForms suite, not served here): what lies under a point of a grid, and a group row's caption.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; internal set; } = int.MinValue;
        public bool InRow { get { return RowHandle >= 0; } }
    }

    public class GridGroupRowInfo
    {
        public string CaptionRowText { get; set; }
    }
}
