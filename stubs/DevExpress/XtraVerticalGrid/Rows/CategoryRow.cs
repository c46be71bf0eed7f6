// Stand-in for DevExpress.XtraVerticalGrid.Rows.CategoryRow (DevExpress WinForms suite, not served
// here): a vertical grid row that heads a group of rows.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class CategoryRow : BaseRow
    {
    }
}
