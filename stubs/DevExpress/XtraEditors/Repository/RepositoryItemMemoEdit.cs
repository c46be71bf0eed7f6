// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit (DevExpress WinForms suite, not
// served here): a grid cell's editor for several lines of text; a cell shows the text as it is.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItem, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
