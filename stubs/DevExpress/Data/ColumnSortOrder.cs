// Stand-in for DevExpress.Data.ColumnSortOrder (DevExpress WinForms suite, not served here): the order
// a grid column sorts its rows in.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
