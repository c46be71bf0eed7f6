using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace ClinicOffice
{
    /// <summary>
    /// The program's look-up box: a drop-down list of a table's rows (Properties.DataSource), showing
    /// DisplayMember and holding ValueMember as its EditValue. A choice raises OnSelectionChanged.
    /// </summary>
    public class MyGridLookupEdit : DevExpress.XtraEditors.LookUpEdit
    {
        public event EventHandler OnSelectionChanged;

        public MyGridLookupEdit()
        {
            Properties = new MyGridLookupEditProperties(this);
            SelectionChangeCommitted += (s, e) => OnSelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public MyGridLookupEditProperties Properties { get; }

        /// <summary>The row of the value shown; null when none is chosen.</summary>
        public DataRow GetDisplayedRow()
        {
            return SelectedItem is DataRowView v ? v.Row : null;
        }

        /// <summary>The value as a record id; 0 when none is chosen.</summary>
        public long StringIDToLong()
        {
            return EditValue == null || EditValue is DBNull ? 0 : Convert.ToInt64(EditValue);
        }
    }

    public class MyGridLookupEditProperties
    {
        private readonly MyGridLookupEdit m_owner;
        internal MyGridLookupEditProperties(MyGridLookupEdit Owner) { m_owner = Owner; View = new MyGridLookupView(Owner); }

        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public MyGridLookupView View { get; }
        public bool ReadOnly { get { return !m_owner.Enabled; } set { m_owner.Enabled = !value; } }
        public string ValueMember { get { return m_owner.ValueMember; } set { m_owner.ValueMember = value; } }
        public string DisplayMember { get { return m_owner.DisplayMember; } set { m_owner.DisplayMember = value; } }
        public object DataSource
        {
            get { return m_owner.DataSource; }
            set { m_owner.DataSource = value is DataTable t ? t.DefaultView : value; }
        }
    }

    /// <summary>The list the look-up drops down.</summary>
    public class MyGridLookupView
    {
        private readonly MyGridLookupEdit m_owner;
        internal MyGridLookupView(MyGridLookupEdit Owner) { m_owner = Owner; }
        public void RefreshData() { m_owner.Refresh(); }
    }
}
