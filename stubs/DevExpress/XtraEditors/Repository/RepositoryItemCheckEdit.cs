// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress WinForms suite,
// not served here): a check box whose value is true or false.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        protected override Control CreateEditorControl() { return new CheckBox(); }

        internal override void SetEditorValue(Control editor, object value) { ((CheckBox)editor).Checked = value is bool b && b; }

        internal override void EditorValueChanged(Control editor, Action<object> setValue)
        {
            ((CheckBox)editor).CheckedChanged += (s, e) => { setValue(((CheckBox)editor).Checked); OnEditValueChanged(editor); };
        }
    }
}
