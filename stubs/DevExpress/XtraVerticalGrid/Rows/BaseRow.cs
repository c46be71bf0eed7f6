// Stand-in for DevExpress.XtraVerticalGrid.Rows.BaseRow (DevExpress WinForms suite, not served
// here): a row of a vertical grid.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public abstract class BaseRow
    {
    }
}
