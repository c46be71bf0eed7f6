// Stand-in for DevExpress.XtraVerticalGrid.Rows.EditorRow (DevExpress WinForms suite, not served
// here): a vertical grid row that edits one value.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class EditorRow : BaseRow
    {
    }
}
