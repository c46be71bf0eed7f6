// Stand-in for DevExpress.XtraEditors.GridLookUpEdit (DevExpress WinForms suite, not served here):
// a look-up whose drop-down is a grid view of the data source's rows; EditValue is the chosen
// row's value member. Opening the list raises Popup, closing it Closed.
using System;

namespace DevExpress.XtraEditors
{
    public class GridLookUpEdit : LookUpEdit
    {
        public event EventHandler Popup;

        public GridLookUpEdit()
        {
            Properties = new Repository.RepositoryItemGridLookUpEdit(this);
            DropDown += (s, e) => Popup?.Invoke(this, EventArgs.Empty);
            DropDownClosed += (s, e) => Properties.RaiseClosed(this);
            SelectedIndexChanged += (s, e) => Properties.View.FocusedRowHandle = SelectedIndex;
        }

        public new Repository.RepositoryItemGridLookUpEdit Properties { get; }
        public void ClosePopup() { DroppedDown = false; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The grid look-up's settings: its rows, members, list view and buttons.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private readonly GridLookUpEdit m_edit;

        public RepositoryItemGridLookUpEdit() { }
        internal RepositoryItemGridLookUpEdit(GridLookUpEdit edit) { m_edit = edit; }

        /// <summary>The column that typing searches.</summary>
        public int AutoSearchColumnIndex { get; set; }

        public new object DataSource
        {
            get { return m_edit != null ? m_edit.DataSource : base.DataSource; }
            set
            {
                if (m_edit != null) m_edit.DataSource = value is System.Data.DataTable t ? t.DefaultView : value; else base.DataSource = value;
                View.SetLookupRows(value as System.Data.DataView ?? (value as System.Data.DataTable)?.DefaultView);
            }
        }
        public new string ValueMember
        {
            get { return m_edit != null ? m_edit.ValueMember : base.ValueMember; }
            set { if (m_edit != null) m_edit.ValueMember = value; else base.ValueMember = value; }
        }
        public new string DisplayMember
        {
            get { return m_edit != null ? m_edit.DisplayMember : base.DisplayMember; }
            set { if (m_edit != null) m_edit.DisplayMember = value; else base.DisplayMember = value; }
        }
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; } = new DevExpress.XtraGrid.Views.Grid.GridView();
        public System.Collections.Generic.List<Controls.EditorButton> Buttons { get; } = new System.Collections.Generic.List<Controls.EditorButton>();
        public bool ImmediatePopup { get; set; }
        /// <summary>
        /// ReadOnly here disables the whole edit, unlike DevExpress, whose read-only editor stays
        /// enabled.
        /// </summary>
        public bool ReadOnly { get { return m_edit != null && !m_edit.Enabled; } set { if (m_edit != null) m_edit.Enabled = !value; } }
        public DevExpress.Utils.AppearanceObject AppearanceFocused { get; } = new DevExpress.Utils.AppearanceObject();
        /// <summary>Raised as the drop-down closes.</summary>
        public event Controls.ClosedEventHandler Closed;
        internal void RaiseClosed(object sender) { Closed?.Invoke(sender, new Controls.ClosedEventArgs(Controls.PopupCloseMode.Normal)); }
    }
}
