// Stand-in for DevExpress.XtraVerticalGrid.ViewInfo hit testing (DevExpress WinForms suite, not
// served here): which row, and which part of it, lies under a point of a vertical grid.
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid.ViewInfo
{
    public enum HitInfoTypeEnum { None, HeaderCell, ValueCell }

    public class VGridHitInfo
    {
        public BaseRow Row { get; internal set; }
        public HitInfoTypeEnum HitInfoType { get; internal set; }
    }
}
