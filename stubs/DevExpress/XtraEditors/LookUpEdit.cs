// Stand-in for DevExpress.XtraEditors.LookUpEdit (DevExpress WinForms suite, not served here):
// a drop-down list bound to a table; EditValue is the chosen row's value member.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : ComboBox
    {
        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = new LookUpEditProperties(this);
        }

        /// <summary>The list's table and its members, set through the editor's properties.</summary>
        public LookUpEditProperties Properties { get; }
        public object EditValue { get { return SelectedValue; } set { if (value == null) SelectedIndex = -1; else SelectedValue = value; } }
        public bool IsPopupOpen { get { return DroppedDown; } }
    }

    public class LookUpEditProperties
    {
        private readonly LookUpEdit m_edit;
        internal LookUpEditProperties(LookUpEdit edit) { m_edit = edit; }
        public string DisplayMember { get { return m_edit.DisplayMember; } set { m_edit.DisplayMember = value; } }
        public string ValueMember { get { return m_edit.ValueMember; } set { m_edit.ValueMember = value; } }
        public object DataSource { get { return m_edit.DataSource; } set { m_edit.DataSource = value; } }
    }
}
