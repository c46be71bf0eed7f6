// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit (DevExpress WinForms
// suite, not served here): makes a LookUpEdit over DataSource; a choice raises EditValueChanged.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        public object DataSource { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }

        protected override Control CreateEditorControl()
        {
            var edit = new LookUpEdit { DataSource = DataSource, ValueMember = ValueMember, DisplayMember = DisplayMember };
            edit.SelectionChangeCommitted += (s, e) => OnEditValueChanged(edit);
            return edit;
        }
    }
}
