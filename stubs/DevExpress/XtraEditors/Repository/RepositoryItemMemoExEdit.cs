// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit (DevExpress WinForms suite, not
// served here): a grid cell's editor for long text; a cell shows the text as it is.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoExEdit : RepositoryItem
    {
    }
}
