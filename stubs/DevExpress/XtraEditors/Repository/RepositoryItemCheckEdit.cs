// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress WinForms suite,
// not served here): a check box whose value is true or false.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>Raised when a check box of the column is ticked or cleared.</summary>
        public event EventHandler CheckStateChanged;

        /// <summary>Raises CheckStateChanged for a value the grid has set; as in DevExpress, the sender is the
        /// in-place check edit, holding the new value.</summary>
        public void RaiseCheckStateChanged(object value)
        {
            using (CheckEdit editor = new CheckEdit { Checked = value is bool b && b })
                CheckStateChanged?.Invoke(editor, EventArgs.Empty);
        }

        /// <summary>Whether the check boxes it makes can be ticked.</summary>
        public bool Enabled { get; set; } = true;
        /// <summary>What a check box with no value shows.</summary>
        public string NullText { get; set; }

        protected override Control CreateEditorControl() { return new CheckBox { Enabled = Enabled }; }

        internal override void SetEditorValue(Control editor, object value) { ((CheckBox)editor).Checked = value is bool b && b; }

        internal override void EditorValueChanged(Control editor, Action<object> setValue)
        {
            ((CheckBox)editor).CheckedChanged += (s, e) => { setValue(((CheckBox)editor).Checked); OnEditValueChanged(editor); RaiseCheckStateChanged(((CheckBox)editor).Checked); };
        }
    }
}
