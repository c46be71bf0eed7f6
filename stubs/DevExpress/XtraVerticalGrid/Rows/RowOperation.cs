// Stand-in for DevExpress.XtraVerticalGrid.Rows.RowOperation (DevExpress WinForms suite, not
// served here): an operation that a vertical grid's row iterator runs once per row.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public abstract class RowOperation
    {
        public abstract void Execute(BaseRow row);
    }
}
